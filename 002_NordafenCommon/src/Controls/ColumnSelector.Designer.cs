namespace Nordafen.Common.Controls
{
    partial class ColumnSelector
    {
        private System.Windows.Forms.ListBox _unselectedListBox;
        private System.Windows.Forms.ListBox _selectedListBox;
        private System.Windows.Forms.Button _unselectButton;
        private System.Windows.Forms.Button _selectButton;
        private System.Windows.Forms.Label _unselectedLabel;
        private System.Windows.Forms.Label _selectedLabel;
        private System.Windows.Forms.Label _titleLabel;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel _bottomTableLayoutPanel;
            System.Windows.Forms.TableLayoutPanel _buttonTableLayoutPanel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnSelector));
            this._unselectedListBox = new System.Windows.Forms.ListBox();
            this._selectedListBox = new System.Windows.Forms.ListBox();
            this._unselectButton = new System.Windows.Forms.Button();
            this._selectButton = new System.Windows.Forms.Button();
            this._unselectedLabel = new System.Windows.Forms.Label();
            this._selectedLabel = new System.Windows.Forms.Label();
            this._titleLabel = new System.Windows.Forms.Label();
            _bottomTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            _buttonTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel _topTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            _bottomTableLayoutPanel.SuspendLayout();
            _buttonTableLayoutPanel.SuspendLayout();
            _topTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _bottomTableLayoutPanel
            // 
            _bottomTableLayoutPanel.ColumnCount = 3;
            _bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _bottomTableLayoutPanel.Controls.Add(this._unselectedListBox, 0, 0);
            _bottomTableLayoutPanel.Controls.Add(this._selectedListBox, 2, 0);
            _bottomTableLayoutPanel.Controls.Add(_buttonTableLayoutPanel, 1, 0);
            _bottomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _bottomTableLayoutPanel.Location = new System.Drawing.Point(0, 21);
            _bottomTableLayoutPanel.Name = "_bottomTableLayoutPanel";
            _bottomTableLayoutPanel.RowCount = 1;
            _bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 324F));
            _bottomTableLayoutPanel.Size = new System.Drawing.Size(438, 324);
            _bottomTableLayoutPanel.TabIndex = 0;
            // 
            // _unselectedListBox
            // 
            this._unselectedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._unselectedListBox.FormattingEnabled = true;
            this._unselectedListBox.Location = new System.Drawing.Point(3, 3);
            this._unselectedListBox.Name = "_unselectedListBox";
            this._unselectedListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._unselectedListBox.Size = new System.Drawing.Size(193, 316);
            this._unselectedListBox.TabIndex = 0;
            // 
            // _selectedListBox
            // 
            this._selectedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._selectedListBox.FormattingEnabled = true;
            this._selectedListBox.Location = new System.Drawing.Point(242, 3);
            this._selectedListBox.Name = "_selectedListBox";
            this._selectedListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._selectedListBox.Size = new System.Drawing.Size(193, 316);
            this._selectedListBox.TabIndex = 1;
            // 
            // _buttonTableLayoutPanel
            // 
            _buttonTableLayoutPanel.AutoSize = true;
            _buttonTableLayoutPanel.ColumnCount = 1;
            _buttonTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _buttonTableLayoutPanel.Controls.Add(this._unselectButton, 0, 2);
            _buttonTableLayoutPanel.Controls.Add(this._selectButton, 0, 1);
            _buttonTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _buttonTableLayoutPanel.Location = new System.Drawing.Point(202, 3);
            _buttonTableLayoutPanel.Name = "_buttonTableLayoutPanel";
            _buttonTableLayoutPanel.RowCount = 4;
            _buttonTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _buttonTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _buttonTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _buttonTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _buttonTableLayoutPanel.Size = new System.Drawing.Size(34, 318);
            _buttonTableLayoutPanel.TabIndex = 2;
            // 
            // _unselectButton
            // 
            this._unselectButton.AutoSize = true;
            this._unselectButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._unselectButton.Image = ((System.Drawing.Image)(resources.GetObject("_unselectButton.Image")));
            this._unselectButton.Location = new System.Drawing.Point(3, 162);
            this._unselectButton.Name = "_unselectButton";
            this._unselectButton.Size = new System.Drawing.Size(28, 28);
            this._unselectButton.TabIndex = 1;
            this._unselectButton.UseVisualStyleBackColor = true;
            this._unselectButton.Click += new System.EventHandler(this.OnUnselectClicked);
            // 
            // _selectButton
            // 
            this._selectButton.AutoSize = true;
            this._selectButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._selectButton.Image = ((System.Drawing.Image)(resources.GetObject("_selectButton.Image")));
            this._selectButton.Location = new System.Drawing.Point(3, 128);
            this._selectButton.Name = "_selectButton";
            this._selectButton.Size = new System.Drawing.Size(28, 28);
            this._selectButton.TabIndex = 0;
            this._selectButton.UseVisualStyleBackColor = true;
            this._selectButton.Click += new System.EventHandler(this.OnSelectClicked);
            // 
            // _topTableLayoutPanel
            // 
            _topTableLayoutPanel.ColumnCount = 3;
            _topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            _topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            _topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            _topTableLayoutPanel.Controls.Add(this._unselectedLabel, 0, 0);
            _topTableLayoutPanel.Controls.Add(this._selectedLabel, 2, 0);
            _topTableLayoutPanel.Controls.Add(this._titleLabel, 1, 0);
            _topTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            _topTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            _topTableLayoutPanel.Name = "_topTableLayoutPanel";
            _topTableLayoutPanel.RowCount = 1;
            _topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _topTableLayoutPanel.Size = new System.Drawing.Size(438, 21);
            _topTableLayoutPanel.TabIndex = 1;
            // 
            // _unselectedLabel
            // 
            this._unselectedLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._unselectedLabel.AutoSize = true;
            this._unselectedLabel.Location = new System.Drawing.Point(38, 8);
            this._unselectedLabel.Name = "_unselectedLabel";
            this._unselectedLabel.Size = new System.Drawing.Size(69, 13);
            this._unselectedLabel.TabIndex = 0;
            this._unselectedLabel.Text = "Unselected";
            // 
            // _selectedLabel
            // 
            this._selectedLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._selectedLabel.AutoSize = true;
            this._selectedLabel.Location = new System.Drawing.Point(337, 8);
            this._selectedLabel.Name = "_selectedLabel";
            this._selectedLabel.Size = new System.Drawing.Size(56, 13);
            this._selectedLabel.TabIndex = 1;
            this._selectedLabel.Text = "Selected";
            // 
            // _titleLabel
            // 
            this._titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._titleLabel.AutoSize = true;
            this._titleLabel.Location = new System.Drawing.Point(203, 0);
            this._titleLabel.Name = "_titleLabel";
            this._titleLabel.Size = new System.Drawing.Size(31, 21);
            this._titleLabel.TabIndex = 2;
            this._titleLabel.Text = "Title";
            // 
            // ColumnSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(_bottomTableLayoutPanel);
            this.Controls.Add(_topTableLayoutPanel);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ColumnSelector";
            this.Size = new System.Drawing.Size(438, 345);
            _bottomTableLayoutPanel.ResumeLayout(false);
            _bottomTableLayoutPanel.PerformLayout();
            _buttonTableLayoutPanel.ResumeLayout(false);
            _buttonTableLayoutPanel.PerformLayout();
            _topTableLayoutPanel.ResumeLayout(false);
            _topTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
