/*
 * Edits the UART baud rate of a UbxCfgPrt message through a SmartComboBox. The box is filled from
 * a fixed list of rates, each labelled with its decimal text. SetControlValues selects the stored
 * rate and GetControlValues writes the selection back; no other UbxCfgPrt field is touched here.
 */
using Nordafen.Common.Utility;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using static Nordafen.Ublox.Protocol.UBClassID;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using Nordafen.Common.Controls;

namespace UbloxConfigurator.Controls
{
    public class CfgPrtControl : CfgGroupBase
    {
        public CfgPrtControl() : base(CFG_PRT, "UART Port")
        {
            InitializeComponent();

            _smartComboBox = new SmartComboBox<uint>(_wBaudrate.Control, (x) => x.ToString());
            _smartComboBox.AddMAny(BaudrateOptions);
        }

        /// <summary>
        /// The list is static, so all instances share these nine rates and it can be read without
        /// an instance.
        /// </summary>
        public static uint[] BaudrateOptions { get; } = new uint[] { 4800, 9600,
                                                                     19200, 38400,
                                                                     57600, 115200,
                                                                     230400, 460800, 921600 };

        public SmartComboBox<uint> _smartComboBox;

        public override void SetControlValues(ParamSet ps)
        {
            var v = ps.GetValues<UbxCfgPrt>();

            _smartComboBox.SetSelection(v.BaudRate);
        }

        public override void GetControlValues(ParamSet ps)
        {
            var v = ps.GetValues<UbxCfgPrt>();

            // Only BaudRate changes; the other members of the object from the ParamSet are left as
            // they were.
            v.BaudRate = _smartComboBox.GetSelection();
        }

        // Overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private Nordafen.Common.Controls.ComboBoxWrapper _wBaudrate;

        private void InitializeComponent()
        {
            this._wBaudrate = new Nordafen.Common.Controls.ComboBoxWrapper();
            this.SuspendLayout();
            // 
            // _wBaudrate
            // 
            this._wBaudrate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wBaudrate.ControlWeight = 0.3F;
            this._wBaudrate.DisplayName = "Baudrate";
            this._wBaudrate.Dock = System.Windows.Forms.DockStyle.Top;
            this._wBaudrate.Location = new System.Drawing.Point(0, 52);
            this._wBaudrate.Name = "_wBaudrate";
            this._wBaudrate.Size = new System.Drawing.Size(788, 26);
            this._wBaudrate.TabIndex = 1;
            // 
            // CfgPrtControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._wBaudrate);
            this.Name = "CfgPrtControl";
            this.Size = new System.Drawing.Size(788, 215);
            this.Controls.SetChildIndex(this._wBaudrate, 0);
            this.ResumeLayout(false);
        }
    }
}
