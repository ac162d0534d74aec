/*
 * Starts the application: it registers the app properties and command-line settings with Core,
 * applies WinForms visual styles, then hands control to CPU.Instance.Run.
 */
using System;
using System.Windows.Forms;
using Nordafen.Common.Core;

namespace UbloxConfigurator
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Core.Properties = new ApplicationProperties(false, AC.AppName, true);
            Core.Settings = ArgSettings.Parse(args);

            Application.EnableVisualStyles();
            // Both WinForms calls must come before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            CPU.Instance.Run();
        }
    }
}
