/*
 * Stores a title, name/value descriptors and a byte array as text. The title comes first, then one
 * "name: value" line per descriptor, then lines of ':' plus hex holding up to 32 bytes each. The
 * file ends with ':' and an eight-digit hex CRC, with no newline. WriteFile passes all text except
 * the CRC line to Crc32 as it writes it. Read splits on newlines, rebuilds the fields and bytes,
 * and recomputes the CRC over everything before the last ':' to compare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Nordafen.Common.ParseFormat;

namespace Nordafen.Common.Utility
{
    // Class for building/parsing files storing arbitrary binary data, plus descriptive extra fields
    public class NordafenBinaryFile
    {
        public string Title { get; private set; }

        public Dictionary<string, string> Descriptors { get; private set; }

        public byte[] BinaryData { get; private set; }

        // Creates new
        public NordafenBinaryFile(string title, byte[] binaryData)
        {
            Title = title;
			BinaryData = binaryData;
            Descriptors = new Dictionary<string, string>();
        }

        private NordafenBinaryFile()
            : this("", new byte[0])
        {
        }

        public void AddDescriptor(string name, string value)
        {
            // Names may not be empty or contain ':', because Read splits each descriptor line at
            // its first colon; repeating a name replaces its value.
            if (string.IsNullOrEmpty(name) || name.Contains(':'))
                throw new ArgumentException("name");

            Descriptors[name] = value;
        }

        public void WriteFile(string filename)
        {
            var writer = new StreamWriter(filename, false);
            // Starts at zero, the same start value Read uses, and no final step is applied.
            var crc = UInt32.MinValue;
            Write(writer, ref crc, Title + "\n");
            foreach (var keyvalue in Descriptors)
                Write(writer, ref crc, string.Format("{0}: {1}\n", keyvalue.Key, keyvalue.Value));
            for (int offset = 0; offset < BinaryData.Length; )
            {
                // E.g. 70 bytes are written as lines of 32, 32 and 6 bytes.
                var nbytes = Math.Min(32, BinaryData.Length - offset);
                var hexline = Conversions.ToHexString(BinaryData, offset, nbytes, false);
                offset += nbytes;
                Write(writer, ref crc, ":" + hexline + "\n");
            }
            // The CRC line is written outside Write, so it is not part of the checksum.
            writer.Write(string.Format(":{0:X8}", crc));
            writer.Dispose();
        }

        private static void Write(StreamWriter writer, ref UInt32 crc, string data)
        {
            writer.Write(data);
            var bytes = Conversions.ToBytes(data);
            crc = Crc32.ManyBytes(bytes, 0, bytes.Length, crc);
        }

        public static NordafenBinaryFile Read(string filename)
        {
			var facc = new NordafenBinaryFile();

            var filetext = File.ReadAllText(filename);
            var lines = filetext.Split('\n');
            int offs = 0;

            if (offs >= lines.Length)
                throw new Exception("Invalid file format");
            facc.Title = lines[offs++];
            while(offs < lines.Length && !lines[offs].StartsWith(":"))
            {
                var line = lines[offs++];
                var idx = line.IndexOf(':');
                // A descriptor needs at least one character before the colon, and its value starts
                // two characters after the colon, skipping ': '.
                if (idx < 1 || idx + 2 > line.Length)
                    throw new Exception("Invalid file format");
                facc.AddDescriptor(line.Substring(0, idx), line.Substring(idx+2, line.Length - (idx+2)));
            }

            var datalines = new List<byte[]>();
            // Stops one line early, because the last line is the CRC line, which has no trailing
            // newline.
            while (offs + 1 < lines.Length)
            {
                var dataline = lines[offs++];
                if (String.IsNullOrEmpty(dataline) || dataline[0] != ':')
                    throw new Exception("Invalid file format");
                datalines.Add(Conversions.ToBytesFromHex(dataline.Substring(1)));
            }
            var totalBytes = datalines.Sum(f => f.Length);
            var binaryData = new byte[totalBytes];
            offs = 0;
            foreach (var dl in datalines)
            {
                dl.CopyTo(binaryData, offs);
                offs += dl.Length;
            }
            facc.BinaryData = binaryData;

            var crcpos = filetext.LastIndexOf(':');
            // More than eight characters after the last colon are rejected; fewer make Substring
            // throw.
            if (crcpos + 1 + 4*2 < filetext.Length)
                throw new Exception("Invalid file format");
                
            var filecrc = NetworkBitConverter.ToUInt32(Conversions.ToBytesFromHex(filetext.Substring(crcpos + 1, 4*2)), 0);
            // The checked text is everything before the final colon, which is exactly the text
            // WriteFile passed to the CRC.
            var filecrc_data = Conversions.ToBytes(filetext, 0, crcpos);
            uint computedcrc = 0;
            computedcrc = Crc32.ManyBytes(filecrc_data, 0, filecrc_data.Length, computedcrc);
            if (computedcrc != filecrc)
                throw new Exception("Invalid CRC");

            return facc;
        }
    }
}
