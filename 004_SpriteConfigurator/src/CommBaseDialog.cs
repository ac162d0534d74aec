#region Using Statements
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Nordafen.Common.Communications;
using Nordafen.Common.GUI;
using Nordafen.Common.Utility;
using Nordafen.RadioLib.Mototrbo.Xcmp;
using Nordafen.RadioLib.Mototrbo.Xnl;
using Nordafen.SpriteLib.Protocol;
#endregion

namespace SpriteConfigurator
{
    /// <summary>
    /// Handles the communication for the Sprite Configurator.
    /// </summary>
    public partial class CommBaseDialog : Form
    {
        /// <summary>
        /// Period of the polling timer that drives OnProcess; each tick checks for responses
        /// without blocking the UI thread.
        /// </summary>
        private const int SleepIntervalMillis = 50;
        /// <summary>
        /// How long each request phase, version or commissioning responses, may wait before it is
        /// finished with an error.
        /// </summary>
        private const int ResponseTimeoutMillis = 5000;

        /// <summary>
        /// Phases of the polling state machine; Uninitialized is never polled, and Finished keeps
        /// raising Process on each tick.
        /// </summary>
        private enum CommState { Uninitialized, WaitingForVersion, WaitingForResponses, Finished };

        #region Private Members

        /// <summary>
        /// Collects the version, hardware ID, pending System ID and features; derived dialogs read
        /// it once Finished reports no error.
        /// </summary>
        protected CommissionStatus _cs = new CommissionStatus();

        private DailyLogger _logger = new DailyLogger(true, "COMM", "", true);

        private XcmpStack _xcmpStack;
        private SpriteStack _spriteStack;
        private System.Net.IPEndPoint _rawAddress;

        /// <summary>
        /// Restarted at the start of each request phase, so the timeout is measured per phase and
        /// not from Start.
        /// </summary>
        private TTimer _resonseTimer = new TTimer(ResponseTimeoutMillis);

        private CommState _state = CommState.Uninitialized;
        /// <summary>
        /// NextTransId pre-increments, so the first id handed out is 2.
        /// </summary>
        private uint _transid = 1;

        #endregion

        /// <summary>
        /// Creates a CommBaseDialog and initializes the connections.
        /// </summary>
        public CommBaseDialog()
        {
            InitializeComponent();
            // Runs in the constructor, so the stacks exist before a derived constructor calls
            // Start and OnClosing only meets null stacks if this throws.
            InitializeStacks();
        }

        /// <summary>
        /// Starts the communications.
        /// </summary>
        protected void Start()
        {
            // Start up the radio communication.
            _spriteStack.Start();
            // Both stacks must be started before the version request goes out, since the request
            // is transmitted immediately.
            _xcmpStack.Start();
            
            // The first request is for the version.
            RequestVersion();

            // Starting the timer last means the first tick already sees WaitingForVersion set by
            // RequestVersion.
            _timer.Interval = SleepIntervalMillis;
            _timer.Start();
        }

        /// <summary>
        /// Creates the communication stacks and events.
        /// </summary>
        private void InitializeStacks()
        {
            // Create IP end point.
            _rawAddress = new System.Net.IPEndPoint(AppSettings.RadioIpAddress, AC.RADIO_RAW_PORT);

            // Create the UDP stack.
            _spriteStack = new SpriteStack(new Nordafen.Common.Communications.Udp.UdpConfiguration(AppSettings.PcIpAddress.ToString(),
                AC.PC_RAW_PORT, false));

            // Create the TCP stack.
            _xcmpStack = new XcmpStack(new XnlConfiguration(XnlDeviceType.USB), 
                new Nordafen.Common.Communications.Tcp.TcpConfiguration(AppSettings.RadioIpAddress.ToString(), AC.RADIO_XNL_PORT, false));
            // Unsubscribed in OnClosing so a late disconnect does not finish an already closing
            // dialog.
            _xcmpStack.Disconnected += OnXcmpDisconnected;

            // Set up the debug messages.
            _xcmpStack.XnlLayer.NewDebugMessage += XnlLayer_NewDebugMessage;
            _spriteStack.UdpLayer.NewDebugMessage += UdpLayer_NewDebugMessage;
            // Both Sprite layers share one handler.
            _spriteStack.SpriteLayer.NewDebugMessage += UdpLayer_NewDebugMessage;
        }

        /// <summary>
        /// Logs the new debug messages from the Sprite UDP layer.
        /// </summary>
        /// <param name="sender">The Sprite UDP layer.</param>
        /// <param name="e">Event data.</param>
        private void UdpLayer_NewDebugMessage(object sender, DebugMessageEventArgs e)
        {
        }

        /// <summary>
        /// Logs a new debug message from the XNL layer.
        /// </summary>
        /// <param name="sender">The XCMP stack.</param>
        /// <param name="e">Event data.</param>
        private void XnlLayer_NewDebugMessage(object sender, DebugMessageEventArgs e)
        {
        }

        /// <summary>
        /// Checks for new responses while requesting information.
        /// </summary>
        /// <param name="sender">The timer.</param>
        /// <param name="e">Event data</param>
        private void OnProcess(object sender, EventArgs e)
        {
            // Called on every timer tick; in Finished the timer keeps running, so Process is
            // raised repeatedly rather than once.
            switch (_state)
            {
                case CommState.WaitingForVersion:
                    GetVersion();
                    break;
                case CommState.WaitingForResponses:
                    GetResponses();
                    break;
                case CommState.Finished:
                    if (Process != null)
                        Process(this, EventArgs.Empty);
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Requests the version from the Sprite.
        /// </summary>
        private void RequestVersion()
        {
            NewDisplayMessage("Reading version from Sprite...");

            // The version is only read from the firmware version field of the location report in
            // the reply.
            SendSpriteMessage(new ImmediateRequest(65536, 3, false, false));

            // Starts the five second window in which GetVersion must see a reply.
            _resonseTimer.Start();
            _state = CommState.WaitingForVersion;
        }

        /// <summary>
        /// Attempts to get the version from the Sprite.
        /// </summary>
        private void GetVersion()
        {
            // Polled on every tick; a null result only means nothing has arrived yet.
            ImmediateResponse response = GetSpriteMessage<ImmediateResponse>();

            // A reply without the firmware field is ignored, so the phase ends only when the timer
            // fires.
            if (response != null && response.LocationReport.Has(ReportField.FirmwareVersion))
            {
                SpriteVersion version = SpriteVersion.Parse(response.LocationReport.FirmwareVersion);

                if (version != null)
                {
                    // See if we have access to the commission responses.
                    if (version >= SpriteVersion.GobWithFeatures)
                    {
                        // The version is stored only when it is new enough; the later phase
                        // depends on it.
                        _cs.SetVersion(version);

                        // Switches the state, so later ticks stop calling GetVersion.
                        RequestResponses();
                    }
                    else
                    {
                        // Firmware older than GobWithFeatures cannot report the commissioning
                        // responses this tool needs.
                        IndicateFinished(CommissionError.EarlyVersion);
                    }
                }
                else
                {
                    IndicateFinished(CommissionError.NoVersion);
                }
            }

            // Checked even after a reply was handled in this tick; if both happen together,
            // Finished can be raised twice.
            if (_resonseTimer.HasFired())
            {
                // A fired timer with no Sprite connection is reported as a connection problem
                // rather than a missing version.
                if (!_spriteStack.IsConnected)
                {
                    IndicateFinished(CommissionError.CouldNotConnect);
                }
                else
                {
                    IndicateFinished(CommissionError.NoVersion);
                }
            }
        }

        /// <summary>
        /// Requests commissioning information from the Sprite and radio.
        /// </summary>
        private void RequestResponses()
        {
            NewDisplayMessage("Reading information from the radio and Sprite...");

            // All requests are sent at once; the responses may arrive in any order and are matched
            // inside HandleMessage.
            foreach (SpriteMessage message in _cs.SpriteRequests)
                SendSpriteMessage(message);

            foreach (XcmpMessage message in _cs.XcmpRequests)
                _xcmpStack.Transmit(message);

            // Gives the whole batch of responses one shared timeout.
            _resonseTimer.Start();
            _state = CommState.WaitingForResponses;
        }

        /// <summary>
        /// Retrieves a response from the Sprite or radio.
        /// </summary>
        private void GetResponses()
        {
            // Check for Sprite responses.
            while (_spriteStack.PendingReceives > 0)
            {
                // Drains every queued message in one tick so a burst of replies does not wait for
                // later ticks.
                _cs.HandleMessage(_spriteStack.ReceiveCasted());
            }

            // Check for radio responses.
            while (_xcmpStack.PendingReceives > 0)
            {
                _cs.HandleMessage(_xcmpStack.ReceiveCasted());
            }

            // Check if we got all the responses.
            if (_cs.ReceiveCompleted)
            {
                // The ESN check comes before the hardware ID check, so a missing ESN is reported
                // first.
                if (_cs.RadioESN == null)
                {
                    IndicateFinished(CommissionError.NoEsn);
                }
                else if (!_cs.HardwareIdValid)
                {
                    IndicateFinished(CommissionError.NoSpriteID);
                }
                else
                {
                    // Only reached with a valid hardware ID, so the fields below always show real
                    // values.
                    _commissionnedTextBox.Text = (_cs.IsCommissioned) ? "YES" : "NO";

                    // Newer firmware identifies the radio by serial number printed as text; older
                    // firmware uses the ESN shown as hex without a prefix.
                    if (_cs.IsNewVersion)
                    {
                        _radioEsnLabels.Text = "Radio SN";
                        _esnTextBox.Text = _cs.HardwareId.ToString(9);
                    }
                    else
                    {
                        _radioEsnLabels.Text = "Radio ESN";
                        _esnTextBox.Text = _cs.HardwareId.ToHexString(includePrefix:false);
                    }

                    // An uncommissioned Sprite runs with every feature, so the feature bits are
                    // only described when commissioned.
                    _featuresTextBox.Text = (_cs.IsCommissioned) 
                        ? SpriteFeatureSet.Description((SpriteFeature)_cs.Features) : "All (demo mode)";

                    IndicateFinished(CommissionError.None);
                }
            }

            // As in GetVersion, a timeout after a completed receive in the same tick raises
            // Finished a second time.
            if (_resonseTimer.HasFired())
            {
                // Either stack being down turns the timeout into a connection error.
                if (!_xcmpStack.IsConnected || !_spriteStack.IsConnected)
                    IndicateFinished(CommissionError.CouldNotConnect);
                else
                    IndicateFinished(CommissionError.NoResponses);
            }
        }

        /// <summary>
        /// Send the given message to the Sprite.
        /// </summary>
        /// <param name="spriteMessage">The message.</param>
        protected void SendSpriteMessage(SpriteMessage spriteMessage)
        {
            // Every Sprite message is addressed to the radio's fixed port, so callers do not set
            // the destination.
            spriteMessage.RemoteAddress = _rawAddress;
            _spriteStack.Transmit(spriteMessage);
        }

        /// <summary>
        /// Returns the first queued Sprite message of type T, dropping the others before it. With
        /// a waitLimit (ms) it keeps polling until one arrives or the limit passes; without one it
        /// does not block.
        /// </summary>
        protected T GetSpriteMessage<T>(int waitLimit = 0) where T : SpriteMessage
        {
            DateTime stop = DateTime.Now.AddMilliseconds(waitLimit);
            do
            {
                while (_spriteStack.PendingReceives > 0)
                {
                    T message = _spriteStack.ReceiveCasted() as T;
                    if (message != null)
                        return message;
                }
                if (waitLimit > 0)
                    System.Threading.Thread.Sleep(SleepIntervalMillis);
            } while (DateTime.Now < stop);

            return null;
        }

        /// <summary>
        /// Fires when the dialog needs to process the communications.
        /// </summary>
        public event EventHandler Process;

        /// <summary>
        /// Fires when the dialog is finished requesting commissioning information.
        /// </summary>
        public event EventHandler<EventArgs<CommissionError>> Finished;

        /// <summary>
        /// Gets the next transmit id.
        /// </summary>
        public uint NextTransId
        {
            // Pre-increment: each read gives a new value and changes state, so read it once per
            // request.
            get { return ++_transid; }
        }

        /// <summary>
        /// Displays a new message to the user.
        /// </summary>
        /// <param name="message">The message.</param>
        protected void NewDisplayMessage(string message)
        {
            _statusLabel.Text = message;
        }

        /// <summary>
        /// Indicates to the main dialog that the process is finished.
        /// </summary>
        /// <param name="error">The error if it has occurred.</param>
        private void IndicateFinished(CommissionError error)
        {
            // Set before the event so handlers see the final state, and the polling switch stops
            // the request phases.
            _state = CommState.Finished;

            if (Finished != null)
                Finished(this, new EventArgs<CommissionError>(error));
        }

        /// <summary>
        /// Handles when the XCMP connection is lost.
        /// </summary>
        /// <param name="sender">The XCMP stack.</param>
        /// <param name="e">Empty event data.</param>
        void OnXcmpDisconnected(object sender, EventArgs e)
        {
            // This will respond to a disconnect,
            // but will only fire once so if the dialog is re-used we don't need to do
            // anything special about it.
            this.BeginInvoke((System.Threading.ThreadStart)delegate
            {
                // Marshalled onto the UI thread because the event may come from the stack's own
                // thread and the handlers update controls.
                IndicateFinished(CommissionError.Disconnected);
            });
        }

        /// <summary>
        /// Clean up the form and stacks.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Stop the stacks.
            if (_spriteStack != null) _spriteStack.Stop(false);
            if (_xcmpStack != null)
            {
                // Unsubscribed before Stop so stopping the stack cannot queue a BeginInvoke on a
                // closing form.
                _xcmpStack.Disconnected -= OnXcmpDisconnected;
                _xcmpStack.Stop(false);
            }
            
            // Call the base class.
            base.OnClosing(e);

            // Clean-up the logger.
            _logger.Dispose();
        }

        /// <summary>
        /// Gets the error description from the given commission error.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <returns>A description of the given error.</returns>
        protected string GetErrorDescription(CommissionError error)
        {
            switch (error)
            {
                case CommissionError.None:
                    return "No error.";
                case CommissionError.Disconnected:
                    return "The USB connection has been interrupted.";
                case CommissionError.EarlyVersion:
                    return "The Sprite firmware on this option board must be commissioned with an older "
                        + "version of the Sprite Configurator (version 0.1.9 or lower).";
                case CommissionError.NoResponses:
                    return "Failed to get responses from either the Sprite or the radio.";
                case CommissionError.NoVersion:
                    return "Could not read the version of the Sprite firmware.";
                case CommissionError.NoEsn:
                    return "Failed to read the ESN from the radio.";
                case CommissionError.NoSpriteID:
                    return "Could not generate a unique Sprite ID";
                case CommissionError.CouldNotConnect:
                    return "Failed to connect to radio. Make sure the radio is connected to the PC and the Radio IP Address is correct in the settings.";
                case CommissionError.NoFeatures:
                    return "Failed to read the enabled features in the Sprite.";
                default:
                    return "An unknown error has occured.";
            }
        }
    }
}
