/*
 * Shows a list of TItem objects in a grid whose data columns, cell values, colours and names all
 * come from one TControl editor created with the table. Each item owns exactly one row, tracked in
 * _rows, and Add and Update both go through AddOrUpdate, which reuses an item's row when it
 * already has one. Edit and Delete button columns sit after the editor's columns. Edit and New
 * open a modal popup around the shared editor, and the editor's ItemSaved event brings the result
 * back to add or replace the row and raise ItemAdded or ItemUpdated. Delete asks for confirmation,
 * then removes the row and raises ItemRemoved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Nordafen.Common.GUI;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
    public partial class ConfigTable<TItem, TControl> : UserControl
        where TItem : class
        where TControl : ConfigControl<TItem>, new()
    {
        /// <summary>
        /// Item-to-row map; AddOrUpdate uses the dictionary's key equality to decide whether an
        /// item already has a row.
        /// </summary>
        private Dictionary<TItem, DataGridViewRow> _rows = new Dictionary<TItem, DataGridViewRow>();
        /// <summary>
        /// Both indexes are set by InitializeColumns to the two designer button columns once they
        /// have been shifted past the data columns.
        /// </summary>
        private int _editColumnIndex;
        private int _deleteColumnIndex;
        private bool _refreshEnabled = false;

        public TControl Control { get; private set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<TItem> Items
        {
            get
            {
                // Returns the dictionary's live key collection, so callers see later adds and
                // removes.
                return _rows.Keys;
            }
            set
            {
                // Replacing the items drops every existing row before each new item is added.
                Clear();
                foreach (TItem item in value)
                    Add(item);
            }
        }

        public bool RefreshEnabled
        {
            get { return _refreshEnabled; }
            set
            {
                _refreshEnabled = value;
                _refreshButton.Visible = value;
            }
        }

        public ConfigTable()
        {
            InitializeComponent();
            
            // One editor instance serves every create and edit popup, and its ItemSaved is wired
            // only here.
            Control = new TControl();
            Control.ItemSaved += new EventHandler<EventArgs<TItem, TItem>>(OnItemSaved);

            // The delegate re-reads Items on each call, so the editor sees the table's current
            // contents rather than a snapshot.
            Control.GetItems = () => Items;
            _nameLabel.Text = Control.Title;

            // Has to run after the editor exists, because titles, formats and weights come from
            // it.
            InitializeColumns();
        }

        private void InitializeColumns()
        {
            string[]    titles = Control.ColumnTitles;
            string[]    formats = Control.ColumnFormats;
            int[]       weights = Control.ColumnWeights;
            int         column = 0;

            // column lives outside the loop so its final value gives the button indexes. With 3
            // titles, data columns go in at 0 to 2, pushing the designer's Edit and Delete columns
            // to 3 and 4.
            for (; column < titles.Length; ++column)
            {
                DataGridViewColumn c;
                string title = titles[column];

                // A "[image]" prefix picks an image column and is stripped from the header, so
                // "[image]Status" is shown as "Status".
                if (title.StartsWith("[image]"))
                {
                    title = title.Substring("[image]".Length);
                    c = new DataGridViewImageColumn();
                }
                else
                {
                    c = new DataGridViewTextBoxColumn();
                }

                c.HeaderText = title;
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                // Weights and formats may be shorter than titles: a column without a weight gets
                // 10, and one without a format keeps the default.
                c.FillWeight = column < weights.Length ? weights[column] : 10.0f;
                if (column < formats.Length)
                    c.DefaultCellStyle.Format = formats[column];
                c.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                _grid.Columns.Insert(column, c);
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            // Here column equals titles.Length.
            _editColumnIndex = column++;
            _deleteColumnIndex = column++;
        }

        public void Clear()
        {
            _grid.Rows.Clear();
            _rows.Clear();
        }

        public void Remove(TItem item)
        {
            DataGridViewRow row = FindRow(item);

            if (row != null)
                _grid.Rows.Remove(row);

            // Removing an unknown item changes nothing.
            _rows.Remove(item);
        }

        public void Add(TItem item)
        {
            AddOrUpdate(item);
        }

        public void Update(TItem item)
        {
            AddOrUpdate(item);
        }

        /// <summary>
        /// Recomputes every row from the editor, which picks up changes made to items in place.
        /// </summary>
        public void UpdateAllRows()
        {
            foreach (var kvp in _rows)
                SetCellValues(kvp.Key, kvp.Value);
        }

        public event EventHandler<EventArgs<TItem>>         ItemAdded;
        public event EventHandler<EventArgs<TItem, TItem>>  ItemUpdated;
        public event EventHandler<EventArgs<TItem>>         ItemRemoved;

        private void OnItemSaved(object sender, EventArgs<TItem, TItem> e)
        {
            TItem oldItem = e.Value1;
            TItem newItem = e.Value2;

            if (Control.EditMode)
            {
                // TItem is a reference type here, so != compares identity: when the editor returns
                // a new instance, the old row is removed and a new one is added at the end; the
                // same instance is updated in its existing row.
                if (oldItem != newItem)
                    Remove(oldItem);

                AddOrUpdate(newItem);

                if (ItemUpdated != null)
                    ItemUpdated(this, new EventArgs<TItem, TItem>(oldItem, newItem));
            }
            else
            {
                // In create mode an item that already has a row is updated rather than duplicated,
                // but ItemAdded is still raised.
                AddOrUpdate(newItem);

                if (ItemAdded != null)
                    ItemAdded(this, new EventArgs<TItem>(newItem));
            }
        }

        private void AddOrUpdate(TItem item)
        {
            DataGridViewRow     row = FindRow(item);

            if (row == null)
            {
                row = new DataGridViewRow();
                // CreateCells builds one cell per grid column, so data and button cell indexes
                // line up with the grid's columns.
                row.CreateCells(_grid);

                row.Cells[_editColumnIndex].Value   = "Edit";
                row.Cells[_deleteColumnIndex].Value = "Delete";

                _grid.Rows.Add(row);
                _rows[item] = row;
            }

            SetCellValues(item, row);
        }

        private void SetCellValues(TItem item, DataGridViewRow row)
        {
            // Only the first values.Length cells are written; a column with no colour entry gets
            // white.
            object[]    values = Control.GetColumnValues(item);
            Color[]     colours = Control.GetColumnColours(item);

            for (int column = 0; column < values.Length; ++column)
            {
                if (row.Cells[column].Value != values[column])
                    row.Cells[column].Value = values[column];

                Color c = (column < colours.Length) ? colours[column] : Color.White;
                if (row.Cells[column].Style.BackColor != c)
                    row.Cells[column].Style.BackColor = c;
            }
        }

        private DataGridViewRow FindRow(TItem item)
        {
            DataGridViewRow row;
            return _rows.TryGetValue(item, out row) ? row : null;
        }

        /// <summary>
        /// Linear scan by row reference; returns null when the row belongs to no item.
        /// </summary>
        private TItem FindItem(DataGridViewRow row)
        {
            foreach (var kvp in _rows)
            {
                if (kvp.Value == row)
                    return kvp.Key;
            }

            return default(TItem);
        }

        /// <summary>
        /// A null item means New. The dialog blocks until it closes, and any result arrives through
        /// ItemSaved, not from this method.
        /// </summary>
        protected virtual void DisplayConfigControl(TItem item)
        {
            // Setup the selected item
            if (item == null)
                Control.Create();
            else
                Control.Edit(item);

            ConfigPopup<TItem, TControl> popup = new ConfigPopup<TItem, TControl>(Control);

            popup.ShowDialog();
        }

        /// <summary>
        /// Header clicks report -1 for the row or column index.
        /// </summary>
        private void OnCellClicked(object sender, DataGridViewCellEventArgs e)
        {
            // Ignore clicks that are out of bounds.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            // What entry / row was selected?
            DataGridViewRow row = _grid.Rows[e.RowIndex];
            TItem selectedItem = FindItem(row);

            // Clicks on rows not present in _rows are ignored.
            if (selectedItem == null)
                return;

            if (e.ColumnIndex == _deleteColumnIndex)
            {
                // Confirm delete
                if (MyMessageBox.Show("Confirm Delete", string.Format("Are you sure you want to delete the entry for {0}?", Control.GetName(selectedItem)), true, "Delete", "Cancel"))
                {
                    // Runs only when the confirmation call returns true.
                    Remove(selectedItem);

                    if (ItemRemoved != null)
                        ItemRemoved(this, new EventArgs<TItem>(selectedItem));
                }
            }
            else if (e.ColumnIndex == _editColumnIndex)
            {
                DisplayConfigControl(selectedItem);
            }
        }

        private void OnAddClicked(object sender, EventArgs e)
        {
            DisplayConfigControl(null);
        }

        /// <summary>
        /// Re-reads values for the current items without changing which items are listed.
        /// </summary>
        private void OnRefreshClicked(object sender, EventArgs e)
        {
            // Just refreshing 
            UpdateAllRows();
        }
    }
}
