using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PointPerfectLib;
using Nordafen.Common.Core;
using Nordafen.Common.Utility;

namespace PointPerfectViewer.Addons
{
    public class AddonManager : IModule
    {
        public string Name => "Addon Manager";

        public void Initialize()
        {
            CPU.Form.LocationChanged += (s, e) =>
                { OnMainFormMoved(); };

            CPU.Form.Load += (s, e) =>
                { OnMainFormMoved(); };

            CPU.Form.FormClosing += (s, e) =>
                { SaveState(); };

            CPU.Form.VisibleChanged += OnMainFormVisibleChanged;

            SetupAddons();
        }

        public void Process()
        {
        }

        public void Shutdown()
        {
        }

        public void Reset()
        {
            // State is saved before the panels are closed, since SaveState reads placement from the
            // open windows, so the panels open now reopen after the reset.
            SaveState();
            _addons.ForEach(addon => addon.Close());
            _addons.Clear();
            SetupAddons();
        }

        private readonly List<Addon> _addons = new List<Addon>();

        private List<ToolStripItem> _toolStripItems = new List<ToolStripItem>();
     
        private void SetupAddons()
        {
            // get the tool strip
            var toolStrip = CPU.Form.GetToolStrip();

            // clear any existing addon buttons
            foreach (var t in _toolStripItems)
            {
                // Buttons from an earlier setup are removed first, so a Reset doesn't add
                // duplicates to the tool strip.
                toolStrip.Items.Remove(t);
            }
            _toolStripItems.Clear();

            // show the debug addon if we are in debug mode
            if (Core.Settings.DebugFlag)
            {
                CreateAddon(AddonType.Debug);
            }

            // get the device config to see if the unit is running in "RTK Base" mode
            var device = CPU.C.GetDeviceFromConfig();

            // always show the NMEA addon
            CreateAddon(AddonType.Nmea);

            if (CPU.C.AntennaModel.IsEvlaLio())
            {
                CreateAddon(AddonType.BasicGnss);
            }
            else
            {
                // show the GNSS addon; make it a special one if we are in RTK base mode
                if (device.IsRtkBase)
                {
                    CreateAddon(AddonType.RtkGnss);
                }
                else
                {
                    CreateAddon(AddonType.Gnss);
                }

                // always show the SIGINF addon if this isn't a EvlaLio system
                CreateAddon(AddonType.SigInf);

                // if we aren't in RTK Base mode and this unit has an IMU, show the IMU addon too
                if (!device.IsRtkBase && CPU.C.AntennaModel.HasImu())
                {
                    CreateAddon(AddonType.Imu);
                }
            }
        }

        private Addon CreateAddon(AddonType type)
        {
            // With no saved states, or none for this type, the addon gets a null state.
            var state = CPU.S.AddonStates?.FirstOrDefault(x => x.Type == type);
            var addon = new Addon(type, state);
            CPU.Form.GetToolStrip().Items.Add(addon.Button);
            _toolStripItems.Add(addon.Button);
            _addons.Add(addon);

            return addon;
        }

        private void SaveState()
        {
            foreach (var addon in _addons)
            {
                addon.SavePlacement(true);
            }
            // Addons without a state are left out of the saved array.
            CPU.S.AddonStates = _addons.Select(x => x.State).Where(x => x != null).ToArray();
        }

        private void OnMainFormVisibleChanged(object sender, EventArgs e)
        {
            foreach (var window in AllWindows)
            {
                // Panels follow the main form's visibility.
                if (CPU.Form.Visible)
                {
                    window.Show();
                }
                else
                {
                    window.Hide();
                }
            }
        }

        /// <summary>
        /// int.MinValue marks that no location has been recorded yet, so the first Load or move
        /// only records a position and moves nothing.
        /// </summary>
        private Point _prevLocation = new Point(int.MinValue, int.MinValue);

        private void OnMainFormMoved()
        {
            // Minimized or maximized locations are skipped, and the recorded location stays from
            // the last normal-state move.
            if (CPU.Form.WindowState != FormWindowState.Normal)
            {
                return;
            }

            if (_prevLocation.X != int.MinValue)
            {
                // move all the windows
                foreach (var window in AllWindows.ToList())
                {
                    // Shifts each panel by the main form's displacement since the last move, so
                    // panels keep their offset from it. Example: a form moving from (100,50) to
                    // (130,40) moves a panel at (500,60) to (530,50).
                    window.Location = new Point(window.Location.X + CPU.Form.Location.X - _prevLocation.X, window.Location.Y + CPU.Form.Location.Y - _prevLocation.Y);
                }
            }

            _prevLocation = CPU.Form.Location;
        }

        private IEnumerable<AddonWindow> AllWindows => _addons.Select(x => x.Window).Where(x => x != null);
    }
}
