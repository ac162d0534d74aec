namespace Nordafen.Common.Controls
{
    partial class TextAndButtonControl
    {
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
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._button = new System.Windows.Forms.Button();
            this._textBox = new System.Windows.Forms.TextBox();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // _tableLayoutPanel
            //
            this._tableLayoutPanel.ColumnCount = 2;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanel.Controls.Add(this._button, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._textBox, 0, 0);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 1;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(274, 29);
            this._tableLayoutPanel.TabIndex = 0;
            //
            // _button
            //
            this._button.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._button.Location = new System.Drawing.Point(245, 3);
            this._button.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this._button.Name = "_button";
            this._button.Size = new System.Drawing.Size(26, 23);
            this._button.TabIndex = 0;
            this._button.Text = "...";
            this._button.UseVisualStyleBackColor = true;
            //
            // _textBox
            //
            this._textBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._textBox.Enabled = false;
            this._textBox.Location = new System.Drawing.Point(3, 4);
            this._textBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this._textBox.Name = "_textBox";
            this._textBox.Size = new System.Drawing.Size(239, 20);
            this._textBox.TabIndex = 1;
            //
            // TextAndButtonControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TextAndButtonControl";
            this.Size = new System.Drawing.Size(274, 29);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Button _button;
        private System.Windows.Forms.TextBox _textBox;
    }
}
