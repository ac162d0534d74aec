/*
 * Checks the configurator's file jobs and its polygon file parser. A parameter file that is opened
 * and saved again must match line for line. Altered copies must be refused with a given message,
 * and a value that fails validation must stop a save. Polygon files must parse into the same
 * points under any culture. Every test except the polygon one goes through the shared main window,
 * so any control a test changes must be put back.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using SpriteConfigurator;
using System.Windows.Forms;
using Nordafen.SpriteLib.Config;
using Nordafen.SpriteLib.Protocol;
using Xunit;

namespace Nordafen.Tests.SpriteApp
{
    [Collection("SpriteApp")]
    public class FileJobTests
    {
        /// <summary>
        /// Lines starting with DATE_MODIFIED are dropped so the comparison ignores them; every
        /// other line must match in order.
        /// </summary>
        static string[] Body(string file)
        {
            return File.ReadAllLines(file).Where(l => !l.StartsWith("DATE_MODIFIED")).ToArray();
        }

        [Fact]
        public void OpenThenSaveGivesTheSameFile()
        {
            Harness.Start();
            // GetTempFileName creates an empty file, which the save overwrites and the finally
            // block deletes.
            string error = null, saved = Path.GetTempFileName();
            try
            {
                Assert.True(Harness.Ui(() => IOManager.ReadFromFile(Harness.Data("unit.spr"), out error)), error);
                // Because the condition never holds, this is a fixed 500 ms wait with the UI
                // thread running.
                Harness.Pump(() => false, 500);
                Assert.Equal(SpritePlatform.Gob, MainForm.ParameterSet.Platform);
                Assert.Equal("0.2.35", MainForm.ParameterSet.Version.ToString());

                Assert.True(Harness.Ui(() => IOManager.WriteToFile(saved, out error)), error);
                Assert.Equal(Body(Harness.Data("unit.spr")), Body(saved));
            }
            finally { File.Delete(saved); }
        }

        /// <summary>
        /// Each case replaces every occurrence of one text in a copy of unit.spr and expects an
        /// error that starts with the given message.
        /// </summary>
        [Theory]
        [InlineData("FIRMWARE_PLATFORM=Gob", "FIRMWARE_PLATFORM=Toaster", "Could not get version from file")]
        [InlineData("FIRMWARE_PLATFORM=Gob", "FIRMWARE_PLATFORM=TagNode", "Incompatible platform")]
        [InlineData("0900=", "0900:", "Failed to parse line: 0900:")]
        public void WrongFileIsRefused(string from, string to, string message)
        {
            Harness.Start();
            string error = null, file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, File.ReadAllText(Harness.Data("unit.spr")).Replace(from, to));
                Assert.False(Harness.Ui(() => IOManager.ReadFromFile(file, out error)));
                Assert.StartsWith(message, error);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void SaveRefusesAnInvalidValue()
        {
            Harness.Start();
            string error = null;
            Assert.True(Harness.Ui(() => IOManager.ReadFromFile(Harness.Data("unit.spr"), out error)), error);
            Harness.Pump(() => false, 500);
            // The user types a value that is no number into Suspend Time (PTT).
            var box = MainForm.ParameterSet.Get(new ParameterId(0x25, 2)).Control.Controls.OfType<TextBox>().First();
            Harness.Ui(() => box.Text = "soon");
            Assert.False(Harness.Ui(() => IOManager.WriteToFile(Path.GetTempFileName(), out error)));
            Assert.Equal("Could not validate control values", error);
            Assert.Contains("Suspend Time", Harness.CloseWindow("Validation Error"));
            // Every test in the collection shares the main window, so the invalid text is replaced
            // by a number before the next test runs.
            Harness.Ui(() => box.Text = "0");
        }

        [Fact]
        public void PolygonFileIsReadIntoSlotsAndEncoded()
        {
            var polygons = SpritePolygon.Parse(Harness.Data("fences.sprpoly")).ToList();

            Assert.Equal(new[] { 0, 2 }, polygons.Select(p => p.Slot));
            Assert.Equal(new ushort[] { 100, 101 }, polygons.Select(p => p.ID));
            Assert.Equal(12345u, polygons[1].Signature);
            Assert.True(polygons[0].OnEnter && polygons[0].OnExit && !polygons[1].OnEnter);
            // flags, count, pad, 8 bytes a point, CRC-32
            byte[] b = polygons[1].ToBytes();
            // Four header bytes, four points of 8 bytes each and a 4-byte CRC make 40 bytes.
            Assert.Equal(4 + 4 * 8 + 4, b.Length);
            Assert.Equal(new byte[] { 0, 2, 4, 0 }, b.Take(4));

            // A user whose culture writes decimal commas reads the same points from the file.
            var culture = CultureInfo.CurrentCulture;
            try
            {
                // nb-NO writes decimals with a comma, so points that match here show the parser
                // does not follow the current culture.
                CultureInfo.CurrentCulture = new CultureInfo("nb-NO");
                Assert.Equal(polygons[1].Points.Select(p => (p.Value1, p.Value2)), SpritePolygon.Parse(Harness.Data("fences.sprpoly")).ToList()[1].Points.Select(p => (p.Value1, p.Value2)));
            }
            finally
            {
                // Restored in finally so a failed assertion does not leave later tests running
                // under nb-NO.
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
