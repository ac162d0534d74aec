/*
 * Starts the Windows Forms application. It sets core properties and parses settings from the
 * arguments, relaunches elevated when needed, migrates the settings and log files, then runs the
 * main form.
 */
using System;
using System.Windows.Forms;
using Nordafen.Common.Core;

namespace SpriteConfigurator {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            Core.Properties = new ApplicationProperties(false, AC.APP_FOLDER_NAME);
            Core.Settings = ArgSettings.Parse(args);
            // Relaunches with administrator rights and exits only when elevation is required, the
            // process is not elevated, the parsed elevate flag is unset and the OS is Vista or
            // newer.
            if (Core.Properties.RequiresElevatedPrivileges && !Core.IsElevated && !Core.Settings.ElevateFlag && Core.IsVistaOrNewer) {
                Core.RunAsAdmin(args, true);
                return;
            }
            MigrateFiles();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
        static private void MigrateFiles() {
            Core.MigrateFile(AppSettings.SETTINGS_FILENAME, true);
            Core.MigrateFile("Debug_log.txt", true);
            Core.MigrateFile("Comm Layer_log.txt", true);
            Core.MigrateFile("UDP Layer_log.txt", true);
        }
    }
}
