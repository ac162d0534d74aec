/*
 * Wraps a DataGridView so rows come from IRowData objects and the user can choose which configured
 * columns appear. Every added data object is kept in _allData, but a grid row is built only while
 * the object is Visible, and two dictionaries map those rows and objects to each other. Cell
 * values are fetched by matching each grid column's Name against the configurations, so rows
 * follow the grid's current column order. SetSelectedColumns, reached directly or through the
 * SelectTableColumns dialog, adds and removes grid columns. Grid selection and right clicks become
 * the RowSelected and ContextMenuRequested events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nordafen.Common.Utility;
using Drawing = System.Drawing;

namespace Nordafen.Common.Controls
{
    /// <summary>
    /// A Datagridview wrapper. Main purpose is that the user can select which column to show and change the order.
    /// </summary>
    public class CustomTable<TRowData>
        where TRowData : IRowData
    {
        /// <summary>
        /// Raised with the data object behind the row of the first selected cell; rows with no
        /// mapped data raise nothing.
        /// </summary>
        public event EventHandler<EventArgs<TRowData>> RowSelected;

        public bool Enabled
        {
            get { return _grid.Enabled; }
            set { _grid.Enabled = value; }
        }

        /// <summary>
        /// The datagridview used to display the data
        /// </summary>
        public DataGridView Grid
        {
            get { return _grid; }
        }

        /// <summary>
        /// Event to notify a need to create a context menu.
        /// </summary>
        public event EventHandler<EventArgs<TRowData, ContextMenu>> ContextMenuRequested;

        public event EventHandler SelectedColumnsChanged;

        /// <summary>
        /// Every configuration passed to the constructor, in that order; this order also decides
        /// the order of _selectedColumns.
        /// </summary>
        List<ColumnConfiguration> _allColumns = new List<ColumnConfiguration>();
        List<ColumnConfiguration> _selectedColumns = new List<ColumnConfiguration>();
        /// <summary>
        /// Holds hidden objects too, so UpdateVisibility can build their rows once they become
        /// visible.
        /// </summary>
        List<TRowData> _allData = new List<TRowData>();
        /// <summary>
        /// Only objects that currently have a grid row appear in the two maps; both maps depend on
        /// the row data's equality and hash code.
        /// </summary>
        Dictionary<TRowData, DataGridViewRow> _data2Row = new Dictionary<TRowData, DataGridViewRow>();
        Dictionary<DataGridViewRow, TRowData> _row2Data = new Dictionary<DataGridViewRow, TRowData>();
        DataGridView _grid;
        Func<TRowData, System.Drawing.Color> _rowColourPicker;

        /// <param name="grid">The grid to customize.</param>
        public CustomTable(DataGridView grid, IEnumerable<ColumnConfiguration> columnConfigurations)
        {
            // The sequence is read here and again for the ids below, so it has to be enumerable
            // twice.
            foreach (var c in columnConfigurations)
                _allColumns.Add(c);

            if (_allColumns.Count == 0)
                throw new ArgumentException("at least one column must be available");

            _grid = grid;

            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.AllowUserToOrderColumns = true;
            _grid.AllowUserToResizeColumns = true;
            _grid.ReadOnly = true;
            _grid.SelectionChanged += OnSelectionChanged;
            _grid.CellMouseClick += OnCellMouseClick;

            // _selectedColumns is still empty, so every configured column is added to the grid as
            // new.
            SetSelectedColumns(columnConfigurations.Select(cc => cc.Id));
        }


        /// <summary>
        /// Applies only to rows built after this call; rows that already exist keep their back
        /// colour.
        /// </summary>
        public void SetColourPicker(Func<TRowData, System.Drawing.Color> rowColourPicker)
        {
            _rowColourPicker = rowColourPicker;
        }


        private void OnSelectionChanged(object sender, EventArgs e)
        {
            var selected = _grid.SelectedCells;
            if (selected.Count == 0)
                return;

            // Only the row of the first entry in SelectedCells is used, even when several rows are
            // selected.
            var row = _grid.Rows[selected[0].RowIndex];
            TRowData rowData;
            if (_row2Data.TryGetValue(row, out rowData))
            {
                if (RowSelected != null)
                    RowSelected(this, new EventArgs<TRowData>(rowData));
            }
        }
        /// <summary>
        /// Does nothing if the object has no grid row, either because it was never added or because
        /// it is hidden.
        /// </summary>
        public void SelectRow(TRowData rowData, bool jumpToRow)
        {
            DataGridViewRow row;
            if (_data2Row.TryGetValue(rowData, out row))
            {
                _grid.ClearSelection();
                row.Selected = true;

                if (jumpToRow && !row.Displayed)
                {
                    // Setting the scroll index can throw in some grid states; the error is
                    // swallowed and the row stays selected without scrolling.
                    try { _grid.FirstDisplayedScrollingRowIndex = row.Index; }
                    catch { }
                }
            }
        }

        public void ClearDataRows()
        {
            _data2Row.Clear();
            _row2Data.Clear();
            _allData.Clear();

            _grid.Rows.Clear();
        }
        /// <summary>
        /// Column ids are worked out once for the whole batch. If the same object is added twice,
        /// two grid rows are created but _data2Row keeps only the later one.
        /// </summary>
        public virtual void AddDataRows(IEnumerable<TRowData> rowdatas)
        {
            uint[] ids = GetColumnIds();

            foreach (var rdata in rowdatas)
            {
                _allData.Add(rdata);

                //performance problem: do not create rows that are not visible
                if (rdata.Visible)
                    CreateRow(ids, rdata);
            }


            //force refresh
            _grid.ScrollBars = ScrollBars.None;
            _grid.ScrollBars = ScrollBars.Both;
        }

        /// <summary>
        /// Turns each grid column index into a configuration id by name. Example: grid columns
        /// named "B" then "A", where A has id 1 and B has id 2, give [2, 1]. A column with no
        /// matching configuration gets uint.MaxValue, and that value is still passed to
        /// GetColumnValue.
        /// </summary>
        private uint[] GetColumnIds()
        {
            var ids = new uint[_grid.Columns.Count];
            for (int ix = 0; ix < _grid.Columns.Count; ix++)
            {
                //find the col id for the column name
                var col = _allColumns.Find(cc => cc.Name == _grid.Columns[ix].Name);
                if (col != null)
                    ids[ix] = col.Id;
                else
                    ids[ix] = uint.MaxValue;
            }

            return ids;
        }
        /// <summary>
        /// CreateCells makes one cell per grid column in index order, so columnIds must come from
        /// GetColumnIds for the current columns.
        /// </summary>
        private DataGridViewRow CreateRow(uint[] columnIds, TRowData rdata)
        {
            var r = new DataGridViewRow();
            r.CreateCells(_grid);

            for (int ix = 0; ix < columnIds.Length; ix++)
            {
                r.Cells[ix].Value = rdata.GetColumnValue(columnIds[ix]);
            }

            if (_rowColourPicker != null)
                r.DefaultCellStyle.BackColor = _rowColourPicker(rdata);

            _grid.Rows.Add(r);

            _row2Data[r] = rdata;
            _data2Row[rdata] = r;

            return r;
        }

        /// <summary>
        /// Rebuilds the grid from _allData in insertion order. Rows that are still cached are added
        /// again with their old values and colour, and missing rows are built fresh. For hidden
        /// objects the mapping is dropped, so if they show again they get a new row.
        /// </summary>
        public void UpdateVisibility()
        {
            _grid.Rows.Clear();

            var colids = GetColumnIds();

            foreach (var rdata in _allData)
            {
                if (rdata.Visible)
                {
                    DataGridViewRow r;
                    if (_data2Row.TryGetValue(rdata, out r))
                    {
                        _grid.Rows.Add(r);
                    }
                    else
                    {
                        CreateRow(colids, rdata);
                    }
                }
                else
                {
                    DataGridViewRow r;
                    if (_data2Row.TryGetValue(rdata, out r))
                    {
                        _data2Row.Remove(rdata);
                        _row2Data.Remove(r);
                    }
                }
            }
        }

        /// <summary>
        /// Only right clicks are handled. The menu position is the clicked cell's top-left corner
        /// relative to the grid plus the mouse offset inside the cell.
        /// </summary>
        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            DataGridViewRow row;
            DataGridViewCell cell;
            int y = 0;
            int x = 0;
            TRowData rdata;

            //determine the x and y of the top-left corner of the cell that was clicked
            try
            {
                // Header clicks have an index of -1, so this indexing throws and the catch below
                // ends the handler.
                row = _grid.Rows[e.RowIndex];
                cell = _grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

                // Example: first displayed column 0, clicked column 2, column widths 100 and 80,
                // row header width 40 and e.X 5 give x = 100 + 80 + 40 + 5 = 225.
                for (int ix = _grid.FirstDisplayedScrollingColumnIndex; ix < e.ColumnIndex; ix++)
                    x += _grid.Columns[ix].Width;

                for (int ix = _grid.FirstDisplayedScrollingRowIndex; ix < e.RowIndex; ix++)
                    y += _grid.Rows[ix].Height;

                x += _grid.RowHeadersWidth;
                y += _grid.ColumnHeadersHeight;

            }
            catch //out of range?
            {
                return;
            }

            //try to find the data row for the context menu and select it
            if (!_row2Data.TryGetValue(row, out rdata))
                return;

            //deselect and then select the row under the selected cell
            _grid.ClearSelection();
            row.Selected = true;

            var ctx = CreateContextMenu(rdata);

            x += e.X;
            y += e.Y;

            ctx.Show(_grid, new Drawing.Point(x, y));
        }

        /// <summary>
        /// Create context menu for a row using the ContextMenuRequested event
        /// </summary>
        private ContextMenu CreateContextMenu(TRowData rowData)
        {
            //let the parent create the context menu
            var ctx = new ContextMenu();
            
            // Subscribers fill the menu they are given; the same menu object is shown afterwards.
            if (ContextMenuRequested != null)
                ContextMenuRequested(this, new EventArgs<TRowData, ContextMenu>(rowData, ctx));

            //do something if the parent failed to create any menu items
            if (ctx.MenuItems.Count == 0)
            {
                // A single disabled item keeps the menu from opening empty when no subscriber
                // added anything.
                var mi = new MenuItem("No actions available");
                mi.Enabled = false;
                ctx.MenuItems.Add(mi);
            }

            return ctx;
        }

        public void StartUserSelectColumns()
        {
            // If two configurations share an id, the later name wins.
            var col2Name = new Dictionary<uint, string>();
            foreach (var cc in _allColumns)
                col2Name[cc.Id] = cc.Name;

            var selectTableColumnsForm = new SelectTableColumns();
            selectTableColumnsForm.SetColumns(col2Name);
            selectTableColumnsForm.SelectedColumns = _selectedColumns.ConvertAll(cc => cc.Id);

            // Columns change only when the dialog closes with OK, which it refuses to do while
            // nothing is checked.
            if (selectTableColumnsForm.ShowDialog() == DialogResult.OK)
            {
                SetSelectedColumns(selectTableColumnsForm.SelectedColumns);
            }
        }

        /// <summary>
        /// Ids that match no configuration are ignored. If nothing matches, the call returns
        /// without changes, so at least one column always stays. Example: current {1, 2} and
        /// requested {2, 3} add column 3 and remove column 1.
        /// </summary>
        public void SetSelectedColumns(IEnumerable<uint> selectedColumnIds)
        {
            var newSelectedColumns = _allColumns.Where(cc => selectedColumnIds.Contains(cc.Id)).ToList();
            if (newSelectedColumns.Count == 0)
                return;

            var columnsToAdd = new List<ColumnConfiguration>(newSelectedColumns.Where(cc => !_selectedColumns.Contains(cc)));
            var columnsToRemove = new List<ColumnConfiguration>(_selectedColumns.Where(cc => !newSelectedColumns.Contains(cc)));

            //add and remove columns
            var ix2Id = new Dictionary<int, uint>();
            // New grid columns are appended at the end, whatever their place among the
            // configurations.
            foreach (var col in columnsToAdd)
            {
                var gridCol = new DataGridViewTextBoxColumn();
                gridCol.Name = col.Name;
                gridCol.HeaderText = col.Name;
                gridCol.DefaultCellStyle.Format = col.Format;
                gridCol.Width = col.Width;

                var ix = _grid.Columns.Add(gridCol);
                ix2Id[ix] = col.Id;
            }

            //update values
            foreach (var row in _row2Data)
            {
                foreach (var col in ix2Id)
                    row.Key.Cells[col.Key].Value = row.Value.GetColumnValue(col.Value);
            }

            foreach (var col in columnsToRemove)
            {
                // Removal goes by name, so configuration names must be unique among the grid's
                // columns.
                _grid.Columns.Remove(col.Name);
            }

            _selectedColumns = newSelectedColumns;


            // The event is raised on every call that gets this far, even when the set of columns
            // did not change.
            if (SelectedColumnsChanged != null)
                SelectedColumnsChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Ids come in configuration order, not in the order the user arranged the grid columns.
        /// </summary>
        public IEnumerable<uint> GetSelectedColumns()
        {
            return _selectedColumns.Select(cc => cc.Id);
        }

    }






}
