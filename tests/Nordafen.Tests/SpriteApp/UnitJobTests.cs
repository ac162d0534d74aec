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
                Harness.Pump(() => false, 300);
                m = Harness.Run(IOManager.WriteToSprite);
                Assert.True(m.Result, m.Message);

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
            var info = new InfoDialog();
            try
            {
                info.Show();
                Assert.True(Harness.Pump(() => info.Controls[0].Text != "Reading...", 10000));
                Assert.Equal("Sprite Version: 0.2.35\nESN: 4001234567", info.Controls[0].Text);
            }
            finally { info.Close(); Harness.Stop(unit); }
        }

        [Fact]
        public void OrientationAfterOpeningAFile()
        {
            var unit = Unit();
            try
            {
                string error;
                Assert.True(IOManager.ReadFromFile(Harness.Data("unit.spr"), out error), error);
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
            string csv = Path.GetTempFileName();
            File.Delete(csv);
            try
            {
                using (var sid = new SystemIdDialog())
                {
                    sid.Show();
                    var getNew = Harness.Find(sid, "_getNewButton");
                    Assert.True(Harness.Pump(() => getNew.Enabled, 10000));
                    Harness.Find(sid, "_customerIdTextBox").Text = "1234";
                    ((ComboBox)Harness.Find(sid, "_featuresComboBox")).SelectedIndex = 4;
                    ((Button)getNew).PerformClick();
                    string pending = Harness.Find(sid, "_pendingSystemIdTextBox").Text;
                    Assert.Equal(96, pending.Length);
                    Assert.StartsWith("81", pending);
                    Harness.Find(sid, "_keyRequestFileSelector").Text = csv;
                    ((Button)Harness.Find(sid, "_requestAuthKeyButton")).PerformClick();

                    var rows = File.ReadAllLines(csv);
                    Assert.Equal("Timestamp,Radio ESN,System ID,Authentication Key", rows[0]);
                    var row = rows[1].Split(',');
                    Assert.StartsWith("01", row[1]);
                    Assert.Equal(pending, row[2]);
                    sid.Close();
                }
                using (var com = new CommissionDialog())
                {
                    com.Show();
                    var write = Harness.Find(com, "_writeAuthKeyButton");
                    Assert.True(Harness.Pump(() => write.Enabled, 10000));
                    Harness.Find(com, "_authKeyTextBox").Text = new string('5', 48);
                    ((Button)write).PerformClick();
                    Assert.Equal("Failed to commission the Sprite: The authentication key given is invalid.",
                        Harness.Find(com, "_statusLabel").Text);
                    com.Close();
                }
            }
            finally { File.Delete(csv); Harness.Stop(unit); }
        }
    }
}
