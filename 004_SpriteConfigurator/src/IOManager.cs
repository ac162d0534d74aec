using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using Nordafen.Common;
using Nordafen.Common.Communications;
using Nordafen.Common.Communications.Tcp;
using Nordafen.Common.GUI;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;
using Nordafen.RadioLib.Mototrbo.Xcmp;
using Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation;
using Nordafen.RadioLib.Mototrbo.Xnl;
using Nordafen.SpriteLib.Config;
using Nordafen.SpriteLib.Protocol;
using Nordafen.SpriteLib.Transport;

namespace SpriteConfigurator
{
    public partial class IOManager
    {
        private const int DELAY_MILLISECONDS = 50;
        private const int DEFAULT_TIMEOUT = 5000;        // 5 second timeout
        private const int TW5301_BOOT_TIMEOUT = 15000;   // 15 second timeout
   
        public const uint REPORT_FORM_VERSION = 0x00010000;

        private const int PARAMETER_CHUNK_SIZE = 5;
        private const int CHAR_SPACES = 30;

        private const string START_INDICATOR = "P_START";
        private const string END_INDICATOR = "P_END";
        private const string APP_VERSION_INDICATOR = "APP_VERSION";
        private const string FW_VERSION_INDICATOR = "FIRMARE_VERSION";
        private const string FW_PLATFORM_INDICATOR = "FIRMWARE_PLATFORM";
        private const string TIME_INDICATOR = "DATE_MODIFIED";
        private const string FEATURE_INDICATOR = "FEATURES_ENABLED";

        /// <summary>
        /// Matches "hexId=hexValue" followed by anything, such as the padding and "; description"
        /// written by WriteParameterSetToFile.
        /// </summary>
        private static readonly Regex _pFileRegex = new Regex(@"([0-9a-fA-F]+)=([0-9a-fA-F]+).*");

        /////////////////////////////////////////////////////////////////////////
        #region SINGLETON

        private static IOManager instance = null;

        /// <summary>
        /// The singleton instance
        /// </summary>
        public static IOManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new IOManager();
                }
                return instance;
            }
        }
        #endregion

        private IDeviceComm _device;            // Abstract device we're configuring
        private StreamReader _reader;           // For reading and writing from and to file
        private StreamWriter _writer;

        private IProcessMaster _processMaster;  // How we report back to the progress bar
        private ParameterSet _parameterSet;     // The set of parameters being read/written 

        private SpriteFeature _lastFeatureSelected = SpriteFeatureSet.Telematics;

        private uint _nextTransactionId = 64;

        private IOManager()
        {
        }

        #region DEVICE COMM CREATION

        /// <summary>
        /// Fetches a device-communication instance based on the platform specified.
        /// For non-IP platforms, the com port setting, the assumed baudrate for the platform,
        /// and the chosen settings are passed into the instance.  For the MT400, a GobComm instance is just returned.
        /// </summary>
        /// <param name="platform">The device platform we're communicating with.</param>
        /// <returns>A NonIpComm instance, or a GobComm instance if the Sprite is an MT400.</returns>
        public static IDeviceComm GetDeviceComm(SpritePlatform platform)
        {
            int baudrate = AppSettings.Baudrate(platform);
            switch (platform)
            {
                case SpritePlatform.Gob: return new GobComm(AppSettings.RadioIpAddress, AC.PC_RAW_PORT);
                case SpritePlatform.Nexedge:
                case SpritePlatform.NexedgeAntenna: return new ZalnodorComm(AppSettings.ComPort, baudrate);
                case SpritePlatform.NonIp: return new NonIpComm(AppSettings.ComPort, baudrate);
                case SpritePlatform.TaitMpt: return new Map27Comm(AppSettings.ComPort, baudrate);
                // This Map27 link is created with 4800 and 9600 passed as extra rates besides the
                // configured baudrate.
                case SpritePlatform.TaitMptAntenna: return new Map27Comm(AppSettings.ComPort, baudrate, true, new int[] { 4800, 9600 });
                case SpritePlatform.Cas: return new CasComm(AppSettings.ComPort, baudrate);
                // An unknown platform throws a plain Exception, not CfgException. _WriteToSprite
                // catches only CfgException, and this call happens before it starts.
                default: throw new Exception("Platform unknown");
            }
        }
        #endregion

        #region PUBLIC STATIC INTERFACE

        /// <summary>
        /// The worker method, called from the debug version of the program.  Assumes there's no progress functionality.
        /// </summary>
        /// <returns></returns>
        /// 

        public static void ReadFromSprite(object processMaster)
        {
            Instance._processMaster = processMaster as IProcessMaster;
            // The static entry points load shared state into the singleton and clear it
            // afterwards. Running two at once on different threads would overwrite each other's
            // _parameterSet and _processMaster.
            Instance._parameterSet = MainForm.ParameterSet;

            Instance._device = IOManager.GetDeviceComm(AppSettings.ReadPlatform);
            // A new device is created on every read or write and the handler is added to it. The
            // old device is dropped without unsubscribing.
            Instance._device.NewDebugMessage += Instance.NewIOMessage;

            Instance._ReadFromSprite();

            Instance._parameterSet = null;
            Instance._processMaster = null;            
        }

        public static void WriteToSprite(object processMaster)
        {
            Instance._processMaster = processMaster as IProcessMaster;
            Instance._parameterSet = MainForm.ParameterSet;
            Instance._device = IOManager.GetDeviceComm(Instance._parameterSet.Platform);
            Instance._device.NewDebugMessage += Instance.NewIOMessage;

            Instance._WriteToSprite();

            Instance._parameterSet = null;
            Instance._processMaster = null;
        }

        public static void GetOrientation(object processMaster)
        {
            Instance._processMaster = processMaster as IProcessMaster;
            Instance._parameterSet = MainForm.ParameterSet;
            Instance._device = IOManager.GetDeviceComm(Instance._parameterSet.Platform);
            Instance._device.NewDebugMessage += Instance.NewIOMessage;
            Instance._GetOrientation();
            Instance._parameterSet = null;
            Instance._processMaster = null;
        }

        public static void GetZoneChannel(object processMaster)
        {
            Instance._processMaster = processMaster as IProcessMaster;
            Instance._parameterSet = MainForm.ParameterSet;
            Instance._GetZoneChannel();
            Instance._parameterSet = null;
            Instance._processMaster = null;
        }

        /// <summary>
        /// Populates the MainForm with the controls read in from the given file.
        /// </summary>
        /// <param name="filename">The file to read displays from</param>
        /// <param name="errorMsg">The error message (if any) that occurred</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>
        /// 
        public static bool ReadFromFile(string filename, out string errorMsg)
        {
            Instance._parameterSet = MainForm.ParameterSet;
            bool success = Instance._ReadFromFile(filename, out errorMsg);
            Instance._parameterSet = null;
            return success;
        }

        /// <summary>
        /// Writes all controls values in MainForm to the specified file.
        /// </summary>
        /// <param name="filename">The file to write values to</param>
        /// <param name="errorMsg">The error message (if any) that occurred</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>
        /// 
        public static bool WriteToFile(string filename, out string errorMsg)
        {
            Instance._parameterSet = MainForm.ParameterSet;
            bool success = Instance._WriteToFile(filename, out errorMsg);
            Instance._parameterSet = null;
            return success;
        }
        #endregion

        #region PUBLIC PROGRESS METHODS
        /// <summary>
        /// Sets the progress and description for the parent ProgressDialog instance, if there is one.
        /// </summary>
        /// <param name="percentage">The value to set the progress to.</param>
        /// <param name="description">The new description text.</param>
        private void UpdateProgress(int percentage, string description)
        {
            AddMessage(string.Format("{0}% Complete - {1}", percentage, description));
            if (_processMaster != null)
            {
                _processMaster.UpdateDescription(description);
                _processMaster.UpdateProgress(percentage);
            }
        }

        /// <summary>
        /// Ends the progress dialog, setting it's success value.
        /// </summary>
        /// <param name="result">Determines whether the process was a success or failure.  Shows a different image based off of the result.</param>
        /// <param name="description">Tooltip for the image.</param>
        private void ProcessComplete(bool result, string description)
        {
            AddMessage(string.Format("100% Complete - {0}", description));
            if (_processMaster != null)
            {
                _processMaster.ProcessComplete(result, description);
            }
        }
        #endregion

        #region PRIVATE WORKERS

        // Reads from the Sprite into the controls on MainForm
        // MUST be ran in a separate thread since it blocks
        private bool _ReadFromSprite()
        {
            bool success;
            string errorMessage = null;
            bool getDefault = false;

            //Start the communication listening
            _device.Start();

            // Note all the blocking calls!
            try
            {
                UpdateProgress(10, "Creating connection");

                if (!WaitForRawConnected(DEFAULT_TIMEOUT))
                {
                    throw new CfgException(
                        UsesComPort(AppSettings.ReadPlatform) ?
                        string.Format("Could not connect to COM{0}", AppSettings.ComPort) :
                        string.Format("Could not make UDP port on {0}", AppSettings.PcIpAddress));
                }

                AddMessage(
                    UsesComPort(AppSettings.ReadPlatform) ?
                    string.Format("Connected to COM{0}", AppSettings.ComPort) :
                    string.Format("UDP port created on {0}:{1}", AppSettings.PcIpAddress, AC.PC_RAW_PORT));

                // TW5301 units are given 15 s instead of 5 s to bring up the link, to allow for
                // their boot time.
                var timeout = AppSettings.ReadPlatform == SpritePlatform.TaitMptAntenna ? TW5301_BOOT_TIMEOUT : DEFAULT_TIMEOUT;
                if (!WaitForLinkConnected(timeout))
                {
                    throw new CfgException("Could not communicate with the device");
                }

                UpdateProgress(20, "Reading version from the device");

                SpriteVersion version;
                if (!GetVersionFromSprite(out version))
                {
                    throw new CfgException("Could not communicate with the device");
                }
                AddMessage(string.Format("Version read from the device: {0}", version));

                // Determine the features to configure
                SpriteFeature features = SpriteFeatureSet.All;

                // Only MT400 units from GobWithFeatures onward report enabled features. Every
                // other unit is configured with SpriteFeatureSet.All.
                if (AppSettings.ReadPlatform == SpritePlatform.Gob && version >= SpriteVersion.GobWithFeatures)
                {
                    // Read the enabled features
                    if (!GetFeaturesFromSprite(out features))
                    {
                        throw new CfgException("Could not read the enabled features from the device");
                    }

                    // Determine which of the possible feature sets this device supports
                    SpriteFeature available = SpriteFeatureSet.GetAllForVersion(version);

                    // Offer a choice only when the device has every feature its version supports
                    // enabled. Otherwise the enabled features read from the device are used as
                    // they are.
                    if (AppSettings.ReadPlatform == SpritePlatform.Gob && version >= SpriteVersion.GobWithFeatures && (features & available) == available)
                    {
                        // Ask the user which feature set to configure
                        ComboMessageBox<SpriteFeature> dialog = new ComboMessageBox<SpriteFeature>(
                            "Select features",
                            "Select the features that you would like to configure in the device.",
                            _lastFeatureSelected);

                        foreach (SpriteFeature f in SystemIdDialog.FEATURE_SETS)
                        {
                            dialog.AddOption(f, SpriteFeatureSet.Description(f));
                        }

                        // The cast assumes the process master is a ProgressDialog. The feature
                        // dialog is shown through it on the UI thread, and the worker blocks on
                        // the event until the dialog closes.
                        ProgressDialog master = Instance._processMaster as ProgressDialog;
                        ManualResetEvent waitHandle = new ManualResetEvent(false);

                        master.BeginInvoke(new Action(() =>
                        {
                            dialog.ShowDialog(master);
                            waitHandle.Set();
                        }));

                        waitHandle.WaitOne();

                        if (dialog.DialogResult == DialogResult.OK)
                        {
                            features = dialog.Result;
                            _lastFeatureSelected = features;
                        }
                        else
                        {
                            throw new CfgException("A feature set to configure was not chosen.");
                        }
                    }
                }

                UpdateProgress(30, "Loading Matching Configuration Database");

                // If the loaded set already fits this version, platform and features, only its
                // version is updated. Otherwise a new database is loaded, and getDefault makes the
                // form switch to it after the values are read.
                if (_parameterSet != null && 
                    _parameterSet.IsCompatible(version, AppSettings.ReadPlatform, features))
                {
                    // No need to load, just update the version of the main form
                    _parameterSet.Version = version;
                    MainForm.CompatibleSpriteVersionChanged();
                }
                else
                {
                    // New or no form loaded

                    try
                    {
                        _parameterSet = ParameterSet.Get(version, AppSettings.ReadPlatform, features);
                        getDefault = true;
                    }
                    catch
                    {
                        throw new CfgException(
                            string.Format("No database for version ({0} {1})",
                                SpriteEnumerations.PlatformModel(AppSettings.ReadPlatform), version));
                    }                    
                }

                if (!GetValuesFromSprite(_parameterSet, 40, 90))
                {
                    throw new CfgException("Could not read parameters from the device");
                }
                AddMessage("Parameters read from the device");
                // The new set is handed to MainForm only after its values are filled.
                // ChangeParameterSetAndWait then makes it the working set.
                if (getDefault)
                {
                    if (!ChangeParameterSetAndWait(_parameterSet))
                    {
                        throw new CfgException("Failed to load configuration database");
                    }
                }
                UpdateProgress(90, "Updating Forms");
                if (!SetControlValues(_parameterSet))
                {
                    throw new CfgException("Could not set the values to the controls");
                }
                AddMessage("Values have been set to the controls");
                success = true; 
            }
            catch (CfgException ce)  // Catches device comm error too
            {
                success = false;
                errorMessage = ce.Message;
            }
            catch (Exception e)
            {                
                success = false;
                errorMessage = e.Message;
            }

            //End the communication listening
            _device.Stop();

            // Indicate we're done to the Progress bar
            ProcessComplete(
                success,
                success ? 
                    "Parameters read from the device successfully!" : string.Format("Parameters could not be read from the device\n\n{0}", errorMessage));

            return success;
        }

        // Loads the form from the values currently in the GUI controls
        // MUST be ran in a separate thread since it blocks
        private bool _WriteToSprite()
        {
            bool success = false;
            string errorMessage = null;

            //Start the communication listening
            _device.Start();

            try
            {
                UpdateProgress(10, "Validating parameters");
                
                if (!GetAndValidateControlValues(_parameterSet))
                {
                    throw new CfgException("Could not validate control values");
                }
                AddMessage("Control values validated");                

                // The main block of waiting events
                UpdateProgress(20, "Creating connection");

                if (!WaitForRawConnected(DEFAULT_TIMEOUT))
                {
                    throw new CfgException(
                        UsesComPort(_parameterSet.Platform) ?
                        string.Format("Could not connect to COM{0}", AppSettings.ComPort) :
                        string.Format("Could not make UDP port on {0}", AppSettings.PcIpAddress));
                }
                AddMessage(
                    UsesComPort(_parameterSet.Platform) ?
                    string.Format("Connected to COM{0}", AppSettings.ComPort) :
                    string.Format("UDP port created on {0}:{1}", AppSettings.PcIpAddress, AC.PC_RAW_PORT));

                var timeout = _parameterSet.Platform == SpritePlatform.TaitMptAntenna ? TW5301_BOOT_TIMEOUT : DEFAULT_TIMEOUT;
                if (!WaitForLinkConnected(timeout))
                {
                    throw new CfgException("Could not communicate with the device");
                }

                UpdateProgress(30, "Reading version from the device");
                
                SpriteVersion version;
                if (!GetVersionFromSprite(out version))
                {
                    throw new CfgException("Could not read the version from the device");
                }
                AddMessage(string.Format("Version read from Sprite: {0}", version));

                // Is this config file compatible with the Sprite we're communicating with?
                if (!_parameterSet.IsCompatible(version, _parameterSet.Platform))
                {
                    throw new CfgException(string.Format(
                        "This configuration version is not compatible with the device ({0})", version));
                }

                // The write checks read the device's current values and may ask the user first.
                // They run before any Configuration Set, so aborting here leaves the device
                // unchanged.
                List<Parameter> parametersToSkip = ProcessWriteChecks(_parameterSet);

                List<Parameter> parameters = new List<Parameter>(_parameterSet.Parameters);
                // Skip-list membership is by reference equality of Parameter, which works because
                // both lists hold objects taken from the same ParameterSet.
                parameters.RemoveAll(p => parametersToSkip.Contains(p));

                if (!SetValuesInSprite(parameters, 40, 90))
                {
                    throw new CfgException("Could not set values in the device");
                }
                AddMessage("Values have been written to the the device");
                success = true;
            }
            catch (CfgException ce)  // Catches device comm error too
            {
                errorMessage = ce.Message;
                success = false;
            }

            //End the communication listening
            _device.Stop();

            ProcessComplete(
                success,
                success ? 
                    "Parameters written to the device successfully!" : string.Format("Parameters could not be written to the device\n\n{0}", errorMessage));

            return success;
        }

        /// <summary>
        /// Reads the orientation from the Sprite connected
        /// </summary>        
        private bool _GetOrientation()
        {
            bool success = false;
            string errorMessage = null;
            
            //Start the communication listening
            _device.Start();
            // Note all the blocking calls!
            try
            {
                UpdateProgress(10, "Creating connection");

                if (!WaitForRawConnected(DEFAULT_TIMEOUT))
                {
                    throw new CfgException(
                        UsesComPort(_parameterSet.Platform) ?
                        string.Format("Could not connect to COM{0}", AppSettings.ComPort) :
                        string.Format("Could not make UDP port on {0}", AppSettings.PcIpAddress));
                }

                AddMessage(
                    UsesComPort(_parameterSet.Platform) ?
                    string.Format("Connected to COM{0}", AppSettings.ComPort) :
                    string.Format("UDP port created on {0}:{1}", AppSettings.PcIpAddress, AC.PC_RAW_PORT));

                if (!WaitForLinkConnected(DEFAULT_TIMEOUT))
                {
                    throw new CfgException("Could not communicate with the device");
                }

                UpdateProgress(40, "Getting orientation from the device");

                if (!GetOrienationFromSprite(out errorMessage))
                {
                    throw new CfgException("Could not get the orientation");
                }
                AddMessage("Orientation has been read");
                success = true;
            }
            catch (CfgException ce)
            {
                errorMessage = ce.Message;
                success = false;
            }

            //End the communication listening
            _device.Stop();

            this.ProcessComplete(
                success,
                success ? 
                    errorMessage != null ? errorMessage : @"The current orientation of the radio has been read into the Tilt Reference Orientation parameter" :
                    string.Format("The orientation could not be read.\n\n{0}", errorMessage));
            return success;
        }

        /// <summary>
        /// Reads the Zone and Channel IDs from the MOTOTRBO radio connected.
        /// </summary>
        private bool _GetZoneChannel()
        {
            bool success = false;
            string errorMessage = null;
            ushort zoneId = 0;
            ushort chanId = 0;

            XnlConfiguration xnlConfig = new XnlConfiguration(XnlDeviceType.Pc);
            // MOTOTRBO XNL/XCMP traffic goes over TCP port 8002 on the radio's address.
            TcpConfiguration tcpConfig = new TcpConfiguration(new IPEndPoint(AppSettings.RadioIpAddress, AC.RADIO_XNL_PORT), false);
            XcmpStack stack = new XcmpStack(xnlConfig, tcpConfig);
            stack.Start();
            stack.XnlLayer.NewDebugMessage += Instance.NewIOMessage;
            stack.TcpLayer.NewDebugMessage += Instance.NewIOMessage;
         
            try
            {
                UpdateProgress(10, "Creating connection");

                if (!WaitForXnlConnection(DEFAULT_TIMEOUT, stack))
                {
                    throw new CfgException(
                        string.Format("Could not make connection to radio on {0}", AppSettings.RadioIpAddress));
                }

                UpdateProgress(40, "Requesting Zone and Channel IDs");

                ChannelZoneSelectionRequest request = new ChannelZoneSelectionRequest(ZoneChannelFunction.QueryZoneAndChannel, 0, 0);

                // The request is sent once and the wait ends on the first message with the reply
                // opcode. The XCMP path does not match transaction IDs.
                ChannelZoneSelectionReply reply = SendAndWaitXcmp(request, XcmpOpcode.CHZNSELREP, DEFAULT_TIMEOUT, stack) as ChannelZoneSelectionReply;
                if (reply == null || reply.Result != ZoneChannelResult.Success)
                {
                    throw new CfgException("Could not read Zone and Channel IDs");
                }

                zoneId = reply.ZoneId;
                chanId = reply.ChannelId;

                success = true;
            }
            catch (CfgException ce)
            {
                errorMessage = ce.Message;
                success = false;
            }

            // The stack is stopped after both success and failure. An exception other than
            // CfgException would skip this.
            stack.Stop(false);

            ProcessComplete(
                success,
                success ? 
                    string.Format("Zone and Channel IDs have been read successfully. Zone ID = {0}, Channel ID = {1}.", zoneId, chanId) : string.Format("Failed to read Zone and Channel IDs from the radio ({0})", errorMessage));
            return success;
        }

        /// <summary>
        /// Populates the MainForm with the controls read in from the given file.
        /// </summary>
        /// <param name="filename">The file to read displays from</param>
        /// <param name="errorMsg">The error message (if any) that occurred</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>
        /// 
        public bool _ReadFromFile(string filename, out string errorMsg)
        {
            bool success;
            try
            {
                if (!OpenReader(filename))
                {
                    throw new CfgException(string.Format("Could not open file to read : {0}", filename));
                }
                AddMessage(string.Format("File opened for reading: {0}", filename));

                SpriteVersion version;
                SpritePlatform platform;
                SpriteFeature features;
                if (!ReadFileHeader(out version, out platform, out features))
                {
                    throw new CfgException("Could not get version from file");
                }
                AddMessage(string.Format("Version read from file: {0}", version));

                // A file whose platform is not in AC.ALLOWED_PLATFORMS is rejected before any
                // database is loaded.
                if (!AC.ALLOWED_PLATFORMS.Contains(platform))
                {
                    throw new CfgException("Incompatible platform");
                }

                // The file's set is loaded through MainForm, which replaces _parameterSet. The
                // values are then parsed into whichever set is current.
                if (_parameterSet == null || !_parameterSet.IsCompatible(version, platform, features))
                {
                    // Populate a separate ParameterSet, since where we load this set could be different
                    // than the CURRENT version/platform
                    ParameterSet parameterSet;
                    try
                    {
                        parameterSet = ParameterSet.Get(version, platform, features);
                    }
                    catch
                    {
                        throw new CfgException(
                            string.Format("No database for version ({0} {1})",
                                SpriteEnumerations.PlatformModel(platform), version));
                    }
                    if (!ChangeParameterSetAndWait(parameterSet))
                    {
                        throw new CfgException("Failed to load configuration database");
                    }
                }

                if (!GetValuesFromFile(_parameterSet))
                {
                    throw new CfgException("Could not read parameters from file");
                }
                AddMessage("Parameters read from file");
                if (!SetControlValues(_parameterSet))
                {
                    throw new CfgException("Could not set the values to the controls");
                }
                AddMessage("Values have been set to the controls");
                errorMsg = null;
                success = true;
            }
            catch (CfgException ce)
            {
                AddMessage("Error: " + ce.Message);
                errorMsg = ce.Message;
                success = false;
            }
            CloseFileResources();
            return success;
        }

        /// <summary>
        /// Writes all controls values in MainForm to the specified file.
        /// </summary>
        /// <param name="filename">The file to write values to</param>
        /// <param name="errorMsg">The error message (if any) that occurred</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>
        /// 
        public bool _WriteToFile(string filename, out string errorMsg)
        {            
            bool success = false;
            try
            {
                if (!GetAndValidateControlValues(_parameterSet))
                {
                    throw new CfgException("Could not validate control values");
                }
                AddMessage("Control values validated");
                if (!OpenWriter(filename))
                {
                    throw new CfgException(string.Format("Could not open file to write : {0}", filename));
                }
                AddMessage(string.Format("File opened for writing: {0}", filename));

                if (!WriteParameterSetToFile(_parameterSet))
                {
                    throw new CfgException("Failed to write parameter set to file");
                }
                AddMessage("Parameter set written to file");
                errorMsg = null;
                success = true;
            }
            catch (CfgException ce)
            {
                AddMessage("Error: " + ce.Message);
                errorMsg = ce.Message;
                success = false;
            }
            CloseFileResources();
            return success;
        }
        #endregion
        
        /// <summary>
        /// Sets the given parameter set on the MainForm and waits for it to be loaded
        /// </summary>
        /// <param name="newParameterSet">The parameter set to wait until loaded</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>
        private bool ChangeParameterSetAndWait(ParameterSet newParameterSet)
        {
            // MainForm loads the set on the UI thread. This polls IsLoaded every 50 ms for up to 5
            // seconds, and only then adopts the set as the working one.
            MainForm.SetParameterSet(newParameterSet);
            DateTime dt = DateTime.Now.AddSeconds(5);
            while (DateTime.Now < dt) // Wait 5 seconds tops
            {
                // IsLoaded is read from the new set object itself. If the same object was already
                // loaded, this returns at once without waiting for a reload.
                if (newParameterSet.IsLoaded)  // WATCH OUT!!! - This wont work if 2 sequenctial parameter sets are the same
                {
                    _parameterSet = newParameterSet;
                    return true;
                }

                Thread.Sleep(DELAY_MILLISECONDS);
            }

            return false;
        }

        /// <summary>
        /// Grabs all the parameter controls and gets the current value from each, 
        /// and validates the value
        /// </summary>
        /// <returns>True if successful, false otherwise</returns>
        public bool GetAndValidateControlValues(ParameterSet parameterSet)
        {
            parameterSet.ClearValues();

            // Retrieve values from all parameter controls currently on MainForm
            foreach (Parameter p in parameterSet.Parameters)
            {
                if (!p.GetFromControl())  // Sets the parameter Value and ChangeReason
                {
                    return false;
                }
            }

            return true;
        }       

        /// <summary>
        /// Sets the values from the config database into the GUI controls we have loaded. 
        /// </summary>        
        /// <returns>True if successful, false otherwise</returns>
        public bool SetControlValues(ParameterSet parameterSet)
        {
            foreach (Parameter parameter in parameterSet.Parameters)
            {
                if (!parameter.HasValue)
                {
                    AddMessage(string.Format("WARNING: value for parameter {0} was not read", parameter.Id));
                }
                else if (!parameter.SetToControl())
                {
                    AddMessage(string.Format("WARNING: could not set value for parameter {0}", parameter.Id));
                }
            }
            return true;
        }

        public static bool UsesComPort(SpritePlatform platform)
        {
            // Every platform except MT400 uses a serial port. MT400 uses UDP port 4066.
            return platform != SpritePlatform.Gob;
        }

        private bool WaitForXnlConnection(int milliseconds, XcmpStack stack)
        {
            // The loop runs while milliseconds is zero or more, giving one extra poll, about
            // timeout/50 + 1 attempts. A user cancel, or having no process master at all, throws
            // "Process aborted".
            while (milliseconds >= 0)
            {
                if (stack.IsConnected)
                {
                    return true;
                }

                Thread.Sleep(DELAY_MILLISECONDS);
                milliseconds -= DELAY_MILLISECONDS;

                if (_processMaster == null || !_processMaster.KeepRunning)
                {
                    throw new CfgException("Process aborted");
                }
            }
            return false;
        }

        private bool WaitForRawConnected(int milliseconds)
        {
            while (milliseconds >= 0)
            {
                // Process() is pumped on every poll. The connection state can only advance through
                // it.
                _device.Process();

                if (_device.IsRawConnected)
                {
                    return true;
                }

                Thread.Sleep(DELAY_MILLISECONDS);
                milliseconds -= DELAY_MILLISECONDS;

                if (_processMaster == null || !_processMaster.KeepRunning)
                {
                    throw new CfgException("Process aborted");
                }
            }
            return false;
        }

        private bool WaitForLinkConnected(int milliseconds)
        {
            while (milliseconds >= 0)
            {
                _device.Process();

                if (_device.IsLinkConnected)
                {
                    return true;
                }

                Thread.Sleep(DELAY_MILLISECONDS);
                milliseconds -= DELAY_MILLISECONDS;

                if (_processMaster == null || !_processMaster.KeepRunning)
                {
                    throw new CfgException("Process aborted");
                }
            }
            return false;
        }

        /// <summary>
        /// Sends a get form version command and waits for an immediate response
        /// </summary>
        /// <param name="version">The form version read on success</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>
        private bool GetVersionFromSprite(out SpriteVersion version)
        {
            ImmediateRequest ir = null;
            ImmediateResponse response = null;

            version = null;

            ir = new ImmediateRequest(REPORT_FORM_VERSION, GetTransactionId(), false, false);

            response = SendAndWait(ir, SprMsgType.IMMEDIATE_RESPONSE, DEFAULT_TIMEOUT) as ImmediateResponse;
            if (response != null && response.LocationReport.Has(ReportField.FirmwareVersion))
            {
                version = SpriteVersion.Parse(response.LocationReport.FirmwareVersion);
            }

            return (version != null);
        }

        /// <summary>
        /// Asks Sprite for it's current parameter values and stores them in the parameter set
        /// </summary>
        /// <param name="parameterSet">The parameter set whose values are read</param>
        /// <param name="startPercentage">The value to set the progress bar equal to when the exchange starts</param>
        /// <param name="endPercentage">The ending value that the whole process will end on</param>
        /// <returns>True if successful, false otherwise</returns>
        private bool GetValuesFromSprite(ParameterSet parameterSet, int startPercentage, int endPercentage)
        {
            // Set all proper controls values to NULL
            parameterSet.ClearValues();   

            // Split the parameter list into chunks that can be sent over the GOB protocol
            List<Parameter[]> parameterChunks = new List<Parameter[]>();

            // Splitting into chunks of PARAMETER_CHUNK_SIZE keeps each request's ID list inside
            // MakeConfigurationGetMessage's 100-byte buffer. Raising the chunk size can overflow
            // that buffer, and the message builder then returns null.
            foreach (object chunk in ParameterSet.SplitIntoChunks(parameterSet.Parameters, PARAMETER_CHUNK_SIZE, false))
            {
                parameterChunks.Add(chunk as Parameter[]);
            }

            // Send each command individually
            double percentage = startPercentage;
            // The range is divided by chunk count plus one, so the last chunk reports below
            // endPercentage. For example, 40..90 with 4 chunks moves 10% per chunk and shows 40,
            // 50, 60 and 70. The caller then sets 90 itself.
            double chunkPercentDeltas = (double)(endPercentage - startPercentage) / (parameterChunks.Count + 1);

            foreach (Parameter[] parameters in parameterChunks)
            {
                UpdateProgress((int)percentage, "Reading values from the device");

                ConfigurationGet request = MakeConfigurationGetMessage(parameters);
                if (request == null)
                {
                    throw new CfgException("Could not create Configuration Get message");
                }

                ConfigurationGetResponse result = SendAndWait(request, SprMsgType.CONFIGURATION_GET_RESPONSE, DEFAULT_TIMEOUT) as ConfigurationGetResponse;
                if (result == null)
                {
                    throw new CfgException("Did not get Configuration Get response");
                }
                if (result.Result != ConfigResult.Success)
                {
                    throw new CfgException(string.Format("Configuration Get failed: {0}, {1}",
                        result.Result, result.ErrorParamId));
                }

                // Parse result to set values in the paramaeterSet
                byte[] data = result.ParamStream;
                uint offset = 0;
                uint size = (uint)data.Length;

                ParameterId id = new ParameterId();
                Parameter parameter = null;
                // A single response can carry several ID/value pairs back to back. ParseId and
                // ParseValue advance offset, and the loop runs until the whole stream is consumed.
                // Any ID not present in the set aborts the whole read.
                while (offset < size)
                {
                    // Read the parameter ID from the data
                    if (!Parameter.ParseId(ref id, data, size, ref offset))
                    {
                        throw new CfgException(string.Format("Could not parse Parameter ID at {0}", offset));
                    }

                    // Find the corresponding parameter
                    parameter = parameterSet.Get(id);
                    if (parameter == null)
                    {
                        throw new CfgException(string.Format("Parameter not found in set: {0}", id));
                    }

                    // Read the parameter value from the data
                    if (!parameter.ParseValue(data, size, ref offset))
                    {
                        throw new CfgException(string.Format("Value could not be parsed for parameter {0}", id));
                    }
                }

                percentage += chunkPercentDeltas;
            }

            return true;
        }

        private List<Parameter> ProcessWriteChecks(ParameterSet parameterSet)
        {
            DataUnion value = new DataUnion();
            List<Parameter> parametersToSkip = new List<Parameter>();

            // Get the current values for parameters that require checks
            List<Parameter> writeCheckParameters = new List<Parameter>();

            foreach (WriteCheck w in parameterSet.WriteChecks)
            {
                Parameter p = parameterSet.Get(w.ParamId);
                if (p == null)
                {
                    throw new CfgException(string.Format("Parameter not found in set: {0}", w.ParamId));
                }

                writeCheckParameters.Add(p);
            }

            foreach (Parameter[] parameters in ParameterSet.SplitIntoChunks(writeCheckParameters, PARAMETER_CHUNK_SIZE, false))
            {
                ConfigurationGet request = MakeConfigurationGetMessage(parameters);
                if (request == null)
                {
                    throw new CfgException("Could not create Configuration Get message");
                }

                ConfigurationGetResponse result = SendAndWait(request, SprMsgType.CONFIGURATION_GET_RESPONSE, DEFAULT_TIMEOUT) as ConfigurationGetResponse;
                if (result == null)
                {
                    throw new CfgException("Did not get Configuration Get response");
                }
                if (result.Result != ConfigResult.Success)
                {
                    throw new CfgException(string.Format("Configuration Get failed: {0}, {1}",
                        result.Result, result.ErrorParamId));
                }

                // Parse result to set values in the parameterSet
                byte[] data = result.ParamStream;
                uint offset = 0;
                uint size = (uint)data.Length;

                ParameterId id = new ParameterId();

                while (offset < size)
                {
                    // Read the parameter ID from the data
                    if (!Parameter.ParseId(ref id, data, size, ref offset))
                    {
                        throw new CfgException(string.Format("Could not parse Parameter ID at {0}", offset));
                    }

                    // Find the corresponding parameter
                    Parameter paramater = parameterSet.Get(id);
                    if (paramater == null)
                    {
                        throw new CfgException(string.Format("Parameter not found in set: {0}", id));
                    }

                    // Each value returned must belong to a WriteCheck. A reply for a parameter
                    // that was not asked about is treated as an internal error.
                    WriteCheck check = parameterSet.WriteChecks.Find(w => w.ParamId.Equals(paramater.Id));
                    if (check == null)
                    {
                        throw new CfgException(string.Format("Unexpected error 1", new object[] { }));
                    }

                    // Read the parameter value from the data
                    if (!paramater.ParseValue(data, size, ref offset, out value))
                    {
                        throw new CfgException(string.Format("Value could not be parsed for parameter {0}", id));
                    }
                    WriteCheckResult wcr = check.GetResult(parameterSet, IOManager.DataUnionToValue(paramater.Value, paramater.Def.EType), IOManager.DataUnionToValue(value, paramater.Def.EType));
                    if (wcr.RequireUserDecision)
                    {
                        bool done = false;
                        WriteCheckForm form = new WriteCheckForm(paramater.Def.Name, wcr.WarningMessage, wcr.Actions);
                        // The dialog must be shown on the UI thread, so it is posted there with
                        // BeginInvoke. This worker thread polls "done" every 10 ms until the user
                        // closes it. There is no timeout, so the write waits as long as the dialog
                        // stays open.
                        MainForm.Instance.BeginInvoke(new Action(() =>
                        {
                            form.ShowDialog(MainForm.Instance);
                            done = true;
                        }));

                        while (!done)
                        {
                            Thread.Sleep(10);
                        }

                        // SkipParameter breaks out of the switch so the parameter is added to the
                        // skip list. WriteValue uses "continue" to move to the next pair in the
                        // stream without skipping. Any other choice aborts the whole write before
                        // anything is sent.
                        switch (form.SelectedAction)
                        {
                            case WriteCheckActions.Skip:
                                break; // don't do the write, add the parameter to the skip list

                            case WriteCheckActions.Overwrite:
                                continue; // do the write, just proceed to the next parameter

                            case WriteCheckActions.Abort:
                            default:
                                throw new CfgException("Write aborted by user.");
                        }

                        parametersToSkip.Add(paramater);
                    }
                }
            }

            return parametersToSkip;
        }

        /// <summary>
        /// Converts a DataUnion to the boxed field that matches the element type, for WriteCheck
        /// comparisons. Unknown types throw CfgException, which aborts the write.
        /// </summary>
        public static object DataUnionToValue(DataUnion du, EType etype)
        {
            switch (etype)
            {
                case EType.BOOL_BOOL:
                    return du.Bool;

                case EType.U8_U8:
                case EType.U16_U16:
                case EType.U32_U32:
                case EType.UINTVAR_U32:
                case EType.VARBITMASK_U32:
                case EType.VALUEMASK_U32:
                    return du.UInt;

                case EType.UINTVAR_DBLx10:
                case EType.LAT_DBL:
                case EType.LNG_DBL:
                    return du.Double;

                case EType.CIRCLE:
                    return du.DDU;

                case EType.OPAQUE8:
                    return du.Opaque8;
                case EType.FORM:
                    return du.FormSegment;

                case EType.POLYGON:
                    return du.PolygonSegment;

                default:
                    throw new CfgException("Could not handled EType conversion");
            }
        }

        /// <summary>
        /// Writes the parameters and their values to the Sprite
        /// </summary>
        /// <param name="parameters">List of all parameters that need to be set to the device</param>
        /// <param name="startPercentage">The value to set the progress bar equal to when the exchange starts</param>
        /// <param name="endPercentage">The ending value that the whole process will end on</param>
        /// <returns>True if successful, false otherwise</returns>
        private bool SetValuesInSprite(List<Parameter> parameters, int startPercentage, int endPercentage)
        {
            ConfigurationSet cfgs = null;
            ConfigurationSetResponse response = null;

            // Split the parameter list into chunks that can be sent over the GOB protocol
            List<Parameter[]> parameterChunks = new List<Parameter[]>();

            // Unlike the read path, chunks are built with the third argument true. Each chunk
            // carries IDs plus values into MakeConfigurationSetMessage's 400-byte buffer.
            foreach (object chunk in ParameterSet.SplitIntoChunks(parameters, PARAMETER_CHUNK_SIZE, true))
            {
                parameterChunks.Add(chunk as Parameter[]);
            }

            // Send each command individually
            double percentage = startPercentage;
            double chunkPercentDeltas = (double)(endPercentage - startPercentage) / (parameterChunks.Count + 1);

            foreach (Parameter[] parameterToWrite in parameterChunks)
            {
                UpdateProgress((int)percentage, "Writing parameters to the device");

                cfgs = MakeConfigurationSetMessage(parameterToWrite, false);
                if (cfgs == null)
                {
                    throw new CfgException("Could not create Configuration Set message");
                }

                response = SendAndWait(cfgs, SprMsgType.CONFIGURATION_SET_RESPONSE, DEFAULT_TIMEOUT) as ConfigurationSetResponse;
                if (response == null)
                {
                    throw new CfgException("Did not get Configuration Set response");
                }
                if (response.Result != ConfigResult.Success)
                {
                    throw new CfgException(string.Format("Configuration Set failed: {0}, {1}",
                        response.Result, response.ErrorParamId));
                }

                percentage += chunkPercentDeltas;
            }

            // After all chunks are sent, one final Configuration Set with no data and the save
            // flag set is sent. The device must acknowledge it with Ok, or the write is reported
            // as failed even though every chunk succeeded.
            cfgs = MakeConfigurationSetMessage(null, true);
            if (cfgs == null)
            {
                throw new CfgException("Could not create Configuration Set message");
            }

            response = SendAndWait(cfgs, SprMsgType.CONFIGURATION_SET_RESPONSE, DEFAULT_TIMEOUT) as ConfigurationSetResponse;
            if (response == null)
            {
                throw new CfgException("Did not get Configuration Save response");
            }
            if (response.Result != ConfigResult.Success)
            {
                throw new CfgException(string.Format("Configuration Save failed: {0}, {1}",
                    response.Result, response.ErrorParamId));
            }

            return true;
        }

        private bool GetOrienationFromSprite(out string errorMessage)
        {
            errorMessage = null;

            InfoGet ig = null;
            InfoGetResponse response = null;
            ig = new InfoGet(GetTransactionId(), SprInfoType.ORIENTATION);
            response = SendAndWait(ig, SprMsgType.INFO_GET_RESPONSE, DEFAULT_TIMEOUT) as InfoGetResponse;

            if (response == null)
            {
                throw new CfgException("Did not receive response from the device");
            }
            switch (response.Result)
            {
                case SprInfoResult.INVALID_TYPE:
                    throw new CfgException("Error");
                    
                case SprInfoResult.ERROR:
                    throw new CfgException("An error occured while asking for orienation.");
                    
                case SprInfoResult.NOT_AVAILABLE:
                    throw new CfgException("Orientation could not be read, there may be a problem with the accelerometer.");
                    
                // Out-of-range movement still accepts the reading. The warning is returned through
                // errorMessage and becomes the success text.
                case SprInfoResult.OUT_OF_RANGE:
                    errorMessage = string.Format("WARNING! Orientation has been read, but the values read from the accelerometer are outside of the tolerated range. Consider increasing the \"Accelerometer Tolerance\" parameter in Expert Mode.");
                    break;

                case SprInfoResult.SUCCESS:
                    break;
            }

            if (response.Data == null
                || response.Data.Length != 8)
            {
                throw new CfgException("Data returned is not valid");
            }
            sbyte xAngle, yAngle, roll;
            // Each angle is a big-endian 16-bit value at offsets 2, 4 and 6 of the 8-byte payload,
            // divided by 16 and truncated to a signed byte. For example, a raw 0x00A0 (160)
            // becomes 10 and a raw 0xFF60 (-160) becomes -10. A raw value outside -2048..2047
            // wraps when cast to sbyte.
            xAngle = (sbyte)((NetworkBitConverter.ToInt16(response.Data, 2))/16);
            yAngle = (sbyte)((NetworkBitConverter.ToInt16(response.Data, 4))/16);
            roll = (sbyte)((NetworkBitConverter.ToInt16(response.Data, 6))/16);
            //Angles are in order XAngle(02), Unused(1byte), YAngle(04), and Rotation(06)
            DataUnion _data = new DataUnion();

            // Packs the three angles into one value as 0x00XXYYRR: roll in bits 0-7, Y angle in
            // bits 8-15, X angle in bits 16-23. For example, X=10, Y=-10, roll=1 gives 0x000AF601.
            // Each sbyte is cast to byte before shifting so a negative angle stays within its own
            // 8 bits and does not sign-extend into the higher ones.
            _data.UInt = 0;
            _data.UInt |= (byte)roll;
            _data.UInt |= (uint)(byte)yAngle << 08;
            _data.UInt |= (uint)(byte)xAngle << 16;

            //These are the parameter IDs of the settings that need to be checked/changed.
            ParameterId id = new ParameterId((uint)PType.MD_TILT_REF, 0);

            // The tilt value is written only to the in-memory parameter and highlighted on the
            // form. Nothing is sent to the device.
            Parameter _parameter = _parameterSet.Get(id);
            if (_parameter != null)
            {
                _parameter.Value = _data;
                _parameter.Control.FocusAndHighlight();
                return true;
            }
            else
            {
                throw new CfgException("Orientation parameter is not present");
            }
        }

        #region MESSAGE MAKING

        private ConfigurationGet MakeConfigurationGetMessage(Parameter[] parameters)
        {
            // The 100-byte buffer bounds how many IDs fit in one request. FormatId returns false
            // when it fills, and then the message is null.
            byte[] buffer = new byte[100];
            uint offset = 0;
            uint size = (uint)buffer.Length;

            foreach (Parameter p in parameters)
            {
                if (!p.FormatId(buffer, size, ref offset))
                {
                    return null;
                }
            }

            // An empty chunk yields null, which callers report as a failure to build the message.
            if (offset > 0)
            {
                byte[] data = new byte[offset];
                Array.Copy(buffer, 0, data, 0, offset);
                return new ConfigurationGet(GetTransactionId(), data);
            }
            else
            {
                return null;
            }
        }

        private ConfigurationSet MakeConfigurationSetMessage(Parameter[] parameters, bool save)
        {
            byte doSave = save ? (byte)1 : (byte)0;
            byte[] buffer = new byte[400];
            uint offset = 0;
            uint size = (uint)buffer.Length;
            if (parameters != null)
            {
                foreach (Parameter p in parameters)
                {
                    if (!p.FormatId(buffer, size, ref offset))
                    {
                        return null;
                    }
                    if (!p.FormatValue(buffer, size, ref offset))
                    {
                        return null;
                    }
                }
            }
            byte[] data = null;
            // If no parameter was formatted, data stays null. This is how the save-only message is
            // built.
            if (offset > 0)
            {
                data = new byte[offset];
                Array.Copy(buffer, 0, data, 0, offset);                
            }
            return new ConfigurationSet(GetTransactionId(), data, doSave);
        }
        #endregion

        #region SEND AND WAIT

        // Send the message.
        // Keep resending until we receive a response with the same transaction ID.
        // Or, until we have waited millisLeft milliseconds.
        private SpriteMessage SendAndWait(SpriteMessage messageToSend, SprMsgType msgTypeExpected, int millisLeft)
        {
            SpriteMessage response = null;

            _device.SendSpriteMessage(messageToSend);
            // resendInterval holds the millisLeft value at the last send. Once more than 1000 ms
            // have passed since then, the message is sent again with the same transaction ID. With
            // the 5000 ms default that gives up to about four resends.
            var resendInterval = millisLeft; // Resends one per second until millisLeft reaches zero
            
            while (millisLeft >= 0)
            {
                // Resend message at 1s intervals
                if (resendInterval - millisLeft > 1000)
                {
                    _device.SendSpriteMessage(messageToSend);
                    resendInterval = millisLeft;
                }

                response = _device.ReceiveSpriteMessage();

                // Only a reply carrying the request's transaction ID ends the wait. Any other
                // message received is dropped, and msgTypeExpected is never compared. The caller's
                // "as" cast yields null if the matching reply is of another type.
                if (response != null &&
                    response.TransId == messageToSend.TransId)
                {
                    break;
                }

                if (response != null)
                {
                    response = null;
                }
                else
                {
                    response = null;
                }


                Thread.Sleep(DELAY_MILLISECONDS);
                millisLeft -= DELAY_MILLISECONDS;

                if (_processMaster == null ||
                    !_processMaster.KeepRunning)
                {
                    throw new CfgException("Process aborted");
                }
            }

            // On timeout the loop exits with response still null, because every non-matching pass
            // clears it. Callers treat null as "no response".
            return response;
        }

        // Send the Xcmp message.
        // Wait until we receive a response with the expected opcode.
        // Or, until we have waited millisLeft milliseconds.
        private XcmpMessage SendAndWaitXcmp(XcmpMessage messageToSend, XcmpOpcode opcodeExpected, int millisLeft, XcmpStack stack)
        {
            XcmpMessage response = null;

            stack.Transmit(messageToSend);

            while (millisLeft >= 0)
            {
                response = stack.ReceiveCasted();

                if (response != null &&
                    response.Opcode == opcodeExpected)
                {
                    break;
                }
                else if (response != null)
                {
                    response = null;
                }
                else
                {
                    response = null;
                }


                Thread.Sleep(DELAY_MILLISECONDS);
                millisLeft -= DELAY_MILLISECONDS;

                if (_processMaster == null ||
                    !_processMaster.KeepRunning)
                {
                    throw new CfgException("Process aborted");
                }
            }

            return response;
        }
        #endregion

        private uint GetTransactionId()
        {
            // Every outgoing Sprite message takes a fresh, increasing ID from this single
            // instance, starting at 64. Responses are matched by this ID, so two messages in
            // flight must never share one. The counter lives for the life of the process and is
            // not reset between operations.
            return _nextTransactionId++;
        }

        #region FILE METHODS
        /// <summary>
        /// Reads in the parameters and values from the file opened for reading
        /// </summary>
        /// <param name="parameterSet">The parameter set that must match the parameters within the file</param>
        /// <returns></returns>
        private bool GetValuesFromFile(ParameterSet parameterSet)
        {
            int parameters = 0;
            string line;
            Match m;
            byte[] data;
            Parameter parameter;
            ParameterId id = new ParameterId();

            parameterSet.ClearValues();

            // Lines before P_START are expected to have been consumed by ReadFileHeader. Here any
            // line that is neither a parameter nor P_END fails the load.
            while (!_reader.EndOfStream)
            {
                line = _reader.ReadLine();

                m = _pFileRegex.Match(line);

                if (m.Success)
                {
                    data = Conversions.ToBytesFromHex(m.Groups[1].Value);
                    if (data == null)
                    {
                        throw new CfgException("Could not parse parameter ID in line: " + line);
                    }

                    uint offset = 0;
                    if (!Parameter.ParseId(ref id, data, (uint)data.Length, ref offset))
                    {
                        throw new CfgException("Could not parse parameter ID in line: " + line);
                    }

                    parameter = parameterSet.Get(id);
                    // Parameters the current database does not know are logged and skipped rather
                    // than failing the load.
                    if (parameter == null)
                    {
                        AddMessage("WARNING: unexpected parameter: " + id);  // just ignore
                        continue;
                    }

                    data = Conversions.ToBytesFromHex(m.Groups[2].Value);
                    if (data == null)
                    {
                        throw new CfgException("Could not parse value for parameter: " + parameter.Id);
                    }

                    offset = 0;

                    if (!parameter.ParseValue(data, (uint)data.Length, ref offset))
                    {
                        throw new CfgException("Could not parse value for parameter: " + parameter.Id);
                    }

                    parameters++;
                }
                else
                {
                    if (line.StartsWith(END_INDICATOR))
                    {
                        break;
                    }
                    else
                    {
                        throw new CfgException("Failed to parse line: " + line);
                    }
                }
            }
            // A file with zero parameters returns false.
            return parameters > 0;
        }

        /// <summary>
        /// Writes the parameters and their values to the opened 
        /// file for writing
        /// </summary>
        /// <param name="parameterSet">The parameter set that will govern the writing</param>
        /// <returns>TRUE if sucessful, FALSE otherwise</returns>
        private bool WriteParameterSetToFile(ParameterSet parameterSet)
        {
            byte[] buffer = new byte[400];
            uint size = (uint)buffer.Length;
            uint offset;
            string hexStr;
            int charsWritten;

            int spaceChars = CHAR_SPACES;
            char[] space = new char[spaceChars + 1];
            int i;

            for (i = 0; i < spaceChars; i++)
            {
                space[i] = ' ';
            }
            // Only the first CHAR_SPACES entries are ever written, so the trailing '\0' never
            // reaches the file.
            space[spaceChars] = '\0';

            // Write some important data about the config file itself
            _writer.WriteLine(string.Format("{0}={1}", APP_VERSION_INDICATOR, AC.APP_VERSION));
            _writer.WriteLine(string.Format("{0}={1}", FW_VERSION_INDICATOR, parameterSet.Version));
            _writer.WriteLine(string.Format("{0}={1}", FW_PLATFORM_INDICATOR, parameterSet.Platform));
            // Features are written as a decimal ushort, so any flag above bit 15 is lost in the
            // file.
            _writer.WriteLine(string.Format("{0}={1}", FEATURE_INDICATOR, (ushort)parameterSet.Features));
            _writer.WriteLine(string.Format("{0}={1} {2}", TIME_INDICATOR, DateTime.Now.ToShortTimeString(), DateTime.Now.ToShortDateString()));
            _writer.WriteLine();

            _writer.WriteLine(string.Format("{0}", START_INDICATOR));
           
            // Write each parameter
            foreach (Parameter parameter in parameterSet.Parameters)
            {
                charsWritten = 0;

                // Write the parameter id
                offset = 0;
                if (!parameter.FormatId(buffer, size, ref offset))
                {
                    return false;
                }
                hexStr = Conversions.ToHexString(buffer, 0, (int)offset, false);
                _writer.Write(hexStr);
                charsWritten += hexStr.Length;

                _writer.Write("=");
                charsWritten++;

                // Write the parameter value
                offset = 0;
                if (!parameter.FormatValue(buffer, size, ref offset))
                {
                    return false;
                }
                hexStr = Conversions.ToHexString(buffer, 0, (int)offset, false);
                _writer.Write(hexStr);
                charsWritten += hexStr.Length;

                // The "=value" text is padded to 30 characters so the "; description" comments
                // line up. Longer entries get no padding.
                if (charsWritten < CHAR_SPACES)
                {
                    _writer.Write(space, 0, CHAR_SPACES - charsWritten);
                }

                _writer.Write("; ");

                _writer.Write(parameter.GetFileDescription());

                _writer.WriteLine();
            }

            _writer.WriteLine(string.Format("{0}", END_INDICATOR));
            _writer.Flush();

            return true;
        }
        #endregion
        
        /// <summary>
        /// Opens the writer to write to the given file.
        /// </summary>
        /// <param name="filename">The file to write to</param>
        /// <returns>TRUE if sucessful, FALSE otherwise</returns>
        private bool OpenWriter(string filename)
        {
            try
            {
                _writer = new StreamWriter(filename, false);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the file stream to read
        /// </summary>
        /// <param name="filename">The file to read from</param>
        /// <returns>TRUE if sucessful, FALSE otherwise</returns>
        private bool OpenReader(string filename)
        {
            try
            {
                _reader = new StreamReader(filename);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ends the resources for reading from and writing to a config file
        /// </summary>
        private void CloseFileResources()
        {
            if (_writer != null)
            {
                _writer.Close();
                _writer = null;
            }

            // Called after both success and failure so the file is released, even when only one of
            // the reader or writer was opened.
            if (_reader != null)
            {
                _reader.Close();
                _reader = null;
            }            
        }

        // Since a new IOManager is never created, we can use a member variable
        /// <summary>
        /// The method to call when the observer instance wants to add a remote update 
        /// message to the display
        /// </summary>
        /// <param name="message"></param>
        public void AddMessage(string message)
        {
            // The event is private and is filled only through GetDebugMessages. With no listener,
            // messages are dropped.
            if (NewDebugMessage != null)
            {
                NewDebugMessage(this, new DebugMessageEventArgs(message));
            }
        }

        /// <summary>
        /// The method to call when the observer instance wants to add a debug I/O
        /// message to the display
        /// </summary>
        /// <param name="message"></param>
        public void AddIOMessage(string message)
        {
            if (NewIOMessage != null)
            {
                NewIOMessage(this, new DebugMessageEventArgs(message));
            }
        }

        /// <summary>
        /// External entities call this add thier own handler as a listener
        /// </summary>
        /// <param name="callback">The method the observer implements to display remote updates</param>
        public static void GetDebugMessages(DebugMessageEventHandler callback)
        {
            Instance.NewDebugMessage += callback;
        }

        /// <summary>
        /// External entities call this add thier own handler as a listener
        /// </summary>
        /// <param name="callback">The method the observer implements to display debug updates</param>
        public static void GetIOMessages(DebugMessageEventHandler callback)
        {
            Instance.NewIOMessage += callback;
        }

        private event DebugMessageEventHandler NewDebugMessage;
        private event DebugMessageEventHandler NewIOMessage;      
    }
}
