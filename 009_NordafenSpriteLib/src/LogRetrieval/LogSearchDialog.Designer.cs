namespace Nordafen.SpriteLib.LogRetrieval {
    partial class LogSearchDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this._okButton = new System.Windows.Forms.Button();
            this._logSearchForm = new Nordafen.SpriteLib.LogRetrieval.LogSearchForm();
            this.SuspendLayout();
            // 
            // _okButton
            // 
            this._okButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._okButton.Location = new System.Drawing.Point(5, 422);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(530, 23);
            this._okButton.TabIndex = 1;
            this._okButton.Text = "OK";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new System.EventHandler(this.OnOkClicked);
            // 
            // _logSearchForm
            // 
            this._logSearchForm.AutoScroll = true;
            this._logSearchForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this._logSearchForm.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._logSearchForm.Location = new System.Drawing.Point(5, 5);
            this._logSearchForm.Name = "_logSearchForm";
            this._logSearchForm.Size = new System.Drawing.Size(530, 417);
            this._logSearchForm.TabIndex = 0;
            // 
            // LogSearchDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(540, 450);
            this.Controls.Add(this._logSearchForm);
            this.Controls.Add(this._okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "LogSearchDialog";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Log Search";
            this.ResumeLayout(false);

        }

        #endregion

        private LogSearchForm _logSearchForm;
        private System.Windows.Forms.Button _okButton;
    }
}
