/*
 * Carries a decoded string, returned unchanged both as Text and as the displayed value.
 */
using System;

namespace Nordafen.FormsLib
{
    public class TextDataViewItem : DataViewItemBase
    {
        private String _text;

        public string Text
        {
            get { return _text; }
        }

        public override string ValueString
        {
            get { return _text; }
        }

        public TextDataViewItem(FieldItemDef itemDef, string text) : base(itemDef)
        {
            _text = text;
        }

    }
}
