/*
 * Saves a form definition to a text file and reads it back. Save first formats the form and its
 * metadata to bytes and writes them as hex key=value lines. It then adds a readable summary of
 * each item and a delimited table of the field items. Open reads only the hex form and metadata
 * lines and ignores everything else, rebuilding the form by parsing those bytes. The readable
 * sections therefore have no effect on loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Nordafen.Common.Utility;

namespace Nordafen.FormsLib
{
    public static class FormFileInterface
    {
        public const string FileFilter = "Sprite forms (*.sprform)|*.sprform";
        public const string FileExension = "sprform";

        const string IND_APP_VERSION = "APP_VERSION1";
        const string IND_FORM_VERSION = "APP_VERSION2";
        const string IND_DATETIME = "DATE_MODIFIED";
        const string IND_FORMATTED = "FORMATTED";
        const string IND_FORM_TITLE = "FORM_TITLE";
        const string IND_FORM_ID = "FORM_ID";
        const string IND_FORM_REVISION = "FORM_REVISION";
        const string IND_FORMATTED_ARRAY = "AS_ARRAY";
        const string IND_METADATA = "METADATA";

        public static void Save(string filename, FormDef ff, string appVersion, int formVersion)
        {
            Byte[] bytes;
            Byte[] metaData;
            try
            {
                // Formatting happens before the file is opened, so a failure here leaves any
                // existing file untouched; only the original message is kept, not the exception
                // itself.
                bytes = FormDef.Format(ff);
                metaData = ff.FormatMetaData();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Could not format the form [Error: {0}]", ex.Message));
            }

            // Passing false for append overwrites any existing file.
            using (var sw = new StreamWriter(filename, false))
            {
                sw.WriteLine(string.Format("{0}={1}", IND_APP_VERSION, appVersion));
                sw.WriteLine(string.Format("{0}={1}", IND_FORM_VERSION, formVersion));
                sw.WriteLine(string.Format("{0}={1}", IND_DATETIME, DateTime.Now));
                // The same bytes are written twice: as one hex string, which Open reads back, and
                // as a comma-separated list of 0x values.
                sw.WriteLine(string.Format("{0}={1}", IND_FORMATTED, Conversions.ToHexString(bytes)));
                sw.WriteLine(string.Format("{0}={1}", IND_FORMATTED_ARRAY, ToByteArrayFormat(bytes)));
                sw.WriteLine(string.Format("{0}={1}", IND_METADATA, Conversions.ToHexString(metaData)));
                sw.WriteLine();
                sw.WriteLine(string.Format("{0}={1}", IND_FORM_TITLE, ff.Title));
                sw.WriteLine(string.Format("{0}={1}", IND_FORM_ID, ff.ID));
                sw.WriteLine(string.Format("{0}={1}", IND_FORM_REVISION, ff.Revision));
                sw.WriteLine();
                foreach (var item in ff.Items)
                {
                    if (item is FieldItemDef)
                    {
                        var fi = item as FieldItemDef;
                        sw.WriteLine(string.Format("[Field Data #{0}]", fi.ID));
                        // The comparison is exact, so a prompt rule with STR plus any other bit is
                        // listed as hidden.
                        if (fi.PromptRules == FDPromptRule.STR)
                        {
                            sw.WriteLine(string.Format("Prompt=\"{0}\"", fi.PromptText));
                        }
                        else
                        {
                            sw.WriteLine(string.Format("Prompt=(hidden field)"));
                        }
                        sw.WriteLine(string.Format("Data type={0}", fi.DataType));
                        sw.WriteLine(string.Format("Input type={0}", GetInputType(fi)));
                        // Min and Max mean character lengths for string items and value limits for
                        // all others.
                        if (fi.HasMinMax)
                        {
                            if (fi.IsTextEntry)
                            {
                                sw.WriteLine(string.Format("Min text length={0}", fi.Min));
                                sw.WriteLine(string.Format("Max text length={0}", fi.Max));
                            }
                            else
                            {
                                sw.WriteLine(string.Format("Min number value={0}", fi.Min));
                                sw.WriteLine(string.Format("Max number value={0}", fi.Max));
                            }
                        }
                        if (fi.ListItems != null)
                        {
                            sw.WriteLine("Value mapping...");
                            for (var ix = 0; ix < fi.ListItems.Length; ix++)
                            {
                                sw.WriteLine(string.Format("{0}={1}", ix, fi.ListItems[ix]));
                            }
                        }
                        sw.WriteLine();
                    }
                    else if (item is ConditionalItemDef)
                    {
                        var ci = item as ConditionalItemDef;
                        string str1;
                        if (ci.NumberOfItems > 1)
                        {
                            // A conditional governs the items that follow it: with ID 3 and
                            // NumberOfItems 2 this names items 4 to 5.
                            str1 = string.Format("Values for [Field Data #{0}] to [Field Data #{1}] are", ci.ID + 1, ci.ID + ci.NumberOfItems);
                        }
                        else
                        {
                            str1 = string.Format("A value for [Field Data #{0}] is", ci.ID + 1);
                        }
                        string str2;
                        if (ci.MinValue == ci.MaxValue)
                        {
                            // ConditionalFieldID is used as an index into ff.Items, and the item
                            // at that index must be a FieldItemDef, since GetAnswerAsString reads
                            // its ListItems.
                            str2 = GetAnswerAsString(ff.Items[ci.ConditionalFieldID] as FieldItemDef, ci.MinValue);
                        }
                        else
                        {
                            // A range is written when the bounds differ, and each bound is shown
                            // with its list label where one exists.
                            str2 = string.Format("between {0} and {1}",
                                GetAnswerAsString(ff.Items[ci.ConditionalFieldID] as FieldItemDef, ci.MinValue),
                                GetAnswerAsString(ff.Items[ci.ConditionalFieldID] as FieldItemDef, ci.MaxValue));
                        }
                        sw.WriteLine(string.Format("{0} present if the answer to [Field Data #{1}] is {2}", str1, ci.ConditionalFieldID, str2));
                        sw.WriteLine();
                    }
                }
                sw.WriteLine();

                sw.WriteLine("***TABLE_START***");
                // The cast in the foreach holds because of the Where filter; conditionals are left
                // out of the table.
                foreach (FieldItemDef fi in ff.Items.Where(item => item is FieldItemDef))
                {
                    // The columns are ID, label, data type, input type and list items, joined by
                    // ":::" with list items joined by "###", e.g.
                    // 2:::Colour:::BYTE:::List:::Red###Blue.
                    var line = new List<string>() { fi.ID.ToString(), GetEwansText(fi), fi.DataType.ToString(), GetInputType(fi) };
                    if (fi.ListItems != null)
                    {
                        line.Add(string.Join("###", fi.ListItems));
                    }
                    else
                    {
                        line.Add("");
                    }
                    sw.WriteLine(string.Join(":::", line.ToArray()));
                }
                sw.WriteLine("***TABLE_END***");

                sw.Close();
            }

        }

        private static string GetEwansText(FieldItemDef fi)
        {
            // special case
            if (fi.Hidden && fi.InputRule == FDInputRule.NOW2)
            {
                return "DateTime";
            }
            else if (fi.Hidden && fi.InputRule == FDInputRule.POS)
            {
                return "GPS";
            }
            else
            {
                return fi.PromptText;
            }
        }

        public static FormDef Open(string filename)
        {
            Byte[] bytes;
            Byte[] metadata;
            // Overload that discards the raw form and metadata bytes.
            return Open(filename, out bytes, out metadata);
        }

        public static FormDef Open(string filename, out Byte[] bytes, out Byte[] metadata)
        {
            bytes = null;
            metadata = null;

            // Lines may come in any order, and a later FORMATTED or METADATA line overwrites an
            // earlier one.
            using (var sr = new StreamReader(filename))
            {
                while (!sr.EndOfStream)
                {
                    var line = sr.ReadLine();
                    if (line.StartsWith(IND_FORMATTED + "="))
                    {
                        bytes = Conversions.ToBytesFromHex(line.Substring(IND_FORMATTED.Length + 1));
                    }
                    else if (line.StartsWith(IND_METADATA + "="))
                    {
                        metadata = Conversions.ToBytesFromHex(line.Substring(IND_METADATA.Length + 1));
                    }
                }
            }
            // Metadata is optional, but the formatted form bytes are required.
            if (bytes == null)
            {
                throw new Exception("invalid file format");
            }

            uint ptr = 0;
            var ff = FormDef.Parse(bytes, ref ptr);
            if (metadata != null)
            {
                // The metadata is a separate buffer, so parsing restarts at offset 0.
                ptr = 0;
                ff.ParseMetaData(metadata, ref ptr);
            }
            return ff;
        }

        static string ToByteArrayFormat(byte[] bytes)
        {
            var list = new List<string>();
            foreach (var b in bytes)
            {
                // Example: bytes 0x0A and 0xFF give "0x0A, 0xFF".
                list.Add(string.Format("0x{0:X2}", b));
            }
            return string.Join(", ", list.ToArray());
        }

        static string GetAnswerAsString(FieldItemDef item, UInt32 value)
        {
            // Falls back to the bare number when there is no list or the value lies past its end;
            // with the list {"No","Yes"}, 1 gives 1 ("Yes") and 5 gives 5.
            if (item.ListItems == null || item.ListItems.Length <= value)
            {
                return value.ToString();
            }
            else
            {
                return string.Format("{0} (\"{1}\")", value, item.ListItems[value]);
            }
        }

        static string GetInputType(FieldItemDef item)
        {
            // An explicit input rule decides the category first; only under DEFAULT does the data
            // type choose between number, text, none, date and time. Any unlisted rule or type
            // yields an empty string.
            switch (item.InputRule)
            {
                case FDInputRule.LIST_1:
                case FDInputRule.LIST_2:
                case FDInputRule.LIST_3:
                case FDInputRule.LIST_4:
                case FDInputRule.LIST_5:
                case FDInputRule.LIST_6:
                case FDInputRule.LIST_7:
                case FDInputRule.LIST_8: return "List";
                case FDInputRule.DATE_1:
                case FDInputRule.DATE_2:
                case FDInputRule.DATE_3: return "Date";
                case FDInputRule.TIME_1:
                case FDInputRule.TIME_2: return "Time";
                case FDInputRule.POS: return "GpsPosition";
                case FDInputRule.SPEED: return "Speed";
                case FDInputRule.NOW:
                case FDInputRule.NOW2: return "TimeNow";
                case FDInputRule.PWD: return "Password";
                case FDInputRule.DEFAULT:
                    {
                        switch (item.DataType)
                        {
                            case FDDataType.BYTE:
                            case FDDataType.U32:
                            case FDDataType.S32:
                            case FDDataType.UINTVAR:
                            case FDDataType.SINTVAR: return "Number";
                            case FDDataType.STRING: return "Text";
                            case FDDataType.NULL: return "None";
                            case FDDataType.DATE: return "Date";
                            case FDDataType.TIME: return "Time";
                            default: return "";
                        }
                    }
                default: return "";
            }
        }
    }
}
