/*
 * A read-only, log-style grid that caps its row count and can follow new rows. Rows added through
 * MyAddRow go to the top or the bottom, depending on NewMessagesOnTop. The RowsAdded handler then
 * trims the oldest rows beyond MaxRowCount and, in bottom mode, scrolls to the last visible row
 * first. OnScroll records in _shouldAutoScroll whether the user is viewing the bottom, so
 * following pauses while they scroll up and resumes when they return. _ignoreOnScroll keeps the
 * grid's own scrolling out of that check.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Nordafen.Common.Controls
{
    public partial class MyDataGridView : DataGridView
    {
        /// <summary>
        /// This is the row limit applied after each add; the default is 5000.
        /// </summary>
        public int MaxRowCount
        {
            get
            {
                return _maxRowCount;
            }

            set
            {
                _maxRowCount = value;
            }
        }

        public bool NewMessagesOnTop
        {
            get
            {
                return _newMessagesOnTop;
            }
            set
            {
                _newMessagesOnTop = value;
            }
        }

        public bool AutoScroll
        {
            get
            {
                return _autoScroll;
            }

            set
            {
                _autoScroll = value;
            }
        }

        int _maxRowCount = 5000;
        bool _newMessagesOnTop = false;
        bool _autoScroll = true;
        /// <summary>
        /// This is true while the end of the visible rows is on screen; only OnScroll changes it.
        /// </summary>
        bool _shouldAutoScroll = true;
        bool _ignoreOnScroll = false;

        public MyDataGridView()
        {
            InitializeComponent();
            InitializeStyle();

            this.Scroll += OnScroll;
            this.RowsAdded += OnRowsAdded;
        }

        /// <summary>
        /// Sets the default style for this control.
        /// </summary>
        private void InitializeStyle()
        {
            var columnHeaderStyle = new DataGridViewCellStyle();
            var defaultCellStyle = new DataGridViewCellStyle();

            //
            // Main style stuff.
            //
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            ReadOnly = true;
            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            BackgroundColor = SystemColors.Window;

            //
            // Row styles
            //
            this.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.RowHeadersVisible = false;

            //
            // Column Headers
            //
            ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.BackColor = SystemColors.Control;
            columnHeaderStyle.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            columnHeaderStyle.ForeColor = SystemColors.WindowText;
            columnHeaderStyle.Padding = new Padding(0, 2, 0, 2);
            columnHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            //
            // Cells
            //
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.Padding = new Padding(0, 3, 0, 3);
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            DefaultCellStyle = defaultCellStyle;
        }

        /// <summary>
        /// Returns each row that has at least one selected cell, once only. The set collapses row
        /// indexes, so a row with three selected cells appears a single time.
        /// </summary>
        public IEnumerable<DataGridViewRow> MySelectedRows
        {
            get
            {
                HashSet<int> indexSet = new HashSet<int>();

                for (int i = 0; i < SelectedCells.Count; i++)
                    indexSet.Add(SelectedCells[i].RowIndex);

                return indexSet.Select(x => Rows[x]).ToList();
            }
        }

        public void MyAddRow(DataGridViewRow row)
        {
            // Top mode inserts at index 0, so the newest row comes first; otherwise the row is
            // appended.
            if (NewMessagesOnTop)
                Rows.Insert(0, row);
            else
                Rows.Add(row);
        }

        void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // The oldest rows are at the end in top mode and at index 0 in bottom mode, so
                // trimming removes from the matching side. With MaxRowCount 5000 and 5001 rows,
                // exactly one row is removed.
                if (NewMessagesOnTop)
                {
                    while (Rows.Count > MaxRowCount)
                        Rows.RemoveAt(Rows.Count - 1);
                }
                else
                {
                    // Scrolling happens before the trim, while the new row is still the last
                    // visible row.
                    ScrollIfNeeded();

                    while (Rows.Count > MaxRowCount)
                        Rows.RemoveAt(0);
                }
            }
            catch
            { }
        }

        void OnScroll(object sender, ScrollEventArgs e)
        {
            if (!NewMessagesOnTop && AutoScroll && !_ignoreOnScroll)
            {
                // The first loop walks from the first displayed row past as many visible rows as
                // are displayed, counting a partly shown one. The second loop moves on to the next
                // visible row. If that walk reaches the end, the bottom is on screen. For example,
                // with 10 visible rows, first row 5 and 5 displayed, i ends at 10, giving true.
                // With first row 3, the walk stops at row 8, i becomes 9, giving false.
                int first = FirstDisplayedScrollingRowIndex;
                int count = DisplayedRowCount(true);

                int i = first;
                while (i < RowCount)
                {
                    if (count <= 0) break;
                    var row = Rows[i++];
                    if (row.Visible) count--;
                }

                while (i < RowCount)
                {
                    if (Rows[i++].Visible) break;
                }

                _shouldAutoScroll = i >= Rows.Count;
            }
        }

        void ScrollIfNeeded()
        {
            if (!NewMessagesOnTop && AutoScroll && _shouldAutoScroll)
            {
                if (Rows.Count > 0)
                {
                    // The flag is set around the scroll-position change so that any Scroll event
                    // it raises does not reset _shouldAutoScroll.
                    _ignoreOnScroll = true;

                    // GetLastRow returns -1 when no row is visible, and in that case the position
                    // is left alone.
                    int last = Rows.GetLastRow(DataGridViewElementStates.Visible);
                    if (last >= 0) FirstDisplayedScrollingRowIndex = last;

                    _ignoreOnScroll = false;
                }
            }
        }
    }
}
