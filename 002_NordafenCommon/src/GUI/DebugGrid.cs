/*
 * A WinForms control that shows timestamped messages in a two-column grid and can also write each
 * message to a daily log once StartLogging has been called. AddMessage may be called from any
 * thread: it logs at once, then hands the row insertion to the UI thread. Double-clicking the grid
 * toggles a paused state, which tints the cells and drops incoming rows while logging carries on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nordafen.Common.Utility;

namespace Nordafen.Common.GUI
{
	public class DebugGrid : UserControl
	{
		/// <summary>
		/// Once the row count passes this cap, the oldest rows are removed from the top, so the
		/// grid holds at most 1000 rows.
		/// </summary>
		private const int MaxMessagesDisplayed = 1000;

		private DailyLogger _logger;
		private bool _paused = false;
		/// <summary>
		/// Captured after InitializeComponent and restored when pausing ends.
		/// </summary>
		private Color _defaultColour;

		public bool Paused
		{
			get { return _paused; }
			set
			{
				// Red cells show that new messages are being dropped rather than shown.
				_grid.DefaultCellStyle.BackColor = (value) ? Color.IndianRed : _defaultColour;
				_paused = value;
			}
		}

		public void StartLogging(string name, string path, bool addTimestamps)
		{
			_logger = new DailyLogger(true, name, path, addTimestamps);
		}

		/// <summary>
		/// The signature fits an event handler, so it can be subscribed directly to a source that
		/// raises DebugMessageEventArgs.
		/// </summary>
		public void DebugMessageDelegate(object sender, DebugMessageEventArgs e) { AddMessage(e.DebugMessage); }

		public void AddMessage(string message)
		{
			// Logging runs before AddRow checks the pause flag, so paused messages still reach the
			// log.
			if (_logger != null) _logger.Log(message);

			if (this.InvokeRequired) BeginInvoke(new Action(() => { AddRow(message); }));
			else AddRow(message);
		}

		private void AddRow(string message)
		{
			// Messages that arrive while paused are discarded, not queued for later.
			if (_paused) return;

			try
			{
				var row = new DataGridViewRow();
				row.CreateCells(_grid);
				row.Cells[0].Value = DateTime.Now.ToLongTimeString();
				row.Cells[1].Value = message;

				var index = _grid.Rows.Add(row);
				_grid.FirstDisplayedScrollingRowIndex = index; // Scroll down to the newly added row

				while (_grid.Rows.Count > MaxMessagesDisplayed) _grid.Rows.RemoveAt(0); // Purge some old messages
			}
			catch { }
		}

		private void OnDoubleClick(object sender, EventArgs e) { Paused = !Paused; }

		private System.ComponentModel.IContainer components = null;

		public DebugGrid()
		{
			InitializeComponent();
			_defaultColour = _grid.DefaultCellStyle.BackColor;
		}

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
			this._grid = new System.Windows.Forms.DataGridView();
			this._timestampColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._messageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
			this.SuspendLayout();
			// 
			// _grid
			// 
			this._grid.AllowUserToAddRows = false;
			this._grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this._grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._timestampColumn,
            this._messageColumn});
			this._grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this._grid.Location = new System.Drawing.Point(0, 0);
			this._grid.Name = "_grid";
			this._grid.Size = new System.Drawing.Size(505, 480);
			this._grid.TabIndex = 0;
			this._grid.DoubleClick += new System.EventHandler(this.OnDoubleClick);
			// 
			// _timestampColumn
			// 
			this._timestampColumn.HeaderText = "Timestamp";
			this._timestampColumn.Name = "_timestampColumn";
			// 
			// _messageColumn
			// 
			this._messageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this._messageColumn.HeaderText = "Message";
			this._messageColumn.Name = "_messageColumn";
			// 
			// DebugGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._grid);
			this.Name = "DebugGrid";
			this.Size = new System.Drawing.Size(505, 480);
			((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DataGridView _grid;
		private DataGridViewTextBoxColumn _timestampColumn;
		private DataGridViewTextBoxColumn _messageColumn;
	}
}
