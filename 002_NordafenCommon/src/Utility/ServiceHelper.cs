/*
 * Controls Windows services by name. It queries state through ServiceController, reads and sets
 * the startup mode through the WMI Win32_Service class, and sets failure recovery actions through
 * advapi32 calls. Start and stop requests go through ChangeServiceStatus, which issues them
 * directly or, when running unelevated on Vista or later, through an elevated net command.
 * FindServiceController is the shared lookup; it turns a missing or unreachable service into null,
 * which callers map to NotInstalled, Stopped or false.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using ServiceProcess = System.ServiceProcess;
using Management = System.Management;
using Nordafen.Common.Core;

namespace Nordafen.Common.Utility
{
    public class ServiceHelper
    {
        /// <summary>
        /// Mirrors one native failure action, an action type followed by a delay; ModifyRecovery
        /// writes these pairs as raw ints.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class ScAction
        {
            public int type;
            public uint dwDelay;
        };

        [DllImport("advapi32.dll")]
        public static extern IntPtr OpenSCManager(string lpMachineName, string lpDatabaseName, int dwDesiredAccess);
        [DllImport("advapi32.dll")]
        public static extern IntPtr OpenService(IntPtr hScManager, string lpServiceName, int dwDesiredAccess);
        /// <summary>
        /// Marshalled as the info block for ChangeServiceConfig2. lpsaActions points to cActions
        /// type/delay pairs in unmanaged memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public struct ServiceFailureActions
        {
            public int dwResetPeriod;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpRebootMsg;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpCommand;
            public int cActions;
            public IntPtr lpsaActions;
        }

        [DllImport("advapi32.dll", EntryPoint = "ChangeServiceConfig2")]
        public static extern bool ChangeServiceFailureActions(
        IntPtr hService, int dwInfoLevel,
            [MarshalAs(UnmanagedType.Struct)] ref ServiceFailureActions lpInfo);

        // no errors are thrown
        public static ServiceState GetDumbServiceState(string serviceName)
        {
            // Any status other than Running, including pending and paused states, is reported as
            // Stopped.
            ServiceProcess.ServiceController controller = FindServiceController(serviceName);
            if (controller == null)
                return ServiceState.NotInstalled;
            return (controller.Status == ServiceProcess.ServiceControllerStatus.Running) ? ServiceState.Running : ServiceState.Stopped;
        }

        public static bool IsServiceRunning(string serviceName)
        {
            return GetDumbServiceState(serviceName) == ServiceState.Running;
        }
        public static bool IsServiceInstalled(string serviceName)
        {
            return FindServiceController(serviceName) != null;
        }
        /// <summary>
        /// An uninstalled service also reports Stopped. RestartService then skips straight to the
        /// start attempt, which returns false.
        /// </summary>
        public static ServiceProcess.ServiceControllerStatus GetServiceStatus(string serviceName)
        {
            ServiceProcess.ServiceController controller = FindServiceController(serviceName);
            if (controller != null)
                return controller.Status;
            return ServiceProcess.ServiceControllerStatus.Stopped;
        }

        public static bool StartService(string serviceName)
        {
            return ChangeServiceStatus(serviceName, ServiceProcess.ServiceControllerStatus.Running);
        }
        public static bool StopService(string serviceName)
        {
            return ChangeServiceStatus(serviceName, ServiceProcess.ServiceControllerStatus.Stopped);
        }
        /// <summary>
        /// Stops only when the service is not already Stopped, waiting up to 30 seconds for the
        /// stop to finish, then starts it without waiting. A StopPending service counts as not
        /// stopped and is sent Stop again. The 30-second wait applies only on the direct path,
        /// because the net path ignores the timeout.
        /// </summary>
        public static bool RestartService(string serviceName)
        {
            return (GetServiceStatus(serviceName) == ServiceProcess.ServiceControllerStatus.Stopped
                    || ChangeServiceStatus(serviceName, ServiceProcess.ServiceControllerStatus.Stopped, 30000))
                && ChangeServiceStatus(serviceName, ServiceProcess.ServiceControllerStatus.Running);
        }

        /// <summary>
        /// A timeout of -1 means returning right after the request is issued, without waiting for
        /// the new state.
        /// </summary>
        private static bool ChangeServiceStatus(string serviceName, ServiceProcess.ServiceControllerStatus status)
        {
            return ChangeServiceStatus(serviceName, status, -1);
        }
        private static bool ChangeServiceStatus(string serviceName, ServiceProcess.ServiceControllerStatus status, int timeoutMillis)
        {
            ServiceProcess.ServiceController controller = FindServiceController(serviceName);
            if (controller == null)
                return false;

            // Unelevated on Vista or later, the request is handed to net with the runas verb,
            // which raises an elevation prompt.
            if (Core.Core.IsVistaOrNewer && !Core.Core.IsElevated)
            {
                string input = null;
                // invalid states will be skipped
                switch (status)
                {
                    case ServiceProcess.ServiceControllerStatus.Running:
                        input = "start "; break;
                    case ServiceProcess.ServiceControllerStatus.Stopped:
                        input = "stop "; break;
                }
                // Only Running and Stopped map to a net command; any other target state returns
                // false.
                if (input == null)
                    return false;

                // Embedded double quotes are removed before the name is quoted, so it reaches net
                // as one argument even when it contains spaces.
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("net", input + "\"" + serviceName.Replace("\"", "") + "\"");
                // The Verb is honoured only with shell execution, so UseShellExecute must stay
                // true for the elevation prompt to appear.
                psi.UseShellExecute = true;
                psi.Verb = "runas"; // this is the magical incantation that will cause UAC to require admin rights
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.EnableRaisingEvents = true;
                p.StartInfo = psi;
                try
                {
                    // Returns true once net exits, whatever its exit code. Declining the prompt
                    // makes Start throw, which yields false.
                    p.Start();
                    p.WaitForExit();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                try
                {
                    switch (status)
                    {
                        case ServiceProcess.ServiceControllerStatus.Running:
                            // Start or Stop throws when the service is already in the requested
                            // state or cannot enter it, and WaitForStatus throws when the timeout
                            // passes. Each of these ends in the catch and returns false.
                            controller.Start();
                            break;
                        case ServiceProcess.ServiceControllerStatus.Stopped:
                            controller.Stop();
                            break;
                        default:
                            return false;
                    }
                    if (timeoutMillis > 0)
                        controller.WaitForStatus(status, TimeSpan.FromMilliseconds(timeoutMillis));
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public static ServiceStartupType GetServiceStartupType(string serviceName)
        {
            try
            {
                // The name is escaped so that a quote or backslash in it stays inside the WQL
                // string literal.
                string filterQuery = string.Format("SELECT * FROM Win32_Service WHERE NAME = '{0}'", EscapeWql(serviceName));
                Management.ManagementObjectSearcher searcher = new Management.ManagementObjectSearcher(filterQuery);
                if (searcher != null)
                {
                    Management.ManagementObjectCollection queryCollector = searcher.Get();
                    foreach (Management.ManagementObject m in queryCollector)
                    {
                        // Only the first matching service is read. WMI start modes other than
                        // Auto, Disabled and Manual give Unknown, and so does any failure.
                        switch (Convert.ToString(m.GetPropertyValue("StartMode")))
                        {
                            case "Auto": return ServiceStartupType.Automatic;
                            case "Disabled": return ServiceStartupType.Disabled;
                            case "Manual": return ServiceStartupType.Manual;
                            default: return ServiceStartupType.Unknown;
                        }
                    }
                }
            }
            catch { }
            return ServiceStartupType.Unknown;
        }
        public static bool SetServiceStartupType(string serviceName, ServiceStartupType startupType)
        {
            // RUN AS ADMIN
            try
            {
                string filterQuery = string.Format("SELECT * FROM Win32_Service WHERE NAME = '{0}'", EscapeWql(serviceName));
                Management.ManagementObjectSearcher searcher = new Management.ManagementObjectSearcher(filterQuery);
                if (searcher != null)
                {
                    Management.ManagementObjectCollection queryCollector = searcher.Get();
                    foreach (Management.ManagementObject m in queryCollector)
                    {
                        // The enum member's name is sent as the start mode, so only names that
                        // appear among the values listed below are accepted. A ReturnValue of 0
                        // from WMI counts as success, and only the first matching service is
                        // changed.
                        Management.ManagementBaseObject inputArgs = m.GetMethodParameters("ChangeStartMode");
                        // "Automatic", "Boot", "Disabled", "Manual", "System"
                        inputArgs["startmode"] = startupType.ToString();
                        Management.ManagementBaseObject outPut = m.InvokeMethod("ChangeStartMode", inputArgs, null);

                        UInt16 retVal = Convert.ToUInt16(outPut.Properties["ReturnValue"].Value);
                        return retVal == 0;
                    }
                }
            }
            catch { }
            return false;
        }

        #region Helpers


        // does not throw errors
        private static ServiceProcess.ServiceController FindServiceController(string serviceName)
        {
            try
            {
                // Constructing the controller does not check the name. Reading Status makes it
                // query the service manager, so a missing service throws here and becomes null.
                ServiceProcess.ServiceController controller = new ServiceProcess.ServiceController(serviceName);
                ServiceProcess.ServiceControllerStatus status = controller.Status;
                return controller;
            }
            catch { return null; }
        }
        private static string EscapeWql(string value)
        {
            if (value == null)
                return null;
            // Backslashes are doubled first, so the backslashes added before quotes are not
            // doubled again: a'b becomes a\'b and a\b becomes a\\b.
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
        public static string Description(ServiceState state)
        {
            switch (state)
            {
                // Any state without its own case, including values outside the enum, falls to
                // Unknown.
                default: return "Unknown";
                case ServiceState.Running: return "Running";
                case ServiceState.Stopped: return "Not Running";
                case ServiceState.NotInstalled: return "Not Installed";
            }
        }
        #endregion HELPERS

        #region Recovery

        public enum RecoverAction
        {
            None = 0,
            Restart = 1,
            Reboot = 2,
            RunCommand = 3
        }

        /// <summary>
        /// Builds three type/delay pairs with zero delay in an unmanaged buffer of 6 ints at 4
        /// bytes each, and points the failure-actions block at it with a reset period of 0. It then
        /// opens the service manager and the service and passes the block to ChangeServiceConfig2.
        /// The buffer is freed after the call, and the native result is returned unchanged.
        /// </summary>
        public static bool ModifyRecovery(string serviceName, RecoverAction firstAction, RecoverAction secondAction, RecoverAction subsequentActions)
        {
            var actions = new int[] { (int)firstAction, 0, (int)secondAction, 0, (int)subsequentActions, 0 };

            IntPtr ptr = Marshal.AllocHGlobal(actions.Length * 4);
            Marshal.Copy(actions, 0, ptr, actions.Length);

            ServiceFailureActions sfa = new ServiceFailureActions()
            {
                cActions = 3, // count of the Actions array
                dwResetPeriod = 0,
                lpCommand = null, // command is ignored
                lpRebootMsg = null, // message is ignored
                lpsaActions = ptr // array of actions
            };

            var scMan = OpenSCManager(null, null, 983103);
            var service = OpenService(
                scMan,
                serviceName,
                983551// 983551 for change configuration
            );

            bool result = ChangeServiceFailureActions(
                service,
                2, // info level
                ref sfa // actions structure
            );
            Marshal.FreeHGlobal(ptr);
            return result;
        }

        #endregion RECOVERY
    }
}
