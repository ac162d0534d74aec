/*
 * A one-line path field whose "..." button opens a folder, file-open or file-save dialog and, on
 * OK, writes the chosen path into the text box. SelectFolder is checked first and wins over
 * Opening. Text reads and writes the inner text box directly, so the dialogs and callers share
 * that one string.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    /// <summary>
    /// A path box with a "..." button. The button opens a file-open dialog (Opening), a file-save
    /// dialog or, with SelectFolder, a folder dialog, and writes the chosen path into the box.
    /// </summary>
    public class FileSelector : UserControl
    {
        private readonly TextBox _textBox = new TextBox();
        private readonly Button _button = new Button();

        [DefaultValue(null)]
        public string DefaultFilename { get; set; }

        public bool Opening { get; set; }

        /// <summary>
        /// Whether the save dialog asks before overwriting an existing file.
        /// </summary>
        public bool OverridePrompt { get; set; }

        public bool SelectFolder { get; set; }

        public string Wildcard { get; set; }

        public TextBox TextBox { get { return _textBox; } }

        /// <summary>
        /// These attributes show Text in the designer and serialize it, so a path set at design
        /// time lands in the inner text box.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value; }
        }

        public FileSelector()
        {
            _button.Text = "...";
            _button.Width = 26;
            _button.Dock = DockStyle.Right;
            _button.Click += OnButtonClick;
            // The text box is added before the button so the button docks at the right edge first
            // and the text box fills whatever width is left.
            _textBox.Dock = DockStyle.Fill;
            Controls.Add(_textBox);
            Controls.Add(_button);
            // One text-box line tall, so the control fits a form row.
            Height = _textBox.PreferredHeight;
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            if (SelectFolder)
            {
                // The folder dialog opens at the path already typed; Cancel leaves the text
                // unchanged.
                using (var dialog = new FolderBrowserDialog { SelectedPath = Text })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        Text = dialog.SelectedPath;
                }
                return;
            }

            // Opening picks the open dialog; only the save dialog uses OverridePrompt.
            using (FileDialog dialog = Opening ? (FileDialog)new OpenFileDialog() : new SaveFileDialog { OverwritePrompt = OverridePrompt })
            {
                dialog.Filter = Wildcard;
                // An empty box falls back to DefaultFilename as the suggested name.
                dialog.FileName = string.IsNullOrEmpty(Text) ? DefaultFilename : Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Text = dialog.FileName;
            }
        }
    }
}
