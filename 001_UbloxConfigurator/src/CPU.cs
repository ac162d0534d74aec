/*
 * Runs the main window through one shared instance, gives static access to its settings and form,
 * saves settings when the window closes, and sends log messages and actions to the window's UI
 * thread.
 */
using System;
using System.Windows.Forms;

namespace UbloxConfigurator
{
    public class CPU
    {
        internal Properties.Settings Settings { get; } = Properties.Settings.Default;
        public static CPU Instance { get; } = new CPU();
        internal static Properties.Settings S => Instance.Settings;
        internal static MainForm Form => Instance._mainForm;
        private MainForm _mainForm;

        public void Run()
        {
            _mainForm = new MainForm();
            // Subscribed before Application.Run blocks, so settings get saved when the window
            // closes.
            _mainForm.FormClosed += (s, e) => OnShutdown();
            Application.Run(_mainForm);
        }

        private void OnShutdown()
        {
            Settings.HasRunOnce = true;
            Settings.Save();
        }

        public static void Log(UCLog log, string message)
        {
            // Messages are dropped until Run has created the form.
            Instance._mainForm?.Messages?.DisplayMessage(log, message);
        }

        public static void Invoke(Action action)
        {
            var mform = Instance._mainForm;
            // With no form yet, the action runs at once on the caller's thread; BeginInvoke queues
            // it without waiting.
            if (mform?.InvokeRequired == true)
                mform.BeginInvoke(action);
            else
                action();
        }
    }
}
