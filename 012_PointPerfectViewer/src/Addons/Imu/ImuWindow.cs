/*
 * Shows the receiver's IMU configuration and sensor status. The constructor fills the four text
 * fields with a placeholder and starts a configuration read. Each time the poll timer fires,
 * OnProcess reads the configuration again and polls the sensor status. Both readers start without
 * being awaited, so their results reach the controls whenever the device replies. Each reader
 * returns and leaves the controls unchanged when the reply is missing or does not parse as the
 * expected message type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using Nordafen.Common.Utility;
namespace PointPerfectViewer.Addons.Imu
{
    public partial class ImuWindow : AddonWindow
    {
        private const uint SensorFusionKeyId = 0x10080001;
        private const uint AutoAlignmentKeyId = 0x10060027;
        private const uint DynamicModelKeyId = 0x20110021;

        /// <summary>
        /// Maps dynamic model numbers to display names; a number without an entry is shown as its
        /// plain number.
        /// </summary>
        private static readonly Dictionary<UInt64, string> DynamicModelValues = new Dictionary<UInt64, string>()
        {
            { 0, "Portable" },
            { 2, "Stationary" },
            { 3, "Pedestrian" },
            { 4, "Automotive" },
            { 5, "Sea" },
            { 6, "Airborne (<1g acceleration)" },
            { 7, "Airborne (<2g acceleration)" },
            { 8, "Airborne (<4g acceleration)" },
            { 9, "Wristworn watch" },
            { 10, "Bike" },
            { 11, "Mower" },
            { 12, "E-scooter"}
        };

        public override AddonType Type => AddonType.Imu;

        /// <summary>
        /// Five-second poll timer checked by OnProcess; ForceFire is applied when it is built.
        /// </summary>
        private TTimer _pollTimer = new TTimer(TimeSpan.FromSeconds(5), true).ForceFire();

        public ImuWindow()
        {
            InitializeComponent();

            _configurationPanel.BackColor = AC.SecondaryColor;
            _statusPanel.BackColor = AC.SecondaryColor;
            _statusGrid.BackgroundColor = AC.SecondaryColor;

            // The chained assignment gives all four fields the same placeholder text.
            var text = _enabledWrapper.Control.Text = _fusionFilterModeWrapper.Control.Text = "Attempting to read...";
            _dynamicModelWrapper.Control.Text = _alignmentWrapper.Control.Text = text;
            GetConfiguration();
        }

        protected override void OnProcess()
        {
            if (_pollTimer.HasFired(true))
            {
                GetConfiguration();
                GetStatus();
            }
        }

        private async Task GetConfiguration()
        {
            // Requests all three keys in a single configuration read.
            var polled = await DeviceMessageHandler.GetConfig(new uint[] { SensorFusionKeyId, AutoAlignmentKeyId, DynamicModelKeyId });
            if (polled == null) return;
            var response = UbloxMessage.Parse(polled, false) as UbxCfgValGetResponse;
            if (response == null) return;
            ulong enabledValue = 0, alignmentValue = 0, dynModelValue = 0;
            response.TryGetValue(SensorFusionKeyId, out enabledValue);
            // Any nonzero value counts as enabled, both for this key and for the alignment key.
            _enabledWrapper.Control.Text = enabledValue > 0 ? "Enabled" : "Disabled";
            response.TryGetValue(AutoAlignmentKeyId, out alignmentValue);
            _alignmentWrapper.Control.Text = alignmentValue > 0 ? "Enabled" : "Disabled";
            response.TryGetValue(DynamicModelKeyId, out dynModelValue);
            // For example, a value of 4 shows Automotive, while 1, which has no entry, shows 1.
            _dynamicModelWrapper.Control.Text = DynamicModelValues.TryGetValue(dynModelValue, out string dynModel) ? dynModel : dynModelValue.ToString();
        }

        private async Task GetStatus()
        {
            var poll = await DeviceMessageHandler.Poll(UBClassID.ESF_STATUS);
            if (poll == null) return;
            var parsed = UbloxMessage.Parse(poll, false) as UbxEsfStatus;

            if (parsed == null)
                return;
            // Rows are rebuilt on each poll, so the grid holds only the sensors in the latest
            // reply.
            _statusGrid.Rows.Clear();
            foreach (var sensor in parsed.Sensors)
            {
                var index = _statusGrid.Rows.Add(new object[] 
                {
                    sensor.DataType.ToString().AddSpaces(),
                    sensor.Calibration.ToString().AddSpaces(),
                    sensor.Frequency,
                    sensor.GetFaultsString()
                });
                // Each cell of the new row gets the window's secondary background color to match
                // the grid.
                foreach (var x in _statusGrid.Rows[index].Cells)
                {
                    (x as DataGridViewCell).Style.BackColor = AC.SecondaryColor;
                }
            }
            _fusionFilterModeWrapper.Control.Text = parsed.Mode.ToString();
        }
    }
}
