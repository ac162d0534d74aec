/*
 * Sends a one-byte save action after the common header, with no padding after it.
 */
using System;

namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// SaveConfig message - Binary #0x09
    /// </summary>
    public class SaveConfig : P1Message
    {
        public SaveAction Action { get; set; }

        public SaveConfig() : base(MessageType.SaveConfig) { }

        protected override string ChildDescription => $"Action={Action}";

        protected override void ParsePayload(byte[] buffer)
        {
            var ix = 0;
            Action = (SaveAction)Prs.U8(buffer, ref ix);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            Fmt.U8(buffer, ref ix, (byte)Action);
        }

        /// <summary>
        /// Shortcut for the common case of asking to save. Other SaveAction values need the
        /// constructor with Action set directly.
        /// </summary>
        public static SaveConfig Save() => new SaveConfig() { Action = SaveAction.Save };
    }
}
