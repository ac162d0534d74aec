using System.Drawing;

namespace Nordafen.Common.Controls
{
    partial class MessageDisplayControl
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageDisplayControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this._sendSeperator1 = new System.Windows.Forms.ToolStripSeparator();
            this._sendSeperator2 = new System.Windows.Forms.ToolStripSeparator();
            this._clearButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this._clearSelectedButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._pauseButton = new System.Windows.Forms.ToolStripButton();
            this._sendTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this._filterSeperator = new System.Windows.Forms.ToolStripSeparator();
            this._filterButton = new System.Windows.Forms.ToolStripButton();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._matchComboBox = new System.Windows.Forms.ToolStripComboBox();
            this._matchTextBox = new System.Windows.Forms.ToolStripTextBox();
            this._sendButton = new System.Windows.Forms.ToolStripButton();
            this._grid = new System.Windows.Forms.DataGridView();
            this._timeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._typeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._messageColumns = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            this.SuspendLayout();
            // 
            // _sendSeperator1
            // 
            this._sendSeperator1.Name = "_sendSeperator1";
            this._sendSeperator1.Size = new System.Drawing.Size(6, 25);
            this._sendSeperator1.Visible = false;
            // 
            // _sendSeperator2
            // 
            this._sendSeperator2.Name = "_sendSeperator2";
            this._sendSeperator2.Size = new System.Drawing.Size(6, 25);
            this._sendSeperator2.Visible = false;
            // 
            // _clearButton
            // 
            this._clearButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._clearButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._clearButton.Name = "_clearButton";
            this._clearButton.Size = new System.Drawing.Size(55, 22);
            this._clearButton.Text = "Clear All";
            this._clearButton.Click += new System.EventHandler(this.OnClearAllClicked);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // _clearSelectedButton
            // 
            this._clearSelectedButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._clearSelectedButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._clearSelectedButton.Name = "_clearSelectedButton";
            this._clearSelectedButton.Size = new System.Drawing.Size(85, 22);
            this._clearSelectedButton.Text = "Clear Selected";
            this._clearSelectedButton.Click += new System.EventHandler(this.OnClearSelectedClicked);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // _pauseButton
            // 
            this._pauseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._pauseButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._pauseButton.Name = "_pauseButton";
            this._pauseButton.Size = new System.Drawing.Size(42, 22);
            this._pauseButton.Text = "Pause";
            this._pauseButton.Click += new System.EventHandler(this.OnPauseClicked);
            // 
            // _sendTextBox
            // 
            this._sendTextBox.Name = "_sendTextBox";
            this._sendTextBox.Size = new System.Drawing.Size(150, 25);
            this._sendTextBox.Visible = false;
            this._sendTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnSendTextKeyPress);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // _filterSeperator
            // 
            this._filterSeperator.Name = "_filterSeperator";
            this._filterSeperator.Size = new System.Drawing.Size(6, 25);
            this._filterSeperator.Visible = false;
            // 
            // _filterButton
            // 
            this._filterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._filterButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._filterButton.Name = "_filterButton";
            this._filterButton.Size = new System.Drawing.Size(90, 22);
            this._filterButton.Text = "Change Filter...";
            this._filterButton.Visible = false;
            this._filterButton.Click += new System.EventHandler(this.OnFilterClicked);
            // 
            // _toolStrip
            // 
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._filterButton,
            this._filterSeperator,
            this._matchComboBox,
            this._matchTextBox,
            this.toolStripSeparator4,
            this._pauseButton,
            this.toolStripSeparator2,
            this._clearSelectedButton,
            this.toolStripSeparator3,
            this._clearButton,
            this._sendSeperator2,
            this._sendSeperator1,
            this._sendTextBox,
            this._sendButton});
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(907, 25);
            this._toolStrip.TabIndex = 3;
            this._toolStrip.Text = "_toolStrip";
            // 
            // _matchComboBox
            // 
            this._matchComboBox.Name = "_matchComboBox";
            this._matchComboBox.Size = new System.Drawing.Size(75, 25);
            // 
            // _matchTextBox
            // 
            this._matchTextBox.Name = "_matchTextBox";
            this._matchTextBox.Size = new System.Drawing.Size(120, 25);
            // 
            // _sendButton
            // 
            this._sendButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._sendButton.Image = ((System.Drawing.Image)(resources.GetObject("_sendButton.Image")));
            this._sendButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._sendButton.Name = "_sendButton";
            this._sendButton.Size = new System.Drawing.Size(37, 22);
            this._sendButton.Text = "Send";
            this._sendButton.Visible = false;
            this._sendButton.Click += new System.EventHandler(this.OnSendClicked);
            // 
            // _grid
            // 
            this._grid.AllowUserToAddRows = false;
            this._grid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._grid.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this._grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._timeColumn,
            this._typeColumn,
            this._messageColumns});
            this._grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grid.Location = new System.Drawing.Point(0, 25);
            this._grid.Name = "_grid";
            this._grid.ReadOnly = true;
            this._grid.RowHeadersVisible = false;
            this._grid.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._grid.Size = new System.Drawing.Size(907, 537);
            this._grid.TabIndex = 2;
            this._grid.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnGridScroll);
            // 
            // _timeColumn
            // 
            dataGridViewCellStyle2.Format = "h:mm:ss tt, MMM d";
            this._timeColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this._timeColumn.HeaderText = "Time";
            this._timeColumn.Name = "_timeColumn";
            this._timeColumn.ReadOnly = true;
            this._timeColumn.Width = 140;
            // 
            // _typeColumn
            // 
            this._typeColumn.HeaderText = "Type";
            this._typeColumn.Name = "_typeColumn";
            this._typeColumn.ReadOnly = true;
            this._typeColumn.Visible = false;
            // 
            // _messageColumns
            // 
            this._messageColumns.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._messageColumns.DefaultCellStyle = dataGridViewCellStyle3;
            this._messageColumns.HeaderText = "Messages";
            this._messageColumns.MinimumWidth = 100;
            this._messageColumns.Name = "_messageColumns";
            this._messageColumns.ReadOnly = true;
            // 
            // MessageDisplayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._grid);
            this.Controls.Add(this._toolStrip);
            this.Name = "MessageDisplayControl";
            this.Size = new System.Drawing.Size(907, 562);
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripButton _sendButton;
        private System.Windows.Forms.ToolStripSeparator _sendSeperator1;
        private System.Windows.Forms.ToolStripSeparator _sendSeperator2;
        private System.Windows.Forms.ToolStripButton _clearButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton _clearSelectedButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton _pauseButton;
        private System.Windows.Forms.ToolStripTextBox _sendTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator _filterSeperator;
        private System.Windows.Forms.ToolStripButton _filterButton;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripTextBox _matchTextBox;
        private System.Windows.Forms.DataGridView _grid;
        private System.Windows.Forms.DataGridViewTextBoxColumn _timeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _typeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _messageColumns;
        private System.Windows.Forms.ToolStripComboBox _matchComboBox;
    }
}
