/*
 * Asks the user to pick one TValue from a drop-down list inside the shared question dialog. The
 * base constructor builds the ComboBox, and this constructor wraps it in a SmartComboBox with the
 * name delegate. AddOption and the Value property both go through that wrapper.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Nordafen.Common.Controls;

namespace Nordafen.Common.GUI
{
    public class ComboQuestionBox<TValue> : QuestionBoxBase<ComboBox, TValue>
    {
        private SmartComboBox<TValue> _smart;
        private IContainer components = null;

        public override TValue Value 
        { 
            get { return _smart.GetSelection(); }
            set { _smart.SetSelection(value); }
        }

        public ComboQuestionBox(string title, string description, ValidationDelegate<ComboBox> validationCallback, Func<TValue, string> nameDelegate) :
            base(title, description, validationCallback)
        {
            InitializeComponent();
            // Control already exists here because the base constructor created it, so the wrapper
            // can bind to it.
            _smart = new SmartComboBox<TValue>(Control, nameDelegate);
        }

        public void AddOption(TValue option)
        {
            _smart.AddEntry(option);
        }

        protected override void GenericValidation()
        {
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
