/*
 * Holds a GNSS configuration: a header with a version and two channel counts, then a list of
 * per-constellation blocks. ParsePayload appends each block it reads to Constellations.
 * FormatPayload writes the list back after a count byte, using the same eight-byte block layout:
 * ID, min, max, reserved, enable flag, reserved, signal mask, reserved. Default supplies a
 * ready-made list of seven constellations.
 */
using System.Collections.Generic;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxCfgGnss : UbloxMessage
    {
        public UbxCfgGnss() : base(UBClassID.CFG_GNSS) { }

        public class Constellation
        {
            public GnssID GnssID { get; set; }
            public byte MinChannels { get; set; }
            public byte MaxChannels { get; set; }
            public bool Enable { get; set; }
            public byte SignalMask { get; set; }
            public override string ToString() => $"{GnssID}:{Enable}, {MinChannels}-{MaxChannels}, {SignalMask}";

            public Constellation() { }
            public Constellation(GnssID gnssID, bool enable, byte min, byte max, byte signalMask)
            {
                GnssID = gnssID;
                Enable = enable;
                MinChannels = min;
                MaxChannels = max;
                SignalMask = signalMask;
            }
        }

        /// <summary>
        /// Each get returns a new instance holding seven blocks: GPS, SBAS, Galileo and GLONASS are
        /// enabled, and Beidou, IMES and QZSS are off. The channel counts keep their default of 28.
        /// </summary>
        public static UbxCfgGnss Default
        {
            get
            {
                var retVal = new UbxCfgGnss();
                retVal.Constellations.AddRange(new UbxCfgGnss.Constellation[]{
                    new UbxCfgGnss.Constellation(GnssID.GPS,     true,   8, 16, 0x01),
                    new UbxCfgGnss.Constellation(GnssID.SBAS,    true,   1,  3, 0x01),
                    new UbxCfgGnss.Constellation(GnssID.Galileo, true,   4,  8, 0x01),
                    new UbxCfgGnss.Constellation(GnssID.Beidou,  false,  8, 16, 0x01),
                    new UbxCfgGnss.Constellation(GnssID.IMES,    false,  0,  8, 0x01),
                    new UbxCfgGnss.Constellation(GnssID.QZSS,    false,  0,  3, 0x01),
                    new UbxCfgGnss.Constellation(GnssID.GLONASS, true,   8, 14, 0x01)
                });
                return retVal;
            }
        }

        public List<Constellation> Constellations { get; set; } = new List<Constellation>();
        public byte NumTrackedChannelsAvailable { get; set; } = 28;
        public byte NumTrackedChannelsUsed { get; set; } = 28;
        public byte Version { get; set; }

        /// <summary>
        /// Blocks are appended rather than replacing the list, so parsing into an instance that
        /// already has constellations keeps the old entries ahead of the new ones.
        /// </summary>
        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            Version = PayloadReader.ReadU8(buffer, ref ix);
            NumTrackedChannelsAvailable = PayloadReader.ReadU8(buffer, ref ix);
            NumTrackedChannelsUsed = PayloadReader.ReadU8(buffer, ref ix);

            // numConfigBlocks
            int n = PayloadReader.ReadU8(buffer, ref ix);

            // The block count comes from one byte, so at most 255 blocks are read; with a count of
            // zero the list is left as it was.
            while (n-- > 0)
            {
                var c = new Constellation();

                c.GnssID = (GnssID)PayloadReader.ReadU8(buffer, ref ix);
                c.MinChannels = PayloadReader.ReadU8(buffer, ref ix);
                c.MaxChannels = PayloadReader.ReadU8(buffer, ref ix);

                // Skips the reserved byte after MaxChannels.
                ix++;

                // Only bit 0 of the flags byte is tested, so a flags value of 0x03 still sets
                // Enable to true.
                c.Enable = ((PayloadReader.ReadU8(buffer, ref ix) & 0x01) > 0);

                ix++;

                c.SignalMask = PayloadReader.ReadU8(buffer, ref ix);

                ix++;

                Constellations.Add(c);
            }
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            PayloadWriter.WriteU8(buffer, ref ix, Version);
            PayloadWriter.WriteU8(buffer, ref ix, NumTrackedChannelsAvailable);      // numTrkChHw 
            PayloadWriter.WriteU8(buffer, ref ix, NumTrackedChannelsUsed);      // numTrkChUse
            // format numConfigBlocks
            PayloadWriter.WriteU8(buffer, ref ix, (byte)Constellations.Count);

            // Each block is eight bytes after a four-byte header, so the payload is 4 + 8 × count
            // bytes; the seven Default blocks give 60.
            foreach (var c in Constellations)
            {
                PayloadWriter.WriteU8(buffer, ref ix, (byte)c.GnssID);
                PayloadWriter.WriteU8(buffer, ref ix, c.MinChannels);
                PayloadWriter.WriteU8(buffer, ref ix, c.MaxChannels);
                PayloadWriter.Reserved(buffer, ref ix, 1);
                // Enable is written as 1 or 0, which the bit-0 test in ParsePayload reads back
                // unchanged.
                PayloadWriter.WriteU8(buffer, ref ix, (byte)(c.Enable ? 1 : 0));
                PayloadWriter.Reserved(buffer, ref ix, 1);
                PayloadWriter.WriteU8(buffer, ref ix, c.SignalMask);
                PayloadWriter.Reserved(buffer, ref ix, 1);
            }
        }
    }
}
