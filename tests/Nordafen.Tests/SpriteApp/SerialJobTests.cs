using System;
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
            AppSettings.ComPort = 41;
            var unit = Harness.StandIn("sprite_serial.py", string.Format("--link {0} --com 41 --dir \"{1}\" --table \"{2}\"",
                link, Environment.CurrentDirectory, Harness.Root + "/stubs/sprite_unit/" + table + ".txt"));
            try
            {
                var m = Harness.Run(IOManager.ReadFromSprite);
                Assert.True(m.Result, m.Message);
                Assert.Equal(platform, MainForm.ParameterSet.Platform);

                // CAS checks its station address before writing it: the user is asked and overwrites.
                string asked = null;
                var address = platform == SpritePlatform.Cas ? MainForm.ParameterSet.Get(new ParameterId((uint)PType.STA_ADDRESS, 0)) : null;
                if (address != null)
                    address.Value = new DataUnion { UInt = 100 };
                using (Harness.WhenShown("Parameter Conflict Warning", f =>
                {
                    asked = f.Text;
                    f.Controls.Find("_overwriteButton", true).Cast<Button>().Single().PerformClick();
                }))
                {
                    Harness.Pump(() => false, 300);
                    m = Harness.Run(IOManager.WriteToSprite);
                }
                Assert.True(m.Result, m.Message);

                if (address != null)
                {
                    Assert.Equal("Parameter Conflict Warning: " + address.Def.Name, asked);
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
