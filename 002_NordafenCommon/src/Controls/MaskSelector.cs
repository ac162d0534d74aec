/*
 * Builds a grid of paired check boxes, one row per bit value. The right box marks the bit as set,
 * the left box marks it as cleared, and the two boxes in a row are never both checked. Callers
 * first add rows with AddBit. They then load and read the state either as separate set and clear
 * masks, or as a mask-and-value pair. A row with neither box checked adds nothing to any output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    public partial class MaskSelector : UserControl
    {
        /// <summary>
        /// One row: its bit value, which may span several bits, and its two boxes.
        /// </summary>
        private class MyBit
        {
            public UInt32 Value;
            public CheckBox SetCheckBox;
            public CheckBox ClearedCheckBox;

            public MyBit(UInt32 value, CheckBox setCheckBox, CheckBox clearedCheckBox)
            {
                Value = value; SetCheckBox = setCheckBox; ClearedCheckBox = clearedCheckBox; 
            }
        }
        List<MyBit> _bits = new List<MyBit>();

        public MaskSelector()
        {
            InitializeComponent();
        }

        public void AddBit(UInt32 value, string setDescription, string clearedDescription)
        {
            CheckBox setCheckBox = new CheckBox();
            setCheckBox.Text = setDescription;
            setCheckBox.Anchor = AnchorStyles.Left;
            setCheckBox.AutoSize = true;
            setCheckBox.CheckAlign = ContentAlignment.MiddleLeft;
            setCheckBox.Padding = new Padding(5, 0, 0, 0);

            CheckBox clearedCheckBox = new CheckBox();
            clearedCheckBox.Text = clearedDescription;
            clearedCheckBox.Anchor = AnchorStyles.Right;
            clearedCheckBox.AutoSize = true;
            clearedCheckBox.CheckAlign = ContentAlignment.MiddleRight;
            clearedCheckBox.Padding = new Padding(0, 0, 5, 0);

            // Each new row fills the current last table row, and the row count then grows by one.
            // As a result, one empty auto-size row always trails the filled rows.
            _table.Controls.Add(clearedCheckBox, 0, _table.RowCount - 1);
            _table.Controls.Add(setCheckBox, 1, _table.RowCount - 1);

            // These handlers keep the pair exclusive. Unchecking the other box fires that box's
            // handler too, but the handler does nothing when its box is unchecked.
            setCheckBox.CheckedChanged += (sender, e) =>
            {
                if (setCheckBox.Checked)
                    clearedCheckBox.Checked = false;
            };

            clearedCheckBox.CheckedChanged += (sender, e) =>
            {
                if (clearedCheckBox.Checked)
                    setCheckBox.Checked = false;
            };

            _bits.Add(new MyBit(value, setCheckBox, clearedCheckBox));

            _table.RowCount++;
            _table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        }

        /// <summary>
        /// A box is checked when the row's value shares any bit with the argument. If a value
        /// appears in both masks, the set box is checked first, and then checking the cleared box
        /// unchecks it, so cleared wins.
        /// </summary>
        public void SetSetAndClearedBits(UInt32 setBits, UInt32 clearBits)
        {
            foreach (MyBit bit in _bits)
            {
                bit.SetCheckBox.Checked = (bit.Value & setBits) != 0;
                bit.ClearedCheckBox.Checked = (bit.Value & clearBits) != 0;
            }
        }

        public void GetSetAndClearedBits(out UInt32 setBits, out UInt32 clearBits)
        {
            clearBits = setBits = 0;

            foreach (MyBit bit in _bits)
            {
                if (bit.SetCheckBox.Checked)
                    setBits |= bit.Value;

                if (bit.ClearedCheckBox.Checked)
                    clearBits |= bit.Value;
            }
        }
        /// <summary>
        /// Rows outside the mask get both boxes unchecked. Example: with mask 0x6 and value 0x4,
        /// row 0x4 gets its set box checked, row 0x2 its cleared box, and row 0x1 neither.
        /// </summary>
        public void SetMaskAndValue(UInt32 mask, UInt32 value)
        {
            foreach (MyBit bit in _bits)
            {
                bit.SetCheckBox.Checked = (bit.Value & mask) > 0 && (bit.Value & value) != 0;
                bit.ClearedCheckBox.Checked = (bit.Value & mask) > 0 && (bit.Value & value) == 0;
            }
        }

        /// <summary>
        /// A checked set box adds the row to both mask and value, while a checked cleared box adds
        /// it to the mask only. For example, 0x4 set and 0x2 cleared give mask 0x6 and value 0x4.
        /// </summary>
        public void GetMaskAndValue(out UInt32 mask, out UInt32 value)
        {
            mask = value = 0;
            
            foreach (MyBit bit in _bits)
            {
                if (bit.SetCheckBox.Checked)
                {
                    mask |= bit.Value;
                    value |= bit.Value;
                }
                else
                if (bit.ClearedCheckBox.Checked)
                    mask |= bit.Value;
            }
        }
    }
}
