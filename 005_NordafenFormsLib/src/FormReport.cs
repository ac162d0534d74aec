/*
 * Holds one completed form submission and converts it to and from a length-prefixed binary record.
 * Parse reads the length, log id, event id, form id and revision, flags, completion timestamp,
 * previous log id, item count, field mask and the remaining field data in that order. The Format
 * overloads write the same order, reserving space for the length and filling it in afterwards. A
 * report can also be built from an ExpandedDataset, taking over its field data and byte
 * description. It renders itself as a CSV row or a one-line summary.
 */
using System;
using Nordafen.Common.Utility;
using Nordafen.Common.ParseFormat;

namespace Nordafen.FormsLib
{
    /// <summary>
    /// Represents a single set of data that was entered for a form
    /// </summary>
    public class FormReport
    {
        /// <summary>
        /// Parse rejects any record with a different event id, and Format always writes this value.
        /// </summary>
        public const uint EventID = 0x40;

        byte _formID;
        byte _formRev;
        byte _itemCount;
        uint _logID;
        uint _previousLogID;
        DateTime _completedTime;
        DateTime _logTime;
        DatasetFlags _flags;

        byte[] _fieldMask; // same count as itemCount
        byte[] _fieldData;

        /// <summary>
        /// A scratch buffer shared by every instance for the parameterless Format. Access is
        /// serialized by locking on it, and a record longer than 1000 bytes cannot be formatted
        /// there.
        /// </summary>
        static byte[] _sharedBuffer = new byte[1000];
        /// <summary>
        /// Set only by FromExpandedDataset; when present, the verbose Format appends it instead of
        /// adding its own mask and data entries.
        /// </summary>
        private string _dataByteDescription;

        public byte FormID { get { return _formID; } }
        public byte FormRev { get { return _formRev; } }
        public byte ItemCount { get { return _itemCount; } }
        public uint LogID { get { return _logID; } }
        public uint PreviousLogID { get { return _previousLogID; } }
        public DateTime CompletedTime { get { return _completedTime; } set { _completedTime = value; } }
        public DateTime LogTime { get { return _logTime; } }
        public DatasetFlags Flags { get { return _flags; } }
        public byte[] FieldMask { get { return _fieldMask; } }
        public byte[] FieldData { get { return _fieldData; } }

        public bool CompletedTimeActual { get { return (_flags & DatasetFlags.CreatedTimeValid) > 0; } }

        private FormReport() { } // disable

        /// <summary>
        /// Create a new form report
        /// </summary>
        /// <param name="logId">location of the report</param>
        /// <param name="formId">identifier of the form</param>
        /// <param name="formRev">revision of the form</param>
        /// <param name="completedTime">time that the user completed the form</param>
        /// <param name="flags">flags of the report</param>
        /// <param name="fieldMask">a bit field where a '1' means the item is present</param>
        /// <param name="fieldData">raw data for the form</param>
        public FormReport(Byte formId, Byte formRev, UInt32 logId, UInt32 previousLogID, DateTime completedTime, 
            DatasetFlags flags, Byte[] fieldMask, Byte[] fieldData)
        {
            _formID = formId;
            _formRev = formRev;
            _logID = logId;
            _previousLogID = previousLogID;
            _completedTime = completedTime;
            // Log time starts equal to the completion time and has no setter.
            _logTime = completedTime;
            _flags = flags;
            _fieldMask = fieldMask;
            _fieldData = fieldData;
            // The item count is taken as every bit of the mask, e.g. a 2-byte mask gives 16, not
            // from a separate argument.
            _itemCount = (byte)(fieldMask.Length * 8);
        }

        public bool Elevated
        {
            get
            {
                return (_flags & DatasetFlags.Elevated) > 0;
            }
            set
            {
                if (value)
                {
                    _flags |= DatasetFlags.Elevated;
                }
                else
                {
                    _flags = _flags & ~DatasetFlags.Elevated;
                }
            }
        }

        // method to parse the buffer into some report classes
        public static FormReport Parse(byte[] buffer, ref uint startIx)
        {
            // On success startIx is moved past the whole record; when an exception is thrown,
            // startIx may already have moved partway.
            uint len = (uint)buffer.Length;
            uint u32 = 0, ptr, length = 0;
            uint start = startIx;

            // new object
            var report = new FormReport();

            // determine the EDS length
            if (!SpriteParse.uintvar(ref length, buffer, len, ref startIx))
            {
                throw new Exception("report length");
            }
            // The length covers everything after the length field itself, so ptr marks where that
            // body starts and ptr + length marks where it ends.
            if (startIx + length > buffer.Length)
            {
                throw new Exception("length too big");
            }
            ptr = startIx;

            // log id
            if (!SpriteParse.uintvar(ref u32, buffer, len, ref startIx))
            {
                throw new Exception("log id");
            }
            report._logID = u32;

            // event id must be 0x40
            if (!SpriteParse.uintvar(ref u32, buffer, len, ref startIx))
            {
                throw new Exception("event id");
            }
            if (u32 != EventID)
            {
                throw new Exception("Event ID must be 64");
            }

            // form ID
            report._formID = buffer[startIx++];

            // form revision
            report._formRev = buffer[startIx++];

            // Flags
            report._flags = (DatasetFlags)buffer[startIx++];

            // completed timestamp
            if (!SpriteParse.U32(ref u32, buffer, len, ref startIx))
            {
                throw new Exception("completed time");
            }
            report._completedTime = u32.ToDateTime();
            report._logTime = report._completedTime;

            // previous log ID
            if (!SpriteParse.uintvar(ref u32, buffer, len, ref startIx))
            {
                throw new Exception("previous log id");
            }
            report._previousLogID = u32;

            // item count (also number of bits in map)
            report._itemCount = buffer[startIx++];

            // field mask
            u32 = (uint)(report._itemCount + 7) / 8;
            report._fieldMask = new byte[u32];
            Array.Copy(buffer, startIx, report._fieldMask, 0, u32);
            startIx += u32;

            // make sure length didn't exceed
            if (startIx > ptr + length)
            {
                throw new Exception("invalid length");
            }

            // the rest (minus the length) is all field the data data
            u32 = ptr + length - startIx;
            report._fieldData = new byte[u32];
            Array.Copy(buffer, startIx, report._fieldData, 0, u32);
            startIx += u32;

            return report;
        }

        /// <summary>
        /// Writes the record starting at startIx and returns in startIx the index just past it.
        /// </summary>
        public static void Format(FormReport fr, byte[] buffer, ref uint startIx)
        {
            uint len = (uint)buffer.Length;
            uint ptr = startIx;
            uint u32 = 0;

            // skip 5 bytes, to make room for length at the end
            ptr += 5;

            // log id
            if (!SpriteFormat.uintvar(ref fr._logID, buffer, len, ref ptr))
            {
                throw new Exception("form ID");
            }

            // event id = EDS
            u32 = EventID;
            if (!SpriteFormat.uintvar(ref u32, buffer, len, ref ptr))
            {
                throw new Exception("event id");
            }

            // form ID
            buffer[ptr++] = fr._formID;

            // form revision
            buffer[ptr++] = fr._formRev;

            // Flags
            buffer[ptr++] = (byte)fr._flags;

            // completed timestamp
            u32 = fr._completedTime.ToTimestamp();
            if (!SpriteFormat.U32(ref u32, buffer, len, ref ptr))
            {
                throw new Exception("completed time");
            }

            // previous log id
            if (!SpriteFormat.uintvar(ref fr._previousLogID, buffer, len, ref ptr))
            {
                throw new Exception("previous log id");
            }

            // count
            buffer[ptr++] = fr._itemCount;

            // mask
            if (ptr + fr._fieldMask.Length > len)
            {
                throw new Exception("field mask");
            }
            Array.Copy(fr._fieldMask, 0, buffer, ptr, fr._fieldMask.Length);
            ptr += (uint)fr._fieldMask.Length;

            // field data
            if (ptr + fr._fieldData.Length > len)
            {
                throw new Exception("field data");
            }
            Array.Copy(fr._fieldData, 0, buffer, ptr, fr._fieldData.Length);
            ptr += (uint)fr._fieldData.Length;

            // determine the length
            u32 = ptr - (startIx + 5);

            // move startIx/ptr back by 5 bytes, to store the length as a uintvar
            var shiftCount = startIx;

            // Writes the length at startIx; shiftCount ends just past the encoded length.
            if (!SpriteFormat.uintvar(ref u32, buffer, len, ref shiftCount))
            {
                throw new Exception("report length");
            }

            // now shift back the report (ignore unused bytes), and adjust the pointers.
            u32 = startIx + 5 - shiftCount;
            // Copying from low to high indexes is correct here because each destination lies
            // before its source.
            for (uint ix = startIx + 5; ix < ptr; ix++)
            {
                buffer[ix - u32] = buffer[ix];
            }
            ptr -= u32;

            // return the length
            startIx = ptr;
        }

        /// <summary>
        /// Uses the same layout as the other Format, but also records each field's end offset and
        /// label in a ByteBreakdown and returns it as text.
        /// </summary>
        public static void Format(FormReport fr, byte[] buffer, ref uint startIx, out string byteDescription)
        {
            uint len = (uint)buffer.Length;
            uint ptr = startIx;
            uint u32 = 0;

            // skip 5 bytes, to make room for length at the end
            ptr += 5;

            // semi verbose description
            var bd = new ByteBreakdown(ptr);

            // log id
            if (!SpriteFormat.uintvar(ref fr._logID, buffer, len, ref ptr))
            {
                throw new Exception("form ID");
            }
            bd.Add(ptr, "Log ID", fr.LogID);

            // event id = EDS
            u32 = EventID;
            if (!SpriteFormat.uintvar(ref u32, buffer, len, ref ptr))
            {
                throw new Exception("event id");
            }
            bd.Add(ptr, "Event ID", EventID);

            // form ID
            buffer[ptr++] = fr._formID;
            bd.Add(ptr, "Form ID", fr.FormID);

            // form revision
            buffer[ptr++] = fr._formRev;
            bd.Add(ptr, "Form Revision", fr.FormRev);

            // Flags
            buffer[ptr++] = (byte)fr._flags;
            bd.Add(ptr, "Flags", ((fr.Flags & DatasetFlags.CreatedTimeValid) > 0 ?
                    "Completed time valid" : "Completed time not valid"));

            // completed timestamp
            u32 = fr._completedTime.ToTimestamp();
            if (!SpriteFormat.U32(ref u32, buffer, len, ref ptr))
            {
                throw new Exception("completed time");
            }
            bd.Add(ptr, "Completed Time", fr.CompletedTime);

            // previous log id
            if (!SpriteFormat.uintvar(ref fr._previousLogID, buffer, len, ref ptr))
            {
                throw new Exception("previous log id");
            }
            bd.Add(ptr, "Previous Log ID", fr.PreviousLogID);

            // count
            buffer[ptr++] = fr._itemCount;
            bd.Add(ptr, "Item Count", fr._itemCount);

            // mask
            if (ptr + fr._fieldMask.Length > len)
            {
                throw new Exception("field mask");
            }
            Array.Copy(fr._fieldMask, 0, buffer, ptr, fr._fieldMask.Length);
            ptr += (uint)fr._fieldMask.Length;

            // Mask and data entries are added only when no dataset description exists; otherwise
            // that description is appended at the end instead.
            if (string.IsNullOrEmpty(fr._dataByteDescription))
            {
                bd.Add(ptr, "Field Data Mask", "");
            }

            // field data
            if (ptr + fr._fieldData.Length > len)
            {
                throw new Exception("field data");
            }

            Array.Copy(fr._fieldData, 0, buffer, ptr, fr._fieldData.Length);
            ptr += (uint)fr._fieldData.Length;

            if (string.IsNullOrEmpty(fr._dataByteDescription))
            {
                bd.Add(ptr, "Field Data", "");
            }

            // determine the length
            u32 = ptr - (startIx + 5);

            // move startIx/ptr back by 5 bytes, to store the length as a uintvar
            var shiftCount = startIx;
            if (!SpriteFormat.uintvar(ref u32, buffer, len, ref shiftCount))
            {
                throw new Exception("report length");
            }

            // now shift back the report (ignore unused bytes), and adjust the pointers.
            u32 = startIx + 5 - shiftCount;
            for (uint ix = startIx + 5; ix < ptr; ix++)
            {
                buffer[ix - u32] = buffer[ix];
            }
            ptr -= u32;

            // The breakdown offsets are shifted by the same gap the body moved by, and then the
            // length entry is added at its final position.
            bd.ShiftIx(-(int)u32);
            bd.StartIx = startIx;
            bd.Add(shiftCount, "Report Length", u32);
            byteDescription = bd.ToString(buffer);

            if (!string.IsNullOrEmpty(fr._dataByteDescription))
            {
                byteDescription += "\n" + fr._dataByteDescription;
            }

            // return the length
            startIx = ptr;
        }

        /// <summary>
        /// Formats into the shared buffer under its lock and returns a copy trimmed to the record
        /// length. Any failure, including a record too large for the buffer, returns an empty
        /// array.
        /// </summary>
        public Byte[] Format()
        {
            lock (_sharedBuffer)
            {
                try
                {
                    uint startIx = 0;
                    string description;
                    Format(this, _sharedBuffer, ref startIx, out description);
                    var ret = new Byte[startIx];
                    Array.Copy(_sharedBuffer, 0, ret, 0, startIx);
                    return ret;
                }
                catch
                {
                    return new Byte[0];
                }
            }
        }

        public static FormReport FromExpandedDataset(ExpandedDataset eds)
        {
            var fr = new FormReport();
            fr._formID = eds.FormDef.ID;
            fr._formRev = eds.FormDef.Revision;
            // The item count comes from the form definition, and the byte cast keeps only its low
            // 8 bits.
            fr._itemCount = (byte)eds.FormDef.Items.Count;
            fr._logID = eds.LogID;
            fr._previousLogID = eds.PreviousLogID;
            fr._flags = eds.Flags;
            fr._completedTime = eds.CompletedTime;
            fr._logTime = eds.CompletedTime;
            // The dataset produces the mask, the data and its own byte description in one call.
            eds.FormatFieldData(out fr._fieldMask, out fr._fieldData, out fr._dataByteDescription);
            return fr;
        }

        public static string GetRowStringHeader()
        {
            return "Form ID,Form Rev,Completed Time,Log ID,Previous Log ID,Field Mask,Field Data";
        }

        public string ToRowString()
        {
            return string.Format("{0},{1},{2},{3},{4},{5},{6}",
                    _formID, _formRev,
                    ((_flags & DatasetFlags.CreatedTimeValid) > 0 ? "" : "~") + _completedTime.ToStringSortable(),
                    _logID, _previousLogID,
                    _fieldMask.ToHexString(), _fieldData.ToHexString());
        }

        public string OneLineDescription()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(string.Format("Form {0}.{1}, ", _formID, _formRev));
            sb.Append("Completed at ");
            if ((_flags & DatasetFlags.CreatedTimeValid) > 0)
            {
                sb.Append("~");
            }
            sb.Append(_completedTime.ToStringSortable() + ", ");
            sb.Append(string.Format("Log ID {0}, ", _logID));
            // The previous log id is left out when it is zero.
            if (_previousLogID > 0)
            {
                sb.Append(string.Format("Previous Log ID {0}, ", _previousLogID));
            }
            sb.Append(string.Format("Mask {0}, ", _fieldMask.ToHexString()));
            sb.Append(string.Format("Data {0}", _fieldData.ToHexString()));
            return sb.ToString();
        }
    }
}
