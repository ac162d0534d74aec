/*
 * Turns a text dump of UBX messages, one per line with its hex bytes at the end of the line, into
 * a list of messages to send to a receiver. Load reads each line and converts the trailing hex run
 * with ConvertHexStringToByteArray. It wraps the class/id and payload in UbxGeneric, drops MON_VER
 * entries and can append a save-all command. Gen9ConfigFile reuses the same hex converter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;

namespace Nordafen.Ublox.Configuration
{
    public class ConfigFile
    {
        /// <summary>
        /// When saveToFlash is true, UbxCfgCfg.SaveAll is added as the last entry, but only if at
        /// least one message was loaded.
        /// </summary>
        public static List<UbloxMessage> Load(string filename, bool saveToFlash)
        {
            var messages = new List<UbloxMessage>();
            using (var reader = new StreamReader(filename))
            {
                var regex = new Regex("([0-9a-fA-F]+)$");
                while (!reader.EndOfStream)
                {
                    // Spaces are removed so the bytes form one run. For example, "x - 06 01 00 00"
                    // becomes "x-06010000" and the regex matches "06010000", the hex digits after
                    // the last non-hex character.
                    var input = reader.ReadLine().Replace(" ", "").Trim();
                    var m = regex.Match(input);
                    // Odd-length runs are skipped because the converter would silently drop their
                    // last digit.
                    if (m.Success && m.Groups[1].Value.Length % 2 == 0)
                    {
                        var msg = ConvertHexStringToByteArray(m.Groups[1].Value);
                        // Bytes 2 and 3 are never read and the payload is everything from byte 4,
                        // so a four-byte line gives an empty payload.
                        if (msg.Length >= 4)
                        {
                            // For example, leading bytes 06 8B give class id 0x068B.
                            var classId = (UBClassID)((msg[0] << 8) + msg[1]);
                            var payload = msg.Skip(4).ToArray();
                            var res = new UbxGeneric((UBClassID)classId, payload);     // We use UbxGeneric, the payload may not match a real UBX message type but what does it matter?
                            if (classId != UBClassID.MON_VER)
                                messages.Add(res);
                        }
                    }

                }
            }

            // Save to flash
            if (messages.Count > 0 & saveToFlash)
                messages.Add(UbxCfgCfg.SaveAll);

            return messages;
        }

        /// <summary>
        /// Reads two characters per byte. An odd trailing character is ignored ("ABC" gives the
        /// single byte 0xAB), a non-hex pair makes byte.Parse throw FormatException, and an empty
        /// string gives an empty array.
        /// </summary>
        public static byte[] ConvertHexStringToByteArray(string hexString)
        {
            var bytes = new byte[hexString.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                var hex = hexString.Substring(i * 2, 2);
                bytes[i] = byte.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return bytes;
        }


    }
}
