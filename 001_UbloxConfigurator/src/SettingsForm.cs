/*
 * Edits the saved COM port number, starting from CPU.S.ComPort. On OK, only an integer is
 * accepted: settings are saved and the form closes with DialogResult.OK. Otherwise a message is
 * shown and the form stays open.
 */
using System;
using System.Windows.Forms;
using Nordafen.Common.Core;
using Nordafen.Common.GUI;

namespace UbloxConfigurator
{
	public partial class SettingsForm : PopupForm
	{
		public SettingsForm()
		{
			InitializeComponent();
			_comPortWrapper.Control.Text = CPU.S.ComPort.ToString();
		}

		private void OnOkClicked(object sender, EventArgs e)
		{
			if(!int.TryParse(_comPortWrapper.Control.Text, out var newComPort))
			{
				MyMessageBox.Show("Invalid COM port.");
				return;
			}

			CPU.S.ComPort = newComPort;
            CPU.S.Save();

            DialogResult = DialogResult.OK;
			Close();
		}
	}
}
