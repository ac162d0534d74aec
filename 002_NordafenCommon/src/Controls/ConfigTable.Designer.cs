namespace Nordafen.Common.Controls
{
    partial class ConfigTable<TItem, TControl>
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

        #region Designer Code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this._grid = new System.Windows.Forms.DataGridView();
            this._editColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this._deleteColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this._nameLabel = new System.Windows.Forms.Label();
            this._flowLayoutPanel = new System.Windows.Forms.Panel();
            this._refreshButton = new System.Windows.Forms.Button();
            this._addButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            this._flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _grid
            // 
            this._grid.AllowUserToAddRows = false;
            this._grid.AllowUserToDeleteRows = false;
            this._grid.AllowUserToResizeRows = false;
            this._grid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._grid.BackgroundColor = System.Drawing.Color.White;
            this._grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._editColumn,
            this._deleteColumn});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._grid.DefaultCellStyle = dataGridViewCellStyle1;
            this._grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._grid.Location = new System.Drawing.Point(0, 46);
            this._grid.Name = "_grid";
            this._grid.RowHeadersVisible = false;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._grid.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this._grid.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._grid.Size = new System.Drawing.Size(614, 408);
            this._grid.TabIndex = 1;
            this._grid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellClicked);
            // 
            // _editColumn
            // 
            this._editColumn.HeaderText = "";
            this._editColumn.MinimumWidth = 30;
            this._editColumn.Name = "_editColumn";
            this._editColumn.Text = "Edit";
            this._editColumn.Width = 50;
            // 
            // _deleteColumn
            // 
            this._deleteColumn.HeaderText = "";
            this._deleteColumn.MinimumWidth = 30;
            this._deleteColumn.Name = "_deleteColumn";
            this._deleteColumn.Text = "Delete";
            this._deleteColumn.Width = 50;
            // 
            // _nameLabel
            // 
            this._nameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this._nameLabel.AutoSize = true;
            this._nameLabel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._nameLabel.Location = new System.Drawing.Point(3, 14);
            this._nameLabel.Name = "_nameLabel";
            this._nameLabel.Size = new System.Drawing.Size(69, 18);
            this._nameLabel.TabIndex = 2;
            this._nameLabel.Text = "(Name)";
            this._nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _flowLayoutPanel
            // 
            this._flowLayoutPanel.AutoSize = true;
            this._flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._flowLayoutPanel.Controls.Add(this._refreshButton);
            this._flowLayoutPanel.Controls.Add(this._addButton);
            this._flowLayoutPanel.Controls.Add(this._nameLabel);
            this._flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._flowLayoutPanel.Name = "_flowLayoutPanel";
            this._flowLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this._flowLayoutPanel.Size = new System.Drawing.Size(614, 46);
            this._flowLayoutPanel.TabIndex = 3;
            // 
            // _refreshButton
            // 
            this._refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this._refreshButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._refreshButton.Image = global::Nordafen.Common.Properties.Resources.config_refresh;
            this._refreshButton.Location = new System.Drawing.Point(458, 9);
            this._refreshButton.Name = "_refreshButton";
            this._refreshButton.Size = new System.Drawing.Size(83, 29);
            this._refreshButton.TabIndex = 3;
            this._refreshButton.Text = "Refresh";
            this._refreshButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._refreshButton.UseVisualStyleBackColor = true;
            this._refreshButton.Click += new System.EventHandler(this.OnRefreshClicked);
            // 
            // _addButton
            // 
            this._addButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this._addButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._addButton.Image = global::Nordafen.Common.Properties.Resources.config_add;
            this._addButton.Location = new System.Drawing.Point(544, 9);
            this._addButton.Name = "_addButton";
            this._addButton.Size = new System.Drawing.Size(61, 29);
            this._addButton.TabIndex = 0;
            this._addButton.Text = "New";
            this._addButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._addButton.UseVisualStyleBackColor = true;
            this._addButton.Click += new System.EventHandler(this.OnAddClicked);
            // 
            // ConfigTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._grid);
            this.Controls.Add(this._flowLayoutPanel);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ConfigTable";
            this.Size = new System.Drawing.Size(614, 454);
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            this._flowLayoutPanel.ResumeLayout(false);
            this._flowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.DataGridView _grid;
        private System.Windows.Forms.Button _addButton;
        private System.Windows.Forms.Label _nameLabel;
        private System.Windows.Forms.Panel _flowLayoutPanel;
        private System.Windows.Forms.DataGridViewButtonColumn _editColumn;
        private System.Windows.Forms.DataGridViewButtonColumn _deleteColumn;
        private System.Windows.Forms.Button _refreshButton;
    }
}
