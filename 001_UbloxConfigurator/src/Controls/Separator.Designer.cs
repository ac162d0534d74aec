namespace UbloxConfigurator.Controls
{
    partial class Separator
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._line = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // _line
            // 
            this._line.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._line.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this._line.Location = new System.Drawing.Point(0, 8);
            this._line.Name = "_line";
            this._line.Size = new System.Drawing.Size(572, 2);
            this._line.TabIndex = 0;
            // 
            // Separator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._line);
            this.Name = "Separator";
            this.Size = new System.Drawing.Size(572, 17);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel _line;
    }
}
