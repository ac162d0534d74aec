using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
    public class Bit64MaskControl : CheckedListBox
    {
        private System.ComponentModel.IContainer components = null;

        public Bit64MaskControl()
        {
            InitializeComponent();
        }

        public void SetItems(System.Type enumType)
        {
            var itemDict = new Dictionary<UInt64, string>();

            var items = EnumHelper.ToList(enumType);

            foreach (KeyValuePair<Enum, string> item in items)
                itemDict.Add(Convert.ToUInt64(item.Key), item.Value);

            SetItems(itemDict);
        }

        public void SetItems(Dictionary<UInt64, string> items)
        {
            Items.Clear();

            foreach(KeyValuePair<UInt64, string> item in items)
            {
                ItemWrapper wrapper = new ItemWrapper(item.Key, item.Value);
                Items.Add(wrapper);
            }
        }

        public UInt64 Value
        {
            get
            {
                UInt64 value = 0;

                for (int i = 0; i < Items.Count; ++i)
                {
                    ItemWrapper wrapper = (ItemWrapper)Items[i];

                    if (GetItemChecked(i))
                        value |= wrapper.Value;
                }

                return value;
            }

            set
            {
                for (int i = 0; i < Items.Count; ++i)
                {
                    ItemWrapper wrapper = (ItemWrapper)Items[i];
                    SetItemChecked(i, ((value & wrapper.Value) > 0));
                }
            }
        }

        public List<UInt64> ValueAsList
        {
            get
            {
                List<UInt64> values = new List<UInt64>();

                for (int i = 0; i < Items.Count; ++i)
                {
                    ItemWrapper wrapper = (ItemWrapper)Items[i];

                    if (GetItemChecked(i))
                        values.Add(wrapper.Value);
                }

                return values;
            }

            set
            {
                for (int i = 0; i < Items.Count; ++i)
                {
                    ItemWrapper wrapper = (ItemWrapper)Items[i];
                    SetItemChecked(i, value.Contains(wrapper.Value));
                }
            }
        }

        public void AdjustSize()
        {
            if (Items.Count > 0)
                Height = 18 * Items.Count;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        class ItemWrapper
        {
            public UInt64   Value;
            public string   Description;

            public ItemWrapper(UInt64 value, string description)
            {
                Value = value;
                Description = description;
            }

            public override string ToString()
            {
                return Description;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
