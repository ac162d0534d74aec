/*
 * Reads and writes version strings for firmware, engine, hardware and receiver. The payload starts
 * with an eight-byte field, four length bytes and four reserved bytes. The four ASCII strings then
 * follow back to back, in the same order as their lengths.
 */
using System;

namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// Version Info - Binary #0x0B
    /// </summary>
    public class VersionInfo : P1Message
    {
        public VersionInfo() : base(MessageType.VersionInfo) { }

        /// <summary>
        /// Uses the base text "...", so Description does not show the version strings.
        /// </summary>
        protected override string ChildDescription => base.ChildDescription;
        
        public string Firmware { get; set; }
        public string Engine { get; set; }
        public string Hardware { get; set; }
        public string Receiver { get; set; }
        protected override void ParsePayload(byte[] buffer)
        {
            var ix = 0;
            // The leading 64-bit value is read and discarded. Format writes eight zero reserved
            // bytes in its place.
            Prs.S64(buffer, ref ix);
            var moLen = Prs.U8(buffer, ref ix);
            var engLen = Prs.U8(buffer, ref ix);
            var hwLen = Prs.U8(buffer, ref ix);
            var pMdlLen = Prs.U8(buffer, ref ix);
            // Advances past four reserved bytes directly rather than through Prs.Reserved, so the
            // strings start at payload offset 16.
            ix += 4; // skip reserved

            // Each string takes exactly the count from its length byte, so a length of 0 gives an
            // empty string.
            Firmware = System.Text.Encoding.ASCII.GetString(Prs.Bytes(buffer, ref ix, (int)moLen));
            Engine = System.Text.Encoding.ASCII.GetString(Prs.Bytes(buffer, ref ix, (int)engLen));
            Hardware = System.Text.Encoding.ASCII.GetString(Prs.Bytes(buffer, ref ix, (int)hwLen));
            Receiver = System.Text.Encoding.ASCII.GetString(Prs.Bytes(buffer, ref ix, (int)pMdlLen));
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            // Null strings are encoded as empty, so their length byte is 0.
            var firmwareBytes = System.Text.Encoding.ASCII.GetBytes(Firmware ?? string.Empty);
            var engineBytes = System.Text.Encoding.ASCII.GetBytes(Engine ?? string.Empty);
            var hardwareBytes = System.Text.Encoding.ASCII.GetBytes(Hardware ?? string.Empty);
            var receiverBytes = System.Text.Encoding.ASCII.GetBytes(Receiver ?? string.Empty);

            Fmt.Reserved(buffer, ref ix, 8); // build date is not kept
            // Each length byte holds its string's byte count, which the parser uses to split the
            // concatenated strings.
            Fmt.U8(buffer, ref ix, (byte)firmwareBytes.Length);
            Fmt.U8(buffer, ref ix, (byte)engineBytes.Length);
            Fmt.U8(buffer, ref ix, (byte)hardwareBytes.Length);
            Fmt.U8(buffer, ref ix, (byte)receiverBytes.Length);
            Fmt.Reserved(buffer, ref ix, 4);

            Fmt.Bytes(buffer, ref ix, firmwareBytes);
            Fmt.Bytes(buffer, ref ix, engineBytes);
            Fmt.Bytes(buffer, ref ix, hardwareBytes);
            Fmt.Bytes(buffer, ref ix, receiverBytes);
        }
    }
}
