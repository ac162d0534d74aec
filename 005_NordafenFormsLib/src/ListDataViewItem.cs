/*
 * Pairs a list selection byte with its text; only the text is displayed, while Value keeps the raw
 * byte.
 */
namespace Nordafen.FormsLib
{
    public class ListDataViewItem : DataViewItemBase
    {
        public byte Value { get; private set; }
        public string Text { get; private set; }

        public override string ValueString
        {
            get { return Text; }
        }

        public ListDataViewItem(FieldItemDef itemDef, byte value, string text) : base(itemDef)
        {
            Value = value;
            Text = text;
        }
    }
}
