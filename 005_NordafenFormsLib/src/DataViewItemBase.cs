/*
 * Shared base for decoded display items. ID and Prompt are read through from the field definition,
 * Display defaults to true, and each subclass supplies its own ValueString.
 */
namespace Nordafen.FormsLib
{
    public abstract class DataViewItemBase : IDataViewItem
    {
        private FieldItemDef _def;

        protected FieldItemDef Def
        {
            get { return _def; }
        }

        public byte ID
        {
            get { return _def.ID; }
        }

        public string Prompt
        {
            get { return _def.PromptText; }
        }

        public virtual bool Display
        {
            get { return true; }
        }

        public abstract string ValueString
        {
            get;
        }

        public DataViewItemBase(FieldItemDef def)
        {
            _def = def;
        }

    }
}
