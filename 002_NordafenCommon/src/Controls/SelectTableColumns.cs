/*
 * Provides a modal column-picker dialog and the checked list box it uses. The box shows each uint
 * id with its description. Its selection can be read or written as a list of ids, or as a bitmask
 * that ORs together the ids of checked items. Items passed as forced are shown Indeterminate,
 * always count as selected, and are skipped by both setters. The dialog closes with OK only when
 * at least one id is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nordafen.Common.GUI;
using Nordafen.Common.Properties;

namespace Nordafen.Common.Controls
{
    /// <summary>
    /// A form to let the user selected which columns to show
    /// </summary>
    class SelectTableColumns : PopupForm
    {
        private BitMaskControl _bitmask;
        private Button _okButton;

        public SelectTableColumns()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes no forced items, so every column can be unchecked.
        /// </summary>
        public void SetColumns(Dictionary<uint, string> columns)
        {
            _bitmask.SetItems(columns, null);
        }

        /// <summary>
        /// Reads and writes the ids of the checked items; the setter checks exactly the listed ids
        /// and clears the rest.
        /// </summary>
        public List<uint> SelectedColumns
        {
            get { return _bitmask.ValueAsList; }
            set { _bitmask.ValueAsList = value; }
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            // An empty selection is rejected here, so the caller never receives an empty list with
            // OK.
            if (_bitmask.ValueAsList.Count == 0)
            {
                MyMessageBox.Show("Invalid Columns Selected", "At least one column must be selected");
                return;
            }

            // ShowDialog returns OK only through this path; closing the window any other way gives
            // a different result.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        #region form design
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableColumns));
			this._bitmask = new Nordafen.Common.Controls.BitMaskControl();
			this._okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _bitmask
			// 
			this._bitmask.Dock = System.Windows.Forms.DockStyle.Fill;
			this._bitmask.FormattingEnabled = true;
			this._bitmask.Location = new System.Drawing.Point(0, 0);
			this._bitmask.MultiColumn = true;
			this._bitmask.Name = "_bitmask";
			this._bitmask.Size = new System.Drawing.Size(306, 244);
			this._bitmask.TabIndex = 0;
			this._bitmask.Value = ((uint)(0u));
			this._bitmask.ValueAsList = ((System.Collections.Generic.List<uint>)(resources.GetObject("_bitmask.ValueAsList")));
			// 
			// _okButton
			// 
			this._okButton.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._okButton.Location = new System.Drawing.Point(0, 246);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(306, 23);
			this._okButton.TabIndex = 1;
			this._okButton.Text = "OK";
			this._okButton.UseVisualStyleBackColor = true;
			this._okButton.Click += new System.EventHandler(this.OnOkClicked);
			// 
			// SelectTableColumns
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(306, 269);
			this.Controls.Add(this._bitmask);
			this.Controls.Add(this._okButton);
			this.Name = "SelectTableColumns";
			this.Text = "Select Columns";
			this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }

    /// <summary>
    /// A list box  with checkbox items. Meant to display an easy way to select items from a bitmask enum.
    /// </summary>
    public class BitMaskControl : CheckedListBox
    {
        public BitMaskControl()
        {
            InitializeComponent();

            // Forced items start Indeterminate, and this handler puts that state back whenever the
            // user clicks them, so they cannot be unchecked.
            ItemCheck += (s, e) =>
            {
                if (e.CurrentValue == CheckState.Indeterminate)
                    e.NewValue = CheckState.Indeterminate;
            };
        }
        /// <summary>
        /// Convert.ToUInt32 throws for negative enum values, and Dictionary.Add throws when two
        /// members share a numeric value.
        /// </summary>
        public void SetItems(System.Type enumType)
        {
            var bitsToDesc = new Dictionary<uint, string>();

            var lst = Utility.EnumHelper.ToList(enumType);
            foreach (KeyValuePair<Enum, string> p in lst)
                bitsToDesc.Add(Convert.ToUInt32(p.Key), p.Value);

            SetItems(bitsToDesc);
        }
        /// <summary>
        /// Replaces all items. Items appear in the dictionary's enumeration order and start
        /// unchecked unless their key is in forcedItems.
        /// </summary>
        public void SetItems(Dictionary<uint, string> items, IEnumerable<uint> forcedItems = null)
        {
            Items.Clear();

            foreach (var p in items)
            {
                bool force = forcedItems != null && forcedItems.Contains(p.Key);
                var item = new ItemWrapper(p.Key, p.Value, force);
                Items.Add(item, force ? CheckState.Indeterminate : CheckState.Unchecked);
            }

        }

        /// <summary>
        /// Example: items 1, 2 and 4 with 1 and 4 checked give 5; forced items are always included.
        /// </summary>
        public uint Value
        {
            get
            {
                uint val = 0;
                for (int i = 0; i < Items.Count; i++)
                {
                    var iw = Items[i] as ItemWrapper;
                    if (iw.ForceChecked || GetItemChecked(i))
                        val = val | iw.Value;
                }

                return val;
            }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    var iw = Items[i] as ItemWrapper;
                    if (!iw.ForceChecked)
                    {
                        // An item is checked when it shares any bit with the value. Example: value
                        // 5 checks items 1 and 4, and also an item worth 6, because 5 & 6 is 4.
                        this.SetItemChecked(i, (value & iw.Value) > 0 ? true : false);
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as Value, but it lists the ids instead of ORing them, so ids that are not
        /// single bits stay distinct.
        /// </summary>
        public List<uint> ValueAsList
        {
            get
            {
                var lst = new List<uint>();
                for (int i = 0; i < Items.Count; i++)
                {
                    var iw = Items[i] as ItemWrapper;
                    if (iw.ForceChecked || GetItemChecked(i))
                        lst.Add(iw.Value);
                }

                return lst;
            }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    var iw = Items[i] as ItemWrapper;
                    if (!iw.ForceChecked)
                        this.SetItemChecked(i, value.Contains(iw.Value));
                }
            }
        }

        /// <summary>
        /// Sets the height to 18 per item, so 5 items give 90; an empty list keeps its height.
        /// </summary>
        public void AdjustSize()
        {
            if (Items.Count > 0)
                Height = 18 * Items.Count;
        }

        private class ItemWrapper
        {
            public UInt32 Value;
            public String Description;
            /// <summary>
            /// Set once at construction, so an item is forced for as long as it stays in the list.
            /// </summary>
            public bool ForceChecked;

            public ItemWrapper(UInt32 value, String description, bool forceChecked)
            {
                this.Value = value;
                this.Description = description;
                this.ForceChecked = forceChecked;
            }

            public override string ToString()
            {
                return Description;
            }
        }
        #region form code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        #endregion
    }

}
