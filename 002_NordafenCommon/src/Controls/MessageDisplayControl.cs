/*
 * Shows timestamped text messages in a read-only three-column grid, with a toolbar for pausing,
 * clearing, matching text, choosing category filters and, if enabled, sending text. Messages enter
 * through DisplayMessage. On the UI thread it displays them directly. From another thread it
 * either posts them with BeginInvoke or, when DontUseInvokes is set, queues them under a lock
 * until the owner calls DisplayAsyncMessages on the UI thread. Every path ends in
 * DisplayMessageInner, which drops paused, filtered-out or non-matching messages, then inserts the
 * row and trims the grid to MaxRowCount. The filter set is edited through MessageFilterForm, and
 * the checked result is copied back on OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using GridViewColumn = System.Windows.Forms.DataGridViewColumn;
using Nordafen.Common.Utility;
using Nordafen.Common.GUI;
using EventArgs = System.EventArgs;

namespace Nordafen.Common.Controls
{
    public partial class MessageDisplayControl : UserControl
    {
        #region Private Classes

        /// <summary>
        /// A message received off the UI thread, kept with its arrival time so that a later drain
        /// still shows when it came in.
        /// </summary>
        private class Row
        {
            public object Filter { get; set; }
            public DateTime Time { get; set; }
            public string Message { get; set; }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Wraps the match-mode combo box: selection true keeps only messages containing the match
        /// text, false keeps only those without it.
        /// </summary>
        private SmartComboBox<bool> _smartMatchType;

        /// <summary>
        /// Every filter the user can choose from, in the order the filter dialog lists them;
        /// _enabledFilters holds the chosen subset, and an empty subset means filtering is off.
        /// </summary>
        private List<object> _allFilters = new List<object>();
        private HashSet<object> _enabledFilters = new HashSet<object>();
        /// <summary>
        /// Turns a filter into the text shown in the Type column and in the filter dialog.
        /// </summary>
        private Func<object, string> _filterToString;

        /// <summary>
        /// Rows posted from other threads while DontUseInvokes is set; access is guarded by locking
        /// on the list itself.
        /// </summary>
        private List<Row> _asyncRows = new List<Row>();

        #endregion

        #region Public Properties

        /// <summary>
        /// Row limit; each insertion past it removes one row from the end opposite the insertion
        /// point, so the newest messages remain. Defaults to 5000.
        /// </summary>
        public int MaxRowCount { get; set; }
        public bool NewMessagesOnTop { get; set; }
        /// <summary>
        /// Toggled by the Pause button; while true, incoming messages are discarded rather than
        /// buffered.
        /// </summary>
        public bool Paused { get; private set; }
        /// <summary>
        /// True while the bottom of the grid is in view; recomputed on every scroll and consulted
        /// only when rows are appended at the bottom.
        /// </summary>
        public bool UserAutoScroll { get; private set; }
        /// <summary>
        /// When set, calls from other threads only queue rows, and nothing appears until
        /// DisplayAsyncMessages runs on the UI thread.
        /// </summary>
        public bool DontUseInvokes { get; set; }

        /// <summary>
        /// Filtering counts as on whenever at least one filter is enabled, so an empty selection
        /// shows every message, including those with no filter.
        /// </summary>
        public bool FilteringEnabled { get { return _enabledFilters.Count > 0; } }
        /// <summary>
        /// Shows or hides the send box, send button and both send separators together; the getter
        /// reads only the text box.
        /// </summary>
        public bool SendEnabled { 
            get { return _sendTextBox.Visible; }
            set {
                _sendTextBox.Visible = value;
                _sendButton.Visible = value;
                _sendSeperator1.Visible = value;
                _sendSeperator2.Visible = value;
            }
        }

        public DataGridView Grid { get { return _grid; } }

        #endregion

        #region Events

        /// <summary>
        /// Raised with the send box text when the user presses Enter in the box or clicks Send,
        /// unless the text is empty; the box is not cleared.
        /// </summary>
        public event EventHandler<Common.Utility.EventArgs<string>> TextSent;

        #endregion

        #region Constructor

        public MessageDisplayControl()
        {
            // Must run first, because the combo-box wrapper below binds to the designer-created
            // _matchComboBox.
            InitializeComponent();


            // setup comboboxes
            _smartMatchType = new SmartComboBox<bool>(_matchComboBox.ComboBox, x => x ? "Match Text:" : "Ignore Text:");
            // Both match modes are offered; "Match Text:" starts selected, so typed text keeps
            // only lines containing it.
            _smartMatchType.AddMAny(true, false);
            _smartMatchType.SetSelection(true);

            MaxRowCount = 5000;
            NewMessagesOnTop = false;
            UserAutoScroll = true;
            Paused = false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Installs filters only once: the call is ignored if filtering is already on or the
        /// sequence is empty. Every given filter starts enabled, and the Type column, filter button
        /// and its separator become visible.
        /// </summary>
        public void AddFilters(IEnumerable<object> filters, Func<object, string> filterToString)
        {
            if (FilteringEnabled || filters.Count() == 0) return;

            foreach (var filter in filters)
            {
                _allFilters.Add(filter);
                _enabledFilters.Add(filter);
            }
            _filterToString = filterToString;

            _typeColumn.Visible = true;
            _filterButton.Visible = true;
            _filterSeperator.Visible = true;
        }

        /// <summary>
        /// Replaces the selectable filters and the label function and shows the filter UI. The
        /// enabled set is not changed here; assign EnabledFilters to pick from the new list.
        /// </summary>
        public void ReplaceFilters(IEnumerable<object> filters, Func<object, string> filterToString)
        {
            _allFilters.Clear();
            _allFilters = filters.ToList();
            _filterToString = filterToString;

            _typeColumn.Visible = true;
            _filterButton.Visible = true;
            _filterSeperator.Visible = true;
        }

        /// <summary>
        /// The getter returns the control's own set. The setter keeps only values present in the
        /// selectable list, e.g. selectable {A,B} and value {B,C} give enabled {B}.
        /// </summary>
        public IEnumerable<object> EnabledFilters { 
            get { return _enabledFilters; }
            set {
                _enabledFilters.Clear();
                foreach (var filter in value)
                {
                    if (!_allFilters.Contains(filter)) continue;
                    _enabledFilters.Add(filter);
                }
            }
        }

        /// <summary>
        /// Removes all grid rows; rows waiting in the async queue are kept.
        /// </summary>
        public void ClearAll()
        {
            _grid.Rows.Clear();
        }

        /// <summary>
        /// A message without a filter is shown while filtering is off, and otherwise only if null
        /// is among the enabled filters.
        /// </summary>
        public void DisplayMessage(string message)
        {
            DisplayMessage(null, message);
        }

        public void DisplayMessage(object filter, string message)
        {
            // True when the caller is not on the thread that owns the control's handle.
            if (InvokeRequired)
            {
                if (DontUseInvokes)
                {
                    lock (_asyncRows)
                    {
                        // The time is captured at call time, so a delayed drain keeps the real
                        // arrival time.
                        _asyncRows.Add(new Row { Filter = filter, Time = DateTime.Now, Message = message });
                    }
                    return;
                }
                else
                {
                    // Here the time is taken when the posted delegate runs on the UI thread, not
                    // at call time.
                    BeginInvoke(new Action(() =>
                    {
                        DisplayMessageInner(filter, DateTime.Now, message);
                    }));
                }
                
                return;
            }
            DisplayMessageInner(filter, DateTime.Now, message);
        }

        /// <summary>
        /// Call on the UI thread. The queue is copied and emptied under the lock, and rows are
        /// added outside it, so producers wait only for the copy. Pause, filter and match checks
        /// apply at drain time, not at queue time.
        /// </summary>
        public void DisplayAsyncMessages() {
            List<Row> rows;
            lock (_asyncRows)
            {
                rows = _asyncRows.ToList();
                _asyncRows.Clear();
            }
            foreach (var row in rows)
                DisplayMessageInner(row.Filter, row.Time, row.Message);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Common display path; cells are filled in designer column order: time, type, message.
        /// </summary>
        private void DisplayMessageInner(object filter, DateTime time, string message)
        {

            // IsDisposed stops delegates that were posted before disposal from touching the grid.
            if (Paused || IsDisposed) return;
            if (FilteringEnabled && !_enabledFilters.Contains(filter)) return;

            // With no match text every message passes. For example, with match text "err" and mode
            // Match, "error 5" gives isMatch true, which equals the selection and is kept; in
            // Ignore mode it is dropped. The comparison is case-sensitive.
            if (_matchTextBox.Text != null && _matchTextBox.Text.Length > 0)
            {
                var matchTextType = _smartMatchType.GetSelection();
                var isMatch = message.Contains(_matchTextBox.Text);
                if (matchTextType != isMatch) return;
            }

            var newRow = new DataGridViewRow();
            newRow.CreateCells(_grid);
            newRow.Cells[0].Value = time;
            // Left blank when filtering is off or the message has no filter.
            newRow.Cells[1].Value = FilteringEnabled && filter != null ? _filterToString(filter) : "";
            newRow.Cells[2].Value = message;

            // Newest-on-top mode inserts at index 0 and drops the last, oldest row when over the
            // limit; it never auto-scrolls.
            if (NewMessagesOnTop)
            {
                _grid.Rows.Insert(0, newRow);
                if (_grid.Rows.Count > MaxRowCount)
                    _grid.Rows.RemoveAt(_grid.Rows.Count - 1);
            }
            else {
                // Scrolls to the new row only while the user is at the bottom. If setting the
                // scroll position throws, the grid is made visible and the added row stays.
                var index = _grid.Rows.Add(newRow);
                try
                {
                    if (UserAutoScroll)
                        _grid.FirstDisplayedScrollingRowIndex = index;
                    }
                catch {
                    _grid.Visible = true;
                }

                // Drops the oldest row from the top; with the default limit, row 5001 removes row
                // 0.
                if (_grid.Rows.Count > MaxRowCount)
                    _grid.Rows.RemoveAt(0);
            }
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Opens the dialog modally with all filters and the current selection. OK replaces the
        /// enabled set with the checked filters, and Cancel leaves it unchanged. Rows already shown
        /// are not re-filtered.
        /// </summary>
        private void OnFilterClicked(object sender, EventArgs e)
        {
            var form = new MessageFilterForm(_allFilters, _enabledFilters, _filterToString);
            if (form.ShowDialog() == DialogResult.OK)
            {
                _enabledFilters.Clear();
                foreach (var enabled in form.EnabledFilters)
                    _enabledFilters.Add(enabled);
            }
        }

        /// <summary>
        /// Greys the grid while paused and marks the button as checked; rows already shown stay.
        /// </summary>
        private void OnPauseClicked(object sender, EventArgs e)
        {
            Paused = !Paused;
            _grid.BackgroundColor = Paused ? Color.LightGray : Color.White;
            _grid.DefaultCellStyle.BackColor = Paused ? Color.LightGray : Color.White;
            _pauseButton.Checked = Paused;
        }

        /// <summary>
        /// Selected cells are collected as distinct row indices, so several selected cells on one
        /// row delete that row only once.
        /// </summary>
        private void OnClearSelectedClicked(object sender, EventArgs e)
        {
            var range = new HashSet<int>();
            for (int i = 0; i < _grid.SelectedCells.Count; i++)
                range.Add(_grid.SelectedCells[i].RowIndex);

            // delete in reverse order since removing the item changes the indices
            foreach (var index in range.OrderByDescending(x => x))
                _grid.Rows.RemoveAt(index);
        }

        private void OnClearAllClicked(object sender, EventArgs e)
        {
            ClearAll();
        }

        private void OnSendTextKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter arrives in KeyPress as a carriage return.
            if (e.KeyChar == '\r') SendText();
        }

        private void OnSendClicked(object sender, EventArgs e)
        {
            SendText();
        }

        private void SendText()
        {
            var text = _sendTextBox.Text;
            if (text.Length > 0 && TextSent != null)
                TextSent(this, new Common.Utility.EventArgs<string>(text));
        }

        private void OnGridScroll(object sender, ScrollEventArgs e)
        {
            // Bottom is in view when the first visible row plus the visible count, partial rows
            // included, reaches the total. Example: first 80, 20 shown, 100 rows gives 100 >= 100,
            // true; scrolling to 70 gives 90, false.
            UserAutoScroll = _grid.FirstDisplayedScrollingRowIndex + _grid.DisplayedRowCount(true) >= _grid.Rows.Count;
        }

        #endregion
    }
}
