/*
 * Asks the user for a file path through a FileSelector control in the shared question dialog.
 * Value, WildCard and Opening pass straight through to the control. When CheckFileExists is set,
 * the dialog will not close with OK until the path names an existing file.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using Nordafen.Common.Controls;

namespace Nordafen.Common.GUI
{
    public class FileQuestionBox : QuestionBoxBase<FileSelector, string>
    {
        private IContainer components = null;

        public override string Value 
        { 
            get { return Control.Text; }
            set { Control.Text = value; }
        }

        public string WildCard
        {
            get { return Control.Wildcard; }
            set { Control.Wildcard = value; }
        }

        public bool Opening
        {
            get { return Control.Opening; }
            set { Control.Opening = value; }
        }

        public bool CheckFileExists { get; set; }

        public FileQuestionBox(string title, string description, ValidationDelegate<FileSelector> validationCallback) :
            base(title, description, validationCallback)
        {
            InitializeComponent();
            // InitializeComponent has just replaced the title set by the base constructor with a
            // fixed caption, so the title is applied again.
            Text = title;
            CheckFileExists = false;
        }

        protected override void GenericValidation()
        {
            // File.Exists returns false for an empty path, so an empty entry is rejected whenever
            // the check is on.
            if (CheckFileExists && !File.Exists(Control.Text))
                throw new Exception("The file specified cannot be found.");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "FileQuestionBox";
        }
    }
}
