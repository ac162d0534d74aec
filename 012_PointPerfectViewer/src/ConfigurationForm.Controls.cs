/*
 * Wraps each of the form's choice boxes in a SmartComboBox with a function that turns a value into
 * its shown text, and fills it. The change handlers hand all further work to UpdateAllControls or
 * UpdateConfigurationControls.
 */
using System;
using System.IO;
using System.Linq;
using Nordafen.Common.Controls;
using PointPerfectLib;

namespace PointPerfectViewer
{
    public partial class ConfigurationForm
    {
        /// <summary>
        /// Fills the choice lists and hooks them up: model, RTK mode and correction source update
        /// the visible groups, and the profile list loads the chosen profile.
        /// </summary>
        private void InitializeControls()
        {
            // Port numbers are shown with a "COM" prefix, so 3 shows as "COM3".
            _smartPort = new SmartComboBox<int>(_port.Control, n => "COM" + n);
            _smartPort.AddMAny(Configuration.DetectPorts());

            _smartBaudrate = new SmartComboBox<int>(_baudrate.Control, n => n.ToString());
            _smartBaudrate.AddMAny(Configuration.ValidBaudrates);

            _smartRegion = new SmartComboBox<string>(_region.Control, s => s);
            _smartRegion.AddMAny("us", "eu", "au", "kr");

            _smartPointPerfectSource = new SmartComboBox<string>(_source.Control, s => s);
            _smartPointPerfectSource.AddMAny("ip", "lband");

            _smartRtkMode = new SmartComboBox<RtkMode>(_rtkMode.Control, m => m.GetDisplayValue());
            _smartRtkMode.AddMAny(Enum.GetValues(typeof(RtkMode)).Cast<RtkMode>());

            _smartModel = new SmartComboBox<AntennaModel>(_model.Control, m => m.ToString());
            _smartModel.AddMAny(Enum.GetValues(typeof(AntennaModel)).Cast<AntennaModel>());

            _smartCorrectionSource = new SmartComboBox<PointPerfectLib.CorrectionSource>(_correctionSource.Control, s => s.ToString());
            // Only None is added here.
            _smartCorrectionSource.AddEntry(PointPerfectLib.CorrectionSource.None);

            _smartConfigurationProfiles = new SmartComboBox<string>(_configurationProfiles.ComboBox, s => s);
            // A profile is the name, without extension, of a .json file in the configuration
            // folder. A missing folder gives an empty list.
            var profiles = Directory.Exists(AC.ConfigurationFolder)
                ? Directory.GetFiles(AC.ConfigurationFolder, "*.json").Select(Path.GetFileNameWithoutExtension).ToList()
                : new System.Collections.Generic.List<string>();
            // The default profile is put first when no file exists for it, so the list always has
            // at least that entry.
            if (!profiles.Contains(AC.DefaultConfigFilename))
                profiles.Insert(0, AC.DefaultConfigFilename);
            _smartConfigurationProfiles.AddMAny(profiles);
            // Selects the profile of the loaded config file; if that leaves nothing selected, the
            // default is selected instead.
            _smartConfigurationProfiles.SetSelection(Path.GetFileNameWithoutExtension(CPU.ConfigFileName));
            if (!_smartConfigurationProfiles.HasSelection)
                _smartConfigurationProfiles.SetSelection(AC.DefaultConfigFilename);

            _model.Control.SelectedIndexChanged += (s, e) => UpdateAllControls();
            _rtkMode.Control.SelectedIndexChanged += (s, e) => UpdateAllControls();
            _correctionSource.Control.SelectedIndexChanged += (s, e) => UpdateAllControls();
            // This handler is attached only after the initial selection above, so choosing the
            // current profile at start-up does not run UpdateConfigurationControls.
            _configurationProfiles.ComboBox.SelectedIndexChanged += (s, e) => UpdateConfigurationControls();
        }
    }
}
