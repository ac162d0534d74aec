namespace SpriteConfigurator
{
  using Nordafen.SpriteLib.Protocol;

  /// <summary>
  /// Application-wide constants shared by the settings code and the dialog.
  /// </summary>
  public static class AC
  {
    #region Public Constants

    /// <summary>
    /// Used for the TW400 and TW4000.
    /// </summary>
    public const int PC_RAW_PORT = 4066;

    /// <summary>
    /// Used for the TW400 and TW4000.
    /// </summary>
    public const int RADIO_RAW_PORT = 4004;
    /// <summary>
    /// Used from TW200 and TW201.
    /// </summary>
    public const int RADIO_XNL_PORT = 8002;

    /// <summary>
    /// The subfolder into which all key requests will be save.
    /// </summary>
    public const string REQUEST_FOLDER = "Key Requests";
    /// <summary>
    /// The folder within the My Documents folder to which all data will be saved.
    /// </summary>
    public const string APP_FOLDER_NAME = "Sprite Configurator";
    /// <summary>
    /// The version number for this application.
    /// </summary>
    public const string APP_VERSION = "0.2.54";
    /// <summary>
    /// The full name of the application.
    /// </summary>
    public const string APP_NAME = "Nordafen Sprite Configurator";
    /// <summary>
    /// The placeholder copyright year.
    /// </summary>
    public const int APP_YEAR = 2010;
    /// <summary>
    /// The standard file open/save file filter.
    /// </summary>
    public const string FILE_FILTER = "Sprite configurations (*.spr)|*.spr|All files (*.*)|*.*";
    /// <summary>
    /// The folder containing all Nordafen tools.
    /// </summary>
    public const string ROOT_FOLDER = "Nordafen Sprite";

    #endregion

    #region Platform Stuff

    /// <summary>
    /// Platforms the settings file may hold. The first entry is the fallback in
    /// AppSettings.LoadFromFile, so changing the order changes that fallback. This list should
    /// match the entries offered in SettingsDialog.
    /// </summary>
    public static readonly SpritePlatform[] ALLOWED_PLATFORMS = new[]
    {
      SpritePlatform.Gob, 
      SpritePlatform.NonIp, 
      SpritePlatform.TaitMpt,
      SpritePlatform.TaitMptAntenna,
      SpritePlatform.Nexedge,
      SpritePlatform.NexedgeAntenna
    };

    #endregion
  }
}
