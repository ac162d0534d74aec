/*
 * Maps the receiver's GNSS constellation list to five form controls and back again.
 * SetControlValues reads the UbxCfgGnss values from a ParamSet and sets the controls: GPS and QZSS
 * share one checkbox, and GLONASS and Beidou share one three-way combo box. GetControlValues
 * writes the control state back into the same constellation entries. A constellation missing from
 * the list reads as disabled and is left untouched on write.
 */
using System.Collections.Generic;
using System.Linq;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using Nordafen.Common.Controls;

namespace UbloxConfigurator.Controls
{
  public partial class CfgGnssControl : CfgGroupBase
  {
    private SmartComboBox<GnssID> _smartGlonassBeidou;

    /// <summary>
    /// The keys are both the combo box items and the lookup for their display text; GnssID.None
    /// stands for having neither GLONASS nor Beidou.
    /// </summary>
    private Dictionary<GnssID, string> _glonassBeidouOptions = new Dictionary<GnssID, string>
    {
      { GnssID.None, "Neither" },
      { GnssID.GLONASS, "GLONASS" },
      { GnssID.Beidou, "Beidou" }
    };

    public CfgGnssControl()
      : base(UBClassID.CFG_GNSS, "GNSS")
    {
      InitializeComponent();

      // Wraps the combo box that InitializeComponent creates, so it must come after that call; the
      // lambda gives each item its text from the dictionary.
      _smartGlonassBeidou = new SmartComboBox<GnssID>(_wGlonassBeidou.Control, (x) => _glonassBeidouOptions[x]);
      _smartGlonassBeidou.AddMAny(_glonassBeidouOptions.Keys);
    }

    public override void SetControlValues(ParamSet ps)
    {
      var cfgGnss = ps.GetValues<UbxCfgGnss>();

      _wGalileo.Control.Checked = GetEnabled(cfgGnss.Constellations, GnssID.Galileo);
      _wImes.Control.Checked = GetEnabled(cfgGnss.Constellations, GnssID.IMES);
      // Shows checked if either one is enabled, e.g. GPS off with QZSS on still shows checked;
      // GetControlValues then gives both the box's state.
      _wGpsQzss.Control.Checked = GetEnabled(cfgGnss.Constellations, GnssID.GPS) || GetEnabled(cfgGnss.Constellations, GnssID.QZSS);
      _wSbas.Control.Checked = GetEnabled(cfgGnss.Constellations, GnssID.SBAS);
      // GLONASS is tested first, so if both are enabled the combo shows GLONASS, and a later
      // GetControlValues disables Beidou.
      if (GetEnabled(cfgGnss.Constellations, GnssID.GLONASS))
      {
        _smartGlonassBeidou.SetSelection(GnssID.GLONASS);
      }
      else if (GetEnabled(cfgGnss.Constellations, GnssID.Beidou))
      {
        _smartGlonassBeidou.SetSelection(GnssID.Beidou);
      }
      else
      {
        _smartGlonassBeidou.SetSelection(GnssID.None);
      }
    }

    public override void GetControlValues(ParamSet ps)
    {
      var cfgGnss = ps.GetValues<UbxCfgGnss>();

      SetEnabled(cfgGnss.Constellations, GnssID.Galileo, _wGalileo.Control.Checked);
      SetEnabled(cfgGnss.Constellations, GnssID.IMES, _wImes.Control.Checked);
      SetEnabled(cfgGnss.Constellations, GnssID.SBAS, _wSbas.Control.Checked);
      SetEnabled(cfgGnss.Constellations, GnssID.GPS, _wGpsQzss.Control.Checked);
      SetEnabled(cfgGnss.Constellations, GnssID.QZSS, _wGpsQzss.Control.Checked);

      // At most one of the two ends up enabled; selecting None disables both.
      SetEnabled(cfgGnss.Constellations, GnssID.GLONASS, _smartGlonassBeidou.GetSelection() == GnssID.GLONASS);
      SetEnabled(cfgGnss.Constellations, GnssID.Beidou, _smartGlonassBeidou.GetSelection() == GnssID.Beidou);
    }

    /// <summary>
    /// Uses the first entry with a matching ID; an absent entry counts as disabled.
    /// </summary>
    private static bool GetEnabled(IEnumerable<UbxCfgGnss.Constellation> constellations, GnssID gnssID)
    {
      var constel = constellations.FirstOrDefault((x) => x.GnssID == gnssID);
      return constel != null ? constel.Enable : false;
    }

    /// <summary>
    /// Changes the matching entry object in place; no entry is created for a missing ID, so this
    /// cannot add a constellation.
    /// </summary>
    private static void SetEnabled(IEnumerable<UbxCfgGnss.Constellation> constellations, GnssID gnssID, bool enable)
    {
      var constel = constellations.FirstOrDefault((x) => x.GnssID == gnssID);
      if (constel != null)
      {
        constel.Enable = enable;
      }
    }
  }
}
