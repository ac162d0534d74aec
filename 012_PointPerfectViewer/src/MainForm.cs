/*
 * Main window that connects the toolbar to the device and dialog modules, with a status control
 * docked under the toolbar. Settings opens the configuration dialog, the plug buttons start and
 * stop the DeviceManager, and Log Analysis opens the analysis dialog modally. The constructor
 * restores the saved placement and registers a callback that brings this window forward when
 * another instance asks. It also starts a loop that every 500 ms enables exactly one of Connect
 * and Disconnect, matching whether the device is started.
 */
using Current;
using PointPerfectViewer.Addons;
using PointPerfectViewer.Analysis;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nordafen.Common.Core;
using Nordafen.Common.Utility;

namespace PointPerfectViewer
{
    public partial class MainForm : Form
    {
        public ToolStrip GetToolStrip()
        {
            return _toolStrip;
        }

        private FormRestorer _restorer;

        public MainForm()
        {
            InitializeComponent();
            Text = "TruPrecision v1.6";

            _restorer = new FormRestorer(this);
            _restorer.RestoreTo(CPU.S.MainFormState, CPU.S.MainFormBounds);

            SingleInstance.OnShowInstance(() =>
            {
                Display();
            });

            // The third separator is shown only when the debug flag from the command-line settings
            // is set.
            toolStripSeparator3.Visible = Core.Settings.DebugFlag;
           
            // Not awaited: the constructor returns at the loop's first delay, and the loop keeps
            // running until IsDisposed turns true.
            PollApplicationStatus();
        }

        /// <summary>
        /// Mono sizes an AutoSize form without its MinimumSize; the bounds are held to it here, as
        /// Windows does itself.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, Math.Max(width, MinimumSize.Width), Math.Max(height, MinimumSize.Height), specified);
        }

        private void Display()
        {
            Show();
            Activate();
            // A minimized window is put back to Normal so that showing and activating it actually
            // brings it into view.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
        }

        private void OnConfiguration(object sender, EventArgs e)
        {
            var configForm = new ConfigurationForm();
            var result = configForm.ShowDialog();
            // Cancel or closing the dialog leaves addons as they were; only OK resets them.
            if (result == DialogResult.OK)
            {
                CPU.M<AddonManager>().Reset();
                CPU.DisplayInfo("Configuration Saved.", false);
            }
        }

        private async Task PollApplicationStatus()
        {
            while (!IsDisposed)
            {
                var started = CPU.M<DeviceManager>().IsStarted;

                _connectButton.Enabled = !started;
                _disconnectButton.Enabled = started;

                await Task.Delay(500);
            }
        }

        private void OnStartClicked(object sender, EventArgs e)
        {
            CPU.M<DeviceManager>().Start();
        }

        private void OnStopClicked(object sender, EventArgs e)
        {
            CPU.M<DeviceManager>().Stop();
        }

        private void OnMapButtonClicked(object sender, EventArgs e)
        {
            var analysisForm = new AnalysisForm();
            analysisForm.ShowDialog();

        }
    }
}
