using System;

namespace Nordafen.Ublox.Protocol.Messages
{
    /// <summary>
    /// Reset configuration.
    ///
    /// (Refer to u-blox 8 / u-blox M8 Receiver Description Manual For
    /// Protocol Version 18.)
    /// </summary>
    public class UbxCfgRst : UbloxMessage
    {
        #region Types.....

        /// <summary>
        /// Flags explaining what is to be cleared upon restart.
        /// </summary>
        [Flags]
        public enum ResetMask : ushort
        {
            /// <summary>
            /// GPS broadcast ephemeris data.
            /// </summary>
            Ephemeris = 0x0001,

            /// <summary>
            /// GPS broadcast almanac data.
            /// </summary>
            Almanac = 0x0002,

            /// <summary>
            /// GPS health and protocol.
            /// </summary>
            Health = 0x0004,

            /// <summary>
            /// Klobuchar parameters.
            /// </summary>
            Klob = 0x0008,

            /// <summary>
            /// Position, altitude and most recent position reset.
            /// </summary>
            Position = 0x0010,

            /// <summary>
            /// Clock drift and estimated clock accuracy.
            /// </summary>
            Clock = 0x0020,

            /// <summary>
            /// Oscillator parameters.
            /// </summary>
            Oscillator = 0x0040,

            /// <summary>
            /// UTC and leap second parameters.
            /// </summary>
            Utc = 0x0080,

            /// <summary>
            /// RTC time.
            /// </summary>
            Rtc = 0x0100,

            /// <summary>
            /// SFDR parameters.
            /// </summary>
            Sfdr = 0x0400,

            /// <summary>
            /// VMON parameters.
            /// </summary>
            Vmon = 0x1000,

            /// <summary>
            /// TCT parameters.
            /// </summary>
            Tct = 0x2000,

            /// <summary>
            /// AOP parameters.
            /// </summary>
            Aop = 0x8000
        };

        /// <summary>
        /// Modes for reseting + restarting the device.
        /// </summary>
        public enum ResetMode : byte
        {
            /// <summary>
            /// Hardware Reset (Watchdog) Immediately (asynchronously).
            /// </summary>
            Hardware = 0x00,

            /// <summary>
            /// Controlled Software Reset, Wait 1 second before restart.
            /// </summary>
            ControlledSoftware = 0x01,

            /// <summary>
            /// Controlled Software Reset, for GNSS only, don't wait.
            /// </summary>
            ControlledSoftwareGnssOnly = 0x02,

            /// <summary>
            /// Hardware Reset (Watchdog) After Shutdown (Synchronously).
            /// </summary>
            /// <remarks>
            /// The Power interface must be supported and active for the
            /// receiver to perform this type of restart.
            /// </remarks>
            HardwareAfterShutdown = 0x04,

            /// <summary>
            /// Controlled GNSS stop.
            /// </summary>
            ControlledGnssStop = 0x08,

            /// <summary>
            /// Controlled GNSS start.
            /// </summary>
            ControlledGnssStart = 0x09
        }

        #endregion

        /// <summary>
        /// Default constructor.
        /// 
        /// Use helper static properties to create the common resets.
        /// </summary>
        public UbxCfgRst() : base(UBClassID.CFG_RST) { }

        /// <summary>
        /// Factory method to create a hot start message.
        /// </summary>
        public static UbxCfgRst HotStart()
        {
            // An empty mask clears nothing, so the receiver keeps its ephemeris, almanac, position
            // and clock and restarts with all stored navigation data.
            return new UbxCfgRst()
            {
                Mask = (ResetMask)0x0000,
                Mode = ResetMode.ControlledSoftwareGnssOnly
            };
        }

        /// <summary>
        /// Factory method to create a warm start message.
        /// </summary>
        public static UbxCfgRst WarmStart()
        {
            // Only the ephemeris bit is set, so almanac, position and clock survive and the
            // receiver must collect fresh ephemeris before a fix.
            return new UbxCfgRst()
            {
                Mask = ResetMask.Ephemeris,
                Mode = ResetMode.ControlledSoftwareGnssOnly
            };
        }

        /// <summary>
        /// Factory method to create a cold start message.
        /// </summary>
        public static UbxCfgRst ColdStart()
        {
            // 0xFFFF sets every bit, including those with no named ResetMask member, so a cold
            // start clears all stored data the receiver allows to be cleared.
            return new UbxCfgRst()
            {
                Mask = (ResetMask)0xFFFF,
                Mode = ResetMode.ControlledSoftwareGnssOnly
            };
        }

        /// <summary>
        /// Parse the message payload.
        /// </summary>
        /// <param name="buffer">Byte array containing the message, and at the position where a payload begins.</param>
        /// <param name="ix">Index to the current point in the buffer, it is advanced to the end of the payload.</param>
        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            // Payload is four bytes in this order: a 16-bit mask, an 8-bit mode, then one reserved
            // byte; FormatPayload must write the same layout or round trips break.
            Mask = (ResetMask)PayloadReader.ReadU16(buffer, ref ix);
            // The cast accepts any byte, so a mode outside the named ResetMode values still parses
            // and is kept as its raw number.
            Mode = (ResetMode)PayloadReader.ReadU8(buffer, ref ix);
            // The trailing reserved byte is consumed so that ix ends at the end of the payload, as
            // the caller expects.
            PayloadReader.Reserved(buffer, ref ix, 1);
        }

        /// <summary>
        /// Format the message payload into a byte buffer.
        ///
        /// Converts this message object into a sequence of bytes, which can be transmitted over a comm link.
        /// </summary>
        /// <param name="buffer">Byte buffer in which to format the payload.</param>
        /// <param name="ix">Index into the byte buffer at which to write the payload.</param>
        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            // Field order and widths must match ParsePayload exactly, so that a formatted message
            // parses back to the same Mask and Mode.
            PayloadWriter.WriteU16(buffer, ref ix, (ushort)Mask);
            PayloadWriter.WriteU8(buffer, ref ix, (byte)Mode);
            // One reserved byte pads the payload to four bytes; leaving it out would shorten the
            // message.
            PayloadWriter.Reserved(buffer, ref ix, 1);
        }

        /// <summary>
        /// Which clearable fields of the receiver we wish to reset.
        /// </summary>
        public ResetMask Mask { get; set; }

        /// <summary>
        /// How the receiver should restart.
        /// </summary>
        public ResetMode Mode { get; set; }
    }


} // end namespace Nordafen.Ublox.Protocol.Messages
