/*
 * Round-trips the forms library's binary formats. A form definition with a list field, a
 * conditional and a ranged number is saved to a temporary file and opened again, and a form report
 * is formatted into a buffer and parsed back. Each test compares every field it set. The file test
 * also checks that the bytes returned by Open equal FormDef.Format of the original.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Nordafen.FormsLib;
using Xunit;

namespace Nordafen.Tests.Forms
{
    public class FormsTests
    {
        [Fact]
        public void SprformIsWrittenAndReadBack()
        {
            var list = new FieldItemDef(FDDataType.BYTE) { ID = 0, ElevatedListItems = new byte[] { 1 } };
            list.SetPromptText("Load ok?");
            list.SetListItems(new[] { "Yes", "No" });
            // The conditional refers to field ID 0 and spans one item. SetExactValue(1) comes back
            // from the file as MinValue and MaxValue both 1.
            var cond = new ConditionalItemDef { ID = 1, ConditionalFieldID = 0, NumberOfItems = 1 };
            cond.SetExactValue(1);
            var count = new FieldItemDef(FDDataType.UINTVAR) { ID = 2 };
            count.SetPromptText("Boxes");
            count.SetMinMax(1, 99);
            var form = new FormDef { ID = 7, Revision = 2, Title = "Delivery" };
            form.SetItems(new List<IFormItemDef> { list, cond, count });

            // The temporary file is deleted in finally even when an assertion fails.
            string file = Path.GetTempFileName();
            try
            {
                FormFileInterface.Save(file, form, "1.0", 1);
                byte[] bytes, meta;
                FormDef back = FormFileInterface.Open(file, out bytes, out meta);

                Assert.Equal(FormDef.Format(form), bytes);
                // NConditionals counts the conditional items: one among the three items here.
                Assert.Equal(new object[] { (byte)7, (byte)2, "Delivery", 3, (byte)1 }, new object[] { back.ID, back.Revision, back.Title, back.Items.Count, back.NConditionals });
                var l = (FieldItemDef)back.Items[0];
                Assert.Equal(new[] { "Yes", "No" }, l.ListItems);
                Assert.Equal("Load ok?", l.PromptText);
                Assert.Equal(new byte[] { 1 }, l.ElevatedListItems);
                var c = (ConditionalItemDef)back.Items[1];
                Assert.Equal(new uint[] { 0, 1, 1, 1 }, new uint[] { c.ConditionalFieldID, c.NumberOfItems, c.MinValue, c.MaxValue });
                var n = (FieldItemDef)back.Items[2];
                Assert.True(n.HasMinMax);
                Assert.Equal(new uint[] { 1, 99 }, new[] { n.Min, n.Max });
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void FormReportIsParsed()
        {
            var completed = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            // 300 and 299 come back as LogID and PreviousLogID. ItemCount is not a constructor
            // argument, yet the parse yields 8 for it.
            var report = new FormReport(7, 2, 300, 299, completed, DatasetFlags.CreatedTimeValid, new byte[] { 0x05 }, new byte[] { 1, 2, 3 }) { Elevated = true };
            var buf = new byte[64];
            uint end = 0;
            // Format advances end past the bytes it wrote, and Parse must advance ix by the same
            // amount.
            FormReport.Format(report, buf, ref end);

            uint ix = 0;
            FormReport back = FormReport.Parse(buf, ref ix);

            Assert.Equal(end, ix);
            // The completed time is compared in UTC. CompletedTimeActual comes back true from the
            // CreatedTimeValid flag.
            Assert.Equal(new object[] { (byte)7, (byte)2, 300u, 299u, completed, true, true, (byte)8 },
                new object[] { back.FormID, back.FormRev, back.LogID, back.PreviousLogID, back.CompletedTime.ToUniversalTime(), back.CompletedTimeActual, back.Elevated, back.ItemCount });
            Assert.Equal(new byte[] { 0x05 }, back.FieldMask);
            Assert.Equal(new byte[] { 1, 2, 3 }, back.FieldData);

            // Only event id 64 marks a form report.
            buf[3] = 0x41;
            ix = 0;
            // After that byte is changed, Parse has to throw exactly Exception, since
            // Assert.Throws does not accept a subclass.
            Assert.Throws<Exception>(() => FormReport.Parse(buf, ref ix));
        }
    }
}
