using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;

namespace Nordafen.Common.Core
{
    /// <summary>
    /// Application-wide state: the properties and command-line settings the program sets at start,
    /// its folders and the elevation helpers. Elevation is a Windows matter; elsewhere the
    /// process is never elevated and never asks to be.
    /// </summary>
    public static class Core
    {
        public static ApplicationProperties Properties { get; set; }

        public static ArgSettings Settings { get; set; }

        /// <summary>
        /// The folder the program was started from.
        /// </summary>
        public static string StartupFolder
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// A per-user folder named after the application, created on first use.
        /// </summary>
        public static string UserDataFolder
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Properties.ApplicationName);
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        public static bool IsVistaOrNewer
        {
            get { return IsWindows && Environment.OSVersion.Version.Major >= 6; }
        }

        public static bool IsElevated
        {
            get
            {
                if (!IsWindows)
                    return false;
                using (var identity = WindowsIdentity.GetCurrent())
                    return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// Starts this program again with administrator rights and the same arguments; with
        /// addElevateFlag the elevate flag is added so that the new process does not ask again.
        /// </summary>
        public static void RunAsAdmin(string[] args, bool addElevateFlag)
        {
            var arguments = args.Select(a => "\"" + a + "\"").ToList();
            if (addElevateFlag)
                arguments.Add(ArgSettings.ElevateArgument);

            var info = new ProcessStartInfo(Assembly.GetEntryAssembly().Location, string.Join(" ", arguments));
            info.UseShellExecute = true;
            info.Verb = "runas";
            Process.Start(info);
        }

        /// <summary>
        /// Moves (or with move false, copies) a file left in the startup folder by an older version
        /// into the user data folder. A file already in the user data folder is kept.
        /// </summary>
        public static void MigrateFile(string name, bool move)
        {
            string source = Path.Combine(StartupFolder, name);
            string target = Path.Combine(UserDataFolder, name);
            if (!File.Exists(source) || File.Exists(target))
                return;

            if (move)
                File.Move(source, target);
            else
                File.Copy(source, target);
        }
    }
}
