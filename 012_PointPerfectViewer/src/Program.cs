/*
 * Entry point that sets the application properties and the settings parsed from the command line,
 * enables visual styles, then blocks in CPU.Instance.Run; SingleInstance.Stop runs once that
 * returns.
 */
using Current;
using System;
using System.Windows.Forms;
using Nordafen.Common.Core;

namespace PointPerfectViewer {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            Core.Properties = new Nordafen.Common.Core.ApplicationProperties(
                false,
                AC.AppName,
                false
            );

            Core.Settings = ArgSettings.Parse(args);           

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            CPU.Instance.Run();

            SingleInstance.Stop();
        }
    }
}
