/*
 * Asks the user for a line of text in the shared question dialog and checks its length against
 * MinLength and MaxLength before OK is accepted.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Nordafen.Common.GUI
{
    public class TextQuestionBox : QuestionBoxBase<TextBox, string>
    {
        public override string Value 
        { 
            get { return Control.Text; }
            set { Control.Text = value; }
        }

        public int MinLength
        {
            get { return _minLength; }
            set { _minLength = value; }
        }

        public int MaxLength
        {
            get { return _maxLength; }
            // Also sets the TextBox limit so typing stops at the maximum; until this setter runs,
            // the TextBox keeps its own default limit.
            set { _maxLength = value; Control.MaxLength = _maxLength; }
        }

        /// <summary>
        /// The defaults require at least one character and set no practical upper bound.
        /// </summary>
        private int _minLength = 1;
        private int _maxLength = int.MaxValue;
        private IContainer components = null;

        public TextQuestionBox(string title, string description, ValidationDelegate<TextBox> validationCallback) :
            base(title, description, validationCallback)
        {
            InitializeComponent();
        }

        protected override void GenericValidation()
        {
            int length = Control.Text.Length;
            // Empty input gets its own message before the general minimum check. With MinLength 3,
            // "ab" fails with the at-least-3 message, and MinLength 0 lets an empty value through.
            if (length == 0 && _minLength > 0)
                throw new Exception("A value must be entered.");
            if (length < _minLength)
                throw new Exception(string.Format("The value must be at least {0} characters.", _minLength));
            if (length > _maxLength)
                throw new Exception(string.Format("The value cannot be longer than {0} characters.", _maxLength));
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
        }
    }
}
