/*
 * Records a byte layout as a run of named, contiguous fields and prints it against a buffer as hex
 * plus name and description. Each Add closes a field that begins where the previous one ended, so
 * fields must be added in buffer order. ShiftIx moves every recorded field by the same amount.
 * ToString(buffer) sorts the fields by start index and writes one line per field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordafen.Common.Utility;

namespace Nordafen.Common.ParseFormat
{
    public class ByteBreakdown
    {
        private class FieldBrokenDown
        {
            public uint StartIx;
            public uint EndIx;
            public string FieldName;
            public object Description;
        }

        private List<FieldBrokenDown> _fields;
        private uint _startIx;

        public uint StartIx { get { return _startIx;} set{_startIx= value;} }

        public ByteBreakdown(uint startIx = 0)
        {
            _fields = new List<FieldBrokenDown>();
            _startIx = startIx;
        }

        /// <summary>
        /// Only fields already recorded move; the running start used by the next Add keeps its
        /// value.
        /// </summary>
        public void ShiftIx(int amount)
        {
            foreach (FieldBrokenDown f in _fields)
            {
                f.StartIx += (uint)amount;
                f.EndIx += (uint)amount;
            }
        }

        /// <summary>
        /// The new field runs from the current start index up to endIx, and endIx becomes the next
        /// field's start; e.g. with start 4, Add(6, ...) records 4..6 and then Add(10, ...) records
        /// 6..10.
        /// </summary>
        public void Add(uint endIx, string fieldName, object description)
        {
            FieldBrokenDown newField = new FieldBrokenDown();        
            newField.StartIx = _startIx;
            newField.EndIx = endIx;
            newField.FieldName = fieldName;
            newField.Description = description;
            _startIx = endIx;

            _fields.Add(newField);
        }

        private static int CompareByStartIx(FieldBrokenDown f1, FieldBrokenDown f2)
        {
            return f1.StartIx.CompareTo(f2.StartIx);
        }

        public string ToString(byte[] buffer)
        {
            _fields.Sort(CompareByStartIx);

            List<String> lines = new List<string>();

            foreach (FieldBrokenDown f in _fields)
            {
                string hexString = "";

                // An empty range, or one that ends past the buffer, still produces a line but with
                // an empty hex part.
                if (f.EndIx > f.StartIx && f.EndIx <= buffer.Length && f.StartIx >= 0)
                    hexString = Conversions.ToHexString(buffer, (int)f.StartIx, (int)(f.EndIx - f.StartIx), false);

                lines.Add(String.Format("{0} -> {1} = {2}", hexString, f.FieldName, f.Description));
            }

            return String.Join("\n", lines.ToArray());
        }
    }    
}
