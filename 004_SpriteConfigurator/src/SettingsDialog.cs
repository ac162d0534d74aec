/*
 * Lets the user edit the read platform, COM port and radio address held in AppSettings. The
 * constructor copies the current settings into the controls and fills the platform list. When the
 * form is shown, and whenever the user commits a new platform, SetPlatform shows or hides the COM
 * port and address fields. OK validates every field, writes the values back to AppSettings and
 * closes with DialogResult.OK; on any invalid field it reports the problem and leaves the dialog
 * open.
 */
namespace SpriteConfigurator
{
  using System;
  using System.Windows.Forms;

  using Nordafen.Common.GUI;
  using Nordafen.SpriteLib.Protocol;

  public partial class SettingsDialog : Form
  {
    public SettingsDialog()
    {
      InitializeComponent();

      InitializeSettings();

      _ipAddressWrapper.Visible = true;
      _platformWrapper.Visible = true;

      _platformWrapper.HelpDescription = "When performing a \"Read\" operation, the Sprite Configurator will attempt to read the configuration of this type of Sprite.";
      _comPortWrapper.HelpDescription = "The COM port that the Sprite is connected to.";
      _ipAddressWrapper.HelpDescription = "The local IP address of the Mototorbo radio. Used for the TW250 and TW251. By default this is 192.168.10.1.";

      _platformWrapper.Control.DropDownStyle = ComboBoxStyle.DropDownList;

      this.Shown += new EventHandler(SettingsDialog_Shown);
    }

    void SettingsDialog_Shown(object sender, EventArgs e)
    {
      SetPlatform(AppSettings.ReadPlatform);
    }

    private void InitializeSettings()
    {
      _comPortWrapper.Control.Text = AppSettings.ComPort.ToString();
      _ipAddressWrapper.Control.Text = AppSettings.RadioIpAddress.ToString();
      _platformWrapper.Control.DisplayMember = "Description";
      _platformWrapper.Control.Items.Add(new PlatformCB(SpritePlatform.NonIp, "Mototrbo (TW200)"));
      _platformWrapper.Control.Items.Add(new PlatformCB(SpritePlatform.Gob, "Mototrbo (TW25X)"));
      _platformWrapper.Control.Items.Add(new PlatformCB(SpritePlatform.TaitMpt, "Tait (TW201)"));
      _platformWrapper.Control.Items.Add(new PlatformCB(SpritePlatform.TaitMptAntenna, "Tait (TW5300)"));
      _platformWrapper.Control.Items.Add(new PlatformCB(SpritePlatform.Nexedge, "Nexedge (TW202)"));
      _platformWrapper.Control.Items.Add(new PlatformCB(SpritePlatform.NexedgeAntenna, "Nexedge (TW5300)"));
      // Picks the item whose platform matches the saved one; if none matches, nothing is selected
      // and OK later reports an invalid Sprite Type.
      foreach ( object o in _platformWrapper.Control.Items )
      {
        if ( ( (PlatformCB)( o ) ).Platform == AppSettings.ReadPlatform ) _platformWrapper.Control.SelectedItem = o;
      }
      // SelectionChangeCommitted is raised only by user action, so setting SelectedItem above does
      // not trigger this handler.
      _platformWrapper.Control.SelectionChangeCommitted += OnPlatformChanged;
    }

    public void OnPlatformChanged( object sender, EventArgs e )
    {
      PlatformCB p = _platformWrapper.Control.SelectedItem as PlatformCB;
      if ( null == p ) return;
      SetPlatform(p.Platform);
    }

    /// <summary>
    /// The Gob platform hides the COM port, NonIp shows both fields, and the Tait and Nexedge
    /// variants hide the IP address. Any other value leaves visibility unchanged.
    /// </summary>
    private void SetPlatform(SpritePlatform platform)
    {
      switch ( platform )
      {
          case  SpritePlatform.Gob:
          _comPortWrapper.Visible = false;
          _ipAddressWrapper.Visible = true;
          break;

          case  SpritePlatform.NonIp:
          _comPortWrapper.Visible = true;
          _ipAddressWrapper.Visible = true;
          break;

          case SpritePlatform.Nexedge:
          case SpritePlatform.TaitMpt:
          case SpritePlatform.TaitMptAntenna:
          case SpritePlatform.NexedgeAntenna:
          _comPortWrapper.Visible = true;
          _ipAddressWrapper.Visible = false;
          break;
      }
    }

    private void NotifyInvalid( string description )
    {
      MyMessageBox.Show("Could not Save", string.Format("Failed to save parameters, {0}", description));
    }

    /// <summary>
    /// Both text fields are parsed whatever their visibility, so a hidden field must still hold a
    /// valid value. A negative COM port is rejected, but zero is accepted.
    /// </summary>
    private void OnOkClicked( object sender, EventArgs e )
    {
      int comPort;
      if ( !Int32.TryParse(_comPortWrapper.Control.Text, out comPort) || ( comPort < 0 ) )
      {
        NotifyInvalid("Invalid COM port.");
        _comPortWrapper.Control.Focus();
        _comPortWrapper.Control.SelectAll();
        return;
      }

      System.Net.IPAddress radioIpAddress;
      if ( !System.Net.IPAddress.TryParse(_ipAddressWrapper.Control.Text, out radioIpAddress) )
      {
        NotifyInvalid("Invalid radio IP address.");
        _ipAddressWrapper.Control.Focus();
        _ipAddressWrapper.Control.SelectAll();
        return;
      }

      SpritePlatform platform;
      PlatformCB cb = _platformWrapper.Control.SelectedItem as PlatformCB;
      if ( cb == null )
      {
        NotifyInvalid("Invalid Sprite Type");
        return;
      }
      platform = cb.Platform;

      // This also recomputes AppSettings.PcIpAddress from the new radio address. Nothing is
      // written here until all three checks have passed, so a rejected entry leaves every setting
      // unchanged.
      AppSettings.SetRadioIpAddress(radioIpAddress);
      AppSettings.ReadPlatform = platform;
      AppSettings.ComPort = comPort;
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Pairs a platform with the text the combo box shows through its DisplayMember of
    /// "Description".
    /// </summary>
    private class PlatformCB
    {
      private SpritePlatform _platform;
      public SpritePlatform Platform
      {
        get { return _platform; }
        set { _platform = value; }
      }

      private string _description;
      public string Description
      {
        get { return _description; }
      }

      public PlatformCB(SpritePlatform platform, string description)
      {
        _platform = platform;
        _description = description;
      }
    }
  }
}
