/*
 * Holds application-wide constants for the rest of the program: name and version strings, file and
 * folder paths built under Core.UserDataFolder, and shared fonts, colors and a timeout.
 */
using System;
using Nordafen.Common.Core;
using System.IO;
using System.Drawing;

namespace PointPerfectViewer
{
    public static class AC
    {
        public const string AppName = "TruPrecision";
        public const string AppVersion = "1.6";
        public const string F9Name = "F9";
        public const string D9Name = "D9";

        private static string ExecutableFolder
        {
            get
            {
                return Core.StartupFolder;
            }
        }

        public static string DefaultConfigFilename
        {
            get
            {
                return "Default";
            }
        }

        /// <summary>
        /// Computed on each read by joining Core.UserDataFolder with "Configurations", so it
        /// follows any change to that folder; nothing here creates the directory.
        /// </summary>
        public static string ConfigurationFolder
        {
            get 
            {
                return Path.Combine(Core.UserDataFolder, "Configurations");
            }
        }

        public static string OfflineLbandKeysFilename
        {
            get
            {
                // A full file path, not a folder: the file sits directly in Core.UserDataFolder,
                // beside the Configurations and Logs subfolders.
                return Path.Combine(Core.UserDataFolder, "lbandkeys.bin");
            }
        }

        public static string DataFolder
        {
            get
            {
                return Core.UserDataFolder;
            }
        }

        public static string LogFolder
        {
            get
            {
                return Path.Combine(Core.UserDataFolder, "Logs");
            }
        }

        /// <summary>
        /// Created once when the class is first used and shared by every caller, so disposing it
        /// would break everyone else that uses it.
        /// </summary>
        public static Font DefaultFont { get; } = new Font("Open Sans", 8.25F, FontStyle.Regular);

        public static Font HeaderFont { get; } = new Font("Open Sans", 14F, FontStyle.Bold);

        public static Color PrimaryColor { get; } = Color.SteelBlue;

        public static Color SecondaryColor { get; } = Color.FromArgb(238, 242, 246);

        public static Color WarningColor { get; } = Color.IndianRed;

        /// <summary>
        /// Fixed at 10 seconds and read-only, so every user of AC sees the same value.
        /// </summary>
        public static TimeSpan CorrectionsTimeout { get; } = TimeSpan.FromSeconds(10);
    }
}
