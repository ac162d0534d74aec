using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Nordafen.Common.Utility;
using Nordafen.SpriteLib.Config;
using Nordafen.SpriteLib.Protocol;
using SpriteConfigurator;
using Xunit;

namespace Nordafen.Tests.SpriteApp
{
    /// <summary>
    /// The unit jobs over UDP against stubs/sprite_unit.py (radio IP 127.0.0.5; the program binds
    /// 127.0.0.6:4066).
    /// </summary>
    [Collection("SpriteApp")]
    public class UnitJobTests
    {
        static System.Diagnostics.Process Unit()
        {
            Harness.Start();
            AppSettings.SetRadioIpAddress(IPAddress.Parse("127.0.0.5"));
            AppSettings.ReadPlatform = SpritePlatform.Gob;
            return Harness.StandIn("sprite_unit.py", "--host 127.0.0.5 --features 3");
        }

        /// <summary>
        /// Looks up the parameter set the last read left in MainForm, so it is meaningful only
        /// after a read from the unit or a file.
        /// </summary>
        static Parameter Param(uint primary, uint secondary)
        {
            return MainForm.ParameterSet.Get(new ParameterId(primary, secondary));
        }

        [Fact]
        public void ReadWriteAndReadBack()
        {
            var unit = Unit();
            try
            {
                var m = Harness.Run(IOManager.ReadFromSprite);
                Assert.True(m.Result, m.Message);
                Assert.Equal(SpriteFeatureSet.Telematics, MainForm.ParameterSet.Features);

                Param(9, 0).Value = new DataUnion { UInt = 4005 };    // Base UDP Port
                // A condition that never holds makes Pump a plain 300 ms wait between the edit and
                // the write, with the UI thread free to run.
                Harness.Pump(() => false, 300);
                m = Harness.Run(IOManager.WriteToSprite);
                Assert.True(m.Result, m.Message);

                // Overwriting the local value with 1 means the 4005 asserted below can only have
                // come back from the unit.
                Param(9, 0).Value = new DataUnion { UInt = 1 };
                m = Harness.Run(IOManager.ReadFromSprite);
                Assert.True(m.Result, m.Message);
                Assert.Equal(4005u, Param(9, 0).Value.UInt);
            }
            finally { Harness.Stop(unit); }
        }

        [Fact]
        public void InfoShowsVersionAndEsn()
        {
            var unit = Unit();
            var info = Harness.Ui(() => { var d = new InfoDialog(); d.Show(); return d; });
            try
            {
                // Polls the first control's text on the UI thread every 20 ms until it no longer
                // reads Reading..., and gives up after 10 s.
                Assert.True(Harness.Pump(() => Harness.Ui(() => info.Controls[0].Text) != "Reading...", 10000));
                Assert.Equal("Sprite Version: 0.2.35\nESN: 4001234567", Harness.Ui(() => info.Controls[0].Text));
            }
            finally { Harness.Ui(() => info.Close()); Harness.Stop(unit); }
        }

        [Fact]
        public void OrientationAfterOpeningAFile()
        {
            var unit = Unit();
            try
            {
                string error = null;
                Assert.True(Harness.Ui(() => IOManager.ReadFromFile(Harness.Data("unit.spr"), out error)), error);
                // The expected MD_TILT_REF packs x 10, y -10 and roll 1 as the bytes 0x0A, 0xF6
                // (-10 as a signed byte) and 0x01, giving 0x000AF601.
                var m = Harness.Run(IOManager.GetOrientation);
                Assert.True(m.Result, m.Message);
                // x 10, y -10, roll 1 packed 0x00XXYYRR
                Assert.Equal(0x000AF601u, Param((uint)PType.MD_TILT_REF, 0).Value.UInt);
            }
            finally { Harness.Stop(unit); }
        }

        [Fact]
        public void NewSystemIdGoesToTheKeyRequestFileAndTheUnitRefusesTheKey()
        {
            var unit = Unit();
            // GetTempFileName creates the file, so it is deleted at once to leave a path with no
            // file. The header row asserted below must then be one the dialog wrote.
            string csv = Path.GetTempFileName();
            File.Delete(csv);
            try
            {
                var sid = Harness.Ui(() => { var d = new SystemIdDialog(); d.Show(); return d; });
                var getNew = (Button)Harness.Ui(() => Harness.Find(sid, "_getNewButton"));
                Assert.True(Harness.Pump(() => Harness.Ui(() => getNew.Enabled), 10000));
                // Filling the fields, clicking and reading the pending id all run in one Ui call,
                // on the thread that owns the controls.
                string pending = Harness.Ui(() =>
                {
                    Harness.Find(sid, "_customerIdTextBox").Text = "1234";
                    ((ComboBox)Harness.Find(sid, "_featuresComboBox")).SelectedIndex = 4;
                    getNew.PerformClick();
                    string id = Harness.Find(sid, "_pendingSystemIdTextBox").Text;
                    Harness.Find(sid, "_keyRequestFileSelector").Text = csv;
                    ((Button)Harness.Find(sid, "_requestAuthKeyButton")).PerformClick();
                    sid.Close();
                    return id;
                });
                Assert.Equal(96, pending.Length);
                Assert.StartsWith("81", pending);
                var rows = File.ReadAllLines(csv);
                Assert.Equal("Timestamp,Radio ESN,System ID,Authentication Key", rows[0]);
                // Columns follow the header: index 1 is the radio ESN and index 2 the system id,
                // which must equal the pending id the dialog showed.
                var row = rows[1].Split(',');
                Assert.StartsWith("01", row[1]);
                Assert.Equal(pending, row[2]);

                var com = Harness.Ui(() => { var d = new CommissionDialog(); d.Show(); return d; });
                var write = (Button)Harness.Ui(() => Harness.Find(com, "_writeAuthKeyButton"));
                Assert.True(Harness.Pump(() => Harness.Ui(() => write.Enabled), 10000));
                string status = Harness.Ui(() =>
                {
                    Harness.Find(com, "_authKeyTextBox").Text = new string('5', 48);
                    write.PerformClick();
                    string text = Harness.Find(com, "_statusLabel").Text;
                    com.Close();
                    return text;
                });
                Assert.Equal("Failed to commission the Sprite: The authentication key given is invalid.", status);
            }
            finally { File.Delete(csv); Harness.Stop(unit); }
        }
    }

    /// <summary>
    /// Read and write over each serial link against stubs/sprite_serial.py (a pty linked as COMn in
    /// the working folder; the test run preloads stubs/ptyshim.so), and Read Channel from
    /// stubs/mototrbo_radio.py.
    /// </summary>
    [Collection("SpriteApp")]
    public class SerialJobTests
    {
        [Theory]
        [InlineData("packet", "NonIp-4.2.34", SpritePlatform.NonIp)]
        [InlineData("packet", "Cas-1.1.0", SpritePlatform.Cas)]
        [InlineData("map27", "TaitMpt-5.1.2", SpritePlatform.TaitMpt)]
        [InlineData("zalnodor", "Nexedge-0.8.0", SpritePlatform.Nexedge)]
        public void ReadAndWrite(string link, string table, SpritePlatform platform)
        {
            Harness.Start();
            AppSettings.ReadPlatform = platform;
            AppSettings.ComPort = 47;
            var unit = Harness.StandIn("sprite_serial.py", string.Format("--link {0} --com 47 --dir \"{1}\" --table \"{2}\"",
                link, Environment.CurrentDirectory, Harness.Root + "/stubs/sprite_unit/" + table + ".txt"));
            try
            {
                var m = Harness.Run(IOManager.ReadFromSprite);
                Assert.True(m.Result, m.Message);
                Assert.Equal(platform, MainForm.ParameterSet.Platform);

                // CAS checks its station address before writing it: the user is asked and overwrites.
                string asked = null;
                // Only CAS gets an address to change. For the other platforms address stays null
                // and the conflict checks below are skipped.
                var address = platform == SpritePlatform.Cas ? MainForm.ParameterSet.Get(new ParameterId((uint)PType.STA_ADDRESS, 0)) : null;
                if (address != null)
                    address.Value = new DataUnion { UInt = 100 };
                // The timer is set before the write because the conflict window appears while the
                // worker runs; its tick clicks Overwrite on the UI thread. For the other platforms
                // it never fires.
                var answer = Harness.WhenShown("Parameter Conflict Warning", f =>
                {
                    asked = f.Text;
                    f.Controls.Find("_overwriteButton", true).Cast<Button>().Single().PerformClick();
                });
                Harness.Pump(() => false, 300);
                m = Harness.Run(IOManager.WriteToSprite);
                // Disposed on the UI thread so a timer that never fired cannot act on a window in
                // a later test.
                Harness.Ui(() => answer.Dispose());
                Assert.True(m.Result, m.Message);

                if (address != null)
                {
                    Assert.Equal("Parameter Conflict Warning: " + address.Def.Name, asked);
                    // Resetting to 1 and reading again shows that the written 100 reached the
                    // unit.
                    address.Value = new DataUnion { UInt = 1 };
                    m = Harness.Run(IOManager.ReadFromSprite);
                    Assert.True(m.Result, m.Message);
                    Assert.Equal(100u, address.Value.UInt);
                }
            }
            finally { Harness.Stop(unit); }
        }

        [Fact]
        public void ReadChannelShowsTheRadiosZoneAndChannel()
        {
            Harness.Start();
            AppSettings.SetRadioIpAddress(IPAddress.Parse("127.0.0.5"));
            var radio = Harness.StandIn("mototrbo_radio.py", "--host 127.0.0.5 --zone 2 --channel 7");
            try
            {
                var m = Harness.Run(IOManager.GetZoneChannel);
                Assert.True(m.Result, m.Message);
                Assert.EndsWith("Zone ID = 2, Channel ID = 7.", m.Message);
            }
            finally { Harness.Stop(radio); }
        }
    }
}
