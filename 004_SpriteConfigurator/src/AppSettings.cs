/*
 * Holds the application's settings as static fields that start from built-in defaults and can be
 * read from and written to a line-per-value file in the user data folder. SaveToFile writes, in
 * order, radio address, customer id, COM port, baud rate, platform number and technical mode;
 * LoadFromFile reads back in that same order, so the two must change together. Setting the radio
 * address always recomputes the PC address from it. Errors while loading or saving are swallowed,
 * so callers get no signal and values not yet read keep their current contents.
 */
namespace SpriteConfigurator
{
  using System;
  using System.IO;
  using System.Linq;
  using System.Net;
  using System.Windows.Forms;

  using Nordafen.Common.GUI;
  using Nordafen.SpriteLib.Protocol;

  public static class AppSettings
  {
    #region Constants

    /// <summary>
    /// The filename to save/load application-specific parameters/settings
    /// </summary>
    public const string SETTINGS_FILENAME = "appsettings";

    private static string FullFilename
    {
      get { return Path.Combine(Nordafen.Common.Core.Core.UserDataFolder, SETTINGS_FILENAME); }
    }

    /// <summary>
    /// The save default filename for the key request file
    /// </summary>
    private static string _keyRequestFile = Path.Combine(MainForm.GetDocumentsFolder(AC.REQUEST_FOLDER), string.Format("KeyRequests_{0:0000}{1:00}{2:00}.csv", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day));

    public static string KeyRequestFile
    {
      get { return AppSettings._keyRequestFile; }
      set { AppSettings._keyRequestFile = value; }
    }

    private const string DEF_RADIO_IP_ADDRESS = "192.168.10.1";

    private static IPAddress _radioIpAddress = IPAddress.Parse(DEF_RADIO_IP_ADDRESS);

    /// <summary>
    /// The radio IP address
    /// </summary>
    public static IPAddress RadioIpAddress
    {
      get { return _radioIpAddress; }
    }

    /// <summary>
    /// The default PC IP address
    /// </summary>
    private const string DEF_PC_IP_ADDRESS = "192.168.10.2";

    private static IPAddress _pcIpAddress = IPAddress.Parse(DEF_PC_IP_ADDRESS);

    /// <summary>
    /// The PC IP address
    /// </summary>
    public static IPAddress PcIpAddress
    {
      get { return _pcIpAddress; }
    }

    private const UInt32 DEF_CUSTOMER_ID = 0;
    private static UInt32 _customerId = DEF_CUSTOMER_ID;

    public static UInt32 CustomerId
    {
      get { return _customerId; }
      set { _customerId = value; }
    }

    private const int DEF_COM_PORT = 1;

    private static int _comport = DEF_COM_PORT;

    public static int ComPort
    {
      get { return _comport; }
      set { _comport = value; }
    }

    /// <summary>
    /// Derived from the platform rather than stored: the Tait and Nexedge variants use 9600 and
    /// every other platform uses 57600.
    /// </summary>
    public static int Baudrate(SpritePlatform platform)
    {
      switch ( platform )
      {
        case SpritePlatform.TaitMpt:
        case SpritePlatform.Nexedge:
        case SpritePlatform.TaitMptAntenna:
        case SpritePlatform.NexedgeAntenna:
          return 9600;
      }

      return 57600;
    }

    private const SpritePlatform DEF_PLATFORM = SpritePlatform.NonIp;
    private static SpritePlatform _readPlatform = DEF_PLATFORM;

    public static SpritePlatform ReadPlatform
    {
      get { return _readPlatform; }
      set { _readPlatform = value; }
    }

    /// <summary>
    /// The default technical mode
    /// </summary>
    private const bool DEF_TECHNICAL_MODE = false;

    /// <summary>
    /// The technical readmode 
    /// </summary>
    private static bool _technicalMode = DEF_TECHNICAL_MODE;

    public static bool TechnicalMode
    {
      get { return _technicalMode; }
      set { _technicalMode = value; }
    }

    #endregion

    #region Private Static Methods

    /// <summary>
    /// The PC address is the radio address with its last byte incremented, so a radio ending in .1
    /// gives a PC ending in .2. A null argument changes neither address.
    /// </summary>
    private static void _SetRadioIpAddress(IPAddress radioIpAddress)
    {
      if ( null == radioIpAddress ) return;

      byte[] bytes = radioIpAddress.GetAddressBytes();
      bytes[3]++;
      _pcIpAddress = new IPAddress(bytes);
      _radioIpAddress = radioIpAddress;
    }

    #endregion

    #region Public Static Methods

    public static void SetRadioIpAddress(IPAddress radioIpAddress)
    {
      _SetRadioIpAddress(radioIpAddress);
    }

    /// <summary>
    /// Load all application parameters from a file
    /// </summary>
    public static void LoadFromFile()
    {
      StreamReader sr = null;
      try
      {
        sr = new StreamReader(FullFilename);

        // A missing file or a bad line lands in the outer catch. ReadLine returns null past the
        // end, and Parse then throws, so fields before the failing line keep their newly loaded
        // values and later ones keep their old values.
        _SetRadioIpAddress(IPAddress.Parse(sr.ReadLine()));
        _customerId = uint.Parse(sr.ReadLine());
        _comport = int.Parse(sr.ReadLine());

        // Skip the baud rate, it follows from the platform
        int.Parse(sr.ReadLine());
        // The platform and technical mode are parsed under their own catch, so a file that stops
        // after the baud-rate line still loads its first three values.
        try
        {
          _readPlatform = (SpritePlatform)Int32.Parse(sr.ReadLine());
          // An unknown platform number falls back to the first entry of ALLOWED_PLATFORMS.
          if ( !AC.ALLOWED_PLATFORMS.Contains(_readPlatform) ) _readPlatform = AC.ALLOWED_PLATFORMS.First();
          _technicalMode = bool.Parse(sr.ReadLine());
        }
        catch
        {
        }

      }
      catch
      {
      }
      if ( null != sr ) sr.Close();
    }

    /// <summary>
    /// Save all application parameters to a file
    /// </summary>
    public static void SaveToFile()
    {
      StreamWriter sw = null;
      try
      {
        sw = new StreamWriter(FullFilename, false);
        
        sw.WriteLine(_radioIpAddress.ToString());
        sw.WriteLine(_customerId.ToString());
        sw.WriteLine(_comport.ToString());
        // The baud rate is written only to keep the line layout; LoadFromFile skips it and
        // recomputes it from the platform.
        sw.WriteLine(Baudrate(_readPlatform));
        sw.WriteLine((Int32)_readPlatform);
        sw.WriteLine(_technicalMode.ToString());
      }
      catch
      {
      }
      if ( null != sw ) sw.Close();
    }

    #endregion
  }
}
