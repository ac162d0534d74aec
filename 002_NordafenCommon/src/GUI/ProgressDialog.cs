/*
 * Runs a caller-supplied worker on a background thread and shows its progress, status and result
 * in a small dialog. Start launches the thread with the dialog itself as the argument. The worker
 * reports back through UpdateProgress, UpdateDescription, RequestConfirmation and ProcessComplete,
 * and each of these posts its UI changes to the form thread with BeginInvoke. Stop only clears
 * KeepRunning for the worker to read. The form refuses to close while the thread is alive, and OK
 * is enabled only by ProcessComplete.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Nordafen.Common.Properties;
using Nordafen.Common.Utility;

namespace Nordafen.Common.GUI
{
    public class ProgressDialog : Form, IProcessMaster
    {
        private Thread _thread;
        private ParameterizedThreadStart _processEntry;
        private bool _lastAnswer;
        private Button _startButton;
        private Button _stopButton;
        private Button _okButton;
        private ProgressBar _progressBar;
        private Label _descriptionLabel;
        private PictureBox _statusPictureBox;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private IContainer components = null;

        /// <summary>
        /// Set true at construction and cleared only by the Stop button; nothing sets it back to
        /// true.
        /// </summary>
        public bool KeepRunning { get; private set; }

        public int PercentageComplete { get { return _progressBar.Value; } }

        public ProgressDialog()
        {
            KeepRunning = true;
            InitializeComponent();
        }

        public ProgressDialog(string title, string description, ParameterizedThreadStart processEntry)
        {
            KeepRunning = true;
            InitializeComponent();
            Text = title;
            _processEntry = processEntry;
            SetDescription(description);
        }

        public void UpdateDescription(string description)
        {
            BeginInvoke(new System.Action(() => { SetDescription(description); }));
        }

        public void UpdateProgress(int percentage, string description = null)
        {
            BeginInvoke(new System.Action(() =>
            {
                // An out-of-range percentage makes the progress bar throw. The catch then drops
                // the whole update, description included, so the exception does not escape on the
                // UI thread; for example, 150 against the default 0 to 100 range changes nothing.
                try
                {
                    _progressBar.Value = percentage;
                    if (description != null)
                        SetDescription(description);
                }
                catch
                {
                }
            }));
        }

        public void ProcessComplete(bool result, string description)
        {
            BeginInvoke(new System.Action(() =>
            {
                _progressBar.Value = 100;
                SetDescription(description);
                SetButtons(false, false, true);
                _statusPictureBox.Image = result ? Resources.Checked : Resources.Delete;
            }));
        }

        private void StartProcess()
        {
            SetButtons(false, true, false);
            _statusPictureBox.Image = Resources.Blue_Play;
            _thread = new Thread(_processEntry);
            _thread.Name = "ProcessDialogThread";
            // As a background thread it does not keep the process alive once the application's
            // foreground threads end.
            _thread.IsBackground = true;
            _thread.Start(this);
        }
        
        private void StopProcess()
        {
            SetButtons(false, false, false);
            KeepRunning = false;
        }

        private bool _askingConfirmation = false;
        
        /// <summary>
        /// Meant for the worker thread: it blocks, polling every 10 ms, until a Continue or Abort
        /// click on the UI thread clears _askingConfirmation. It then returns true for Continue and
        /// false for Abort.
        /// </summary>
        public bool RequestConfirmation(string message)
        {
            _askingConfirmation = true;
            BeginInvoke(new System.Action(() =>
            {
                SetDescription(message);
                SetButtons(true, true, false);
                _statusPictureBox.Image = Resources.Blue_Pause;
                _startButton.Text = "Continue";
                _stopButton.Text = "Abort";
            }));
            while (_askingConfirmation) Thread.Sleep(10);
            return _lastAnswer;
        }

        /// <summary>
        /// Runs on the UI thread from a button click. It restores the running-state buttons and
        /// captions, stores the answer, and only then clears the flag, so the waiting worker finds
        /// the answer already stored.
        /// </summary>
        private void AnswerConfirmation(bool answer)
        {
            SetButtons(false, true, false);
            SetDescription("");
            _statusPictureBox.Image = Resources.Blue_Play;
            _startButton.Text = "Start";
            _stopButton.Text = "Stop";
            _lastAnswer = answer;
            _askingConfirmation = false;
        }
        
        private void SetButtons(bool start, bool stop, bool ok)
        {
            _startButton.Enabled = start;
            _stopButton.Enabled = stop;
            _okButton.Enabled = ok;
        }

        private void SetDescription(string description)
        {
            _descriptionLabel.Text = description;
        }

        /// <summary>
        /// While a confirmation is pending, the Start button acts as Continue and Stop acts as
        /// Abort.
        /// </summary>
        private void OnStartButton(object sender, EventArgs e)
        {
            if (_askingConfirmation)
                AnswerConfirmation(true);
            else
                StartProcess();
        }

        private void OnStopButton(object sender, EventArgs e)
        {
            if (_askingConfirmation)
                AnswerConfirmation(false);
            else
                StopProcess();
        }
        
        /// <summary>
        /// Closing is cancelled, including from the title bar, for as long as the worker thread is
        /// running.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (_thread != null && _thread.IsAlive)
                e.Cancel = true;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressDialog));
            this._startButton = new Button();
            this._stopButton = new Button();
            this._okButton = new Button();
            this._progressBar = new ProgressBar();
            this._descriptionLabel = new Label();
            this._statusPictureBox = new PictureBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            ((ISupportInitialize)(this._statusPictureBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // _startButton
            // 
            this._startButton.Dock = DockStyle.Fill;
            this._startButton.Location = new Point(3, 3);
            this._startButton.Name = "_startButton";
            this._startButton.Size = new Size(113, 22);
            this._startButton.TabIndex = 0;
            this._startButton.Text = "Start";
            this._startButton.UseVisualStyleBackColor = true;
            this._startButton.Click += new EventHandler(this.OnStartButton);
            // 
            // _stopButton
            // 
            this._stopButton.Dock = DockStyle.Fill;
            this._stopButton.Enabled = false;
            this._stopButton.Location = new Point(122, 3);
            this._stopButton.Name = "_stopButton";
            this._stopButton.Size = new Size(113, 22);
            this._stopButton.TabIndex = 1;
            this._stopButton.Text = "Stop";
            this._stopButton.UseVisualStyleBackColor = true;
            this._stopButton.Click += new EventHandler(this.OnStopButton);
            // 
            // _okButton
            // 
            this._okButton.DialogResult = DialogResult.OK;
            this._okButton.Dock = DockStyle.Fill;
            this._okButton.Enabled = false;
            this._okButton.Location = new Point(241, 3);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new Size(115, 22);
            this._okButton.TabIndex = 3;
            this._okButton.Text = "OK";
            this._okButton.UseVisualStyleBackColor = true;
            // 
            // _progressBar
            // 
            this._progressBar.Dock = DockStyle.Fill;
            this._progressBar.Location = new Point(3, 125);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new Size(353, 14);
            this._progressBar.TabIndex = 4;
            // 
            // _descriptionLabel
            // 
            this._descriptionLabel.Dock = DockStyle.Fill;
            this._descriptionLabel.Location = new Point(3, 0);
            this._descriptionLabel.Name = "_descriptionLabel";
            this._descriptionLabel.Size = new Size(292, 122);
            this._descriptionLabel.TabIndex = 5;
            this._descriptionLabel.Text = "Description";
            this._descriptionLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // _statusPictureBox
            // 
            this._statusPictureBox.Anchor = AnchorStyles.None;
            this._statusPictureBox.Image = Resources.Blue_Pause;
            this._statusPictureBox.Location = new Point(311, 45);
            this._statusPictureBox.Name = "_statusPictureBox";
            this._statusPictureBox.Size = new Size(34, 32);
            this._statusPictureBox.TabIndex = 7;
            this._statusPictureBox.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._progressBar, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 3);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.Size = new Size(359, 170);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 61F));
            this.tableLayoutPanel2.Controls.Add(this._statusPictureBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this._descriptionLabel, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(359, 122);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.Controls.Add(this._startButton, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._okButton, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this._stopButton, 1, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(0, 142);
            this.tableLayoutPanel3.Margin = new Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new Size(359, 28);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new SizeF(7F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(359, 170);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ProgressDialog";
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            ((ISupportInitialize)(this._statusPictureBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
