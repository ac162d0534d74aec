/*
 * Builds one checkbox per NMEA message at run time and copies each message's enabled flag between
 * the checkboxes and the ParamSet. AddNmeaMessage must be called for each message first, because
 * SetControlValues and GetControlValues loop only over registered messages.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using Nordafen.Common.Controls;

namespace UbloxConfigurator.Controls
{
  public partial class CfgMsgControl : CfgGroupBase
  {
    /// <summary>
    /// Maps each registered message ID to its wrapper's inner CheckBox; adding an ID twice replaces
    /// the mapping, but the first box stays on the control.
    /// </summary>
    private Dictionary<UBClassID, CheckBox> _nmeaClassIDs = new Dictionary<UBClassID, CheckBox>();

    public CfgMsgControl()
      : base( UBClassID.CFG_MSG, "NMEA Messages")
    {
      InitializeComponent();
    }

    public void AddNmeaMessage(UBClassID nmeaClassId)
    {
      var cb = new CheckBoxWrapper();
      cb.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      cb.DisplayName = nmeaClassId.NmeaName();
      cb.Dock = DockStyle.Top;
      cb.Size = new System.Drawing.Size(666, 22);
      this.Controls.Add(cb);
      // With Top docking the front-most control is docked last, so each new box lands below the
      // earlier ones and the list keeps the order of the calls.
      cb.BringToFront();
      _nmeaClassIDs[nmeaClassId] = cb.Control;
    }

    public override void SetControlValues(ParamSet ps)
    {
      foreach (var kvp in _nmeaClassIDs)
      {
        var nmeaSig = ps.GetUbxMsg(kvp.Key);
        kvp.Value.Checked = nmeaSig.Enabled;
      }
    }

    public override void GetControlValues(ParamSet ps)
    {
      foreach (var kvp in _nmeaClassIDs)
      {
        var nmeaSig = ps.GetUbxMsg(kvp.Key);
        nmeaSig.Enabled = kvp.Value.Checked;
      }
    }
  }
}
