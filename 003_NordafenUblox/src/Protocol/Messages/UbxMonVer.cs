/*
 * Decodes a version report into a software string, a hardware string and any trailing extension
 * strings, then looks up the firmware version and chip id in those extensions by prefix for the
 * description text; formatting throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nordafen.Ublox.Protocol.Messages
{
    /* 
     * Version information (aka MON-VER)
     * 
     */
    public class UbxMonVer : UbloxMessage
    {
        const String FwExtPrefix = "FWVER=";
        const String ChipPrefix = "MOD=";

        public List<String> Extentions { get; set; } = new List<string>();
        
        public UbxMonVer() : base(UBClassID.MON_VER)
        {
        }

        public String SwVersion { get; set; }
        public String HwVersion { get; set; }

        protected override String ChildDescription
        {
            get
            {
                // A missing value comes back null and concatenates as empty, giving for example
                // "FW=, Chip=".
                return "FW=" + GetFirmwareVersion() + ", Chip=" + GetChipId();
            }
        }

        public String GetFirmwareVersion()
        {
            // Takes the first extension starting with the prefix and strips the prefix, so
            // "FWVER=X" yields "X"; no match returns null.
            var s = Extentions?.FirstOrDefault(x => x.StartsWith(FwExtPrefix));
            if (s == null)
            {
                return null;
            }
            return s.Substring(FwExtPrefix.Length);
        }

        public String GetChipId()
        {
            var s = Extentions.FirstOrDefault(x => x.StartsWith(ChipPrefix));
            if (s == null)
            {
                return null;
            }
            return s.Substring(ChipPrefix.Length);
        }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            SwVersion = PayloadReader.Str(buffer, ref ix, 30);
            HwVersion = PayloadReader.Str(buffer, ref ix, 10);

            // Reads 30-byte fields only while a whole one fits before the buffer end; a shorter
            // tail is left unread.
            while (ix + 30 <= buffer.Length)
            {
                // 30-byte extentions follow until the end of the buffer is reached.
                Extentions.Add(PayloadReader.Str(buffer, ref ix, 30));
            }
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            throw new NotImplementedException();
        }
    }
}
