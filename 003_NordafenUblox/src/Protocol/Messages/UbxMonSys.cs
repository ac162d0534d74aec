using System;
using System.Threading.Tasks;

namespace Nordafen.Ublox.Protocol.Messages
{
    /* 
     * System Monitor message (aka MON-SYS)
     * 
     */
    public class UbxMonSys : UbloxMessage
    {
        public UbxMonSys() : base(UBClassID.MON_SYS)
        {
        }

        /// <summary>
        /// Message version (0x01 for this version).
        /// </summary>
        public byte MessageVersion { get; set; }

        /// <summary>
        /// boot type / boot reason
        /// </summary>
        /// <remarks>
        /// (0x00 = Unknown, 0x01 = Last boot was cold start, 0x02 = Last boot was a commanded or unexpected warm start,
        ///  0x04 = Last boot was a hardware watchdog reset (processor crash), 0x08 = Last boot was an unexpected software watchdog reset,
        ///  0x20 = Last boot was a controlled software reset, 0x21 = Controlled software reset (GNSS only), 0x40 = Last boot was a hardware reset(watchdog or reset button)
        /// </remarks>
        public byte BootType { get; set; }

        /// <summary>
        /// CPU load (%). Average over the last second.
        /// </summary>
        public byte CpuLoad { get; set; }

        /// <summary>
        /// CPU load (%) maximum since last message. Maximum over last second.
        /// </summary>
        public byte CpuLoadMax { get; set; }

        /// <summary>
        /// memory usage (%). 
        /// </summary>
        public byte MemUsage { get; set; }

        /// <summary>
        /// memory usage (%) maximum since last message. Maximum allocated memory of all tasks since last message.
        /// </summary>
        public byte MemUsageMax { get; set; }

        /// <summary>
        /// IO system usage (%).
        /// </summary>
        public byte IoUsage { get; set; }

        /// <summary>
        /// IO system usage (%) maximum since last message. Currently defaults to the memory usage of the IO-System-Task.
        /// </summary>
        public byte IoUsageMax { get; set; }

        /// <summary>
        /// Run time (s). Time that has passed since the last reboot, wrapping due to 32-bit value size in the integer format.
        /// </summary>
        public uint RunTime { get; set; }

        /// <summary>
        /// Notice counter. Informational messages less critical than a warning. Not used.
        /// </summary>
        public ushort NoticeCount { get; set; }

        /// <summary>
        /// Warning message counter.
        /// </summary>
        public ushort WarnCount { get; set; }

        /// <summary>
        /// Error message counter. Fatal, not system-stopping error. Numbers are platform specific.
        /// </summary>
        public ushort ErrorCount { get; set; }

        /// <summary>
        /// Temperature: signed char in degrees Celcius.
        /// </summary>
        public char Temperature { get; set; }

        /// <summary>
        /// Reads 19 bytes in wire order; each read moves ix forward, so the order must match the
        /// message layout.
        /// </summary>
        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            MessageVersion = PayloadReader.ReadU8(buffer, ref ix);
            BootType = PayloadReader.ReadU8(buffer, ref ix);
            CpuLoad = PayloadReader.ReadU8(buffer, ref ix);
            CpuLoadMax = PayloadReader.ReadU8(buffer, ref ix);
            MemUsage = PayloadReader.ReadU8(buffer, ref ix);
            MemUsageMax = PayloadReader.ReadU8(buffer, ref ix);
            IoUsage = PayloadReader.ReadU8(buffer, ref ix);
            IoUsageMax = PayloadReader.ReadU8(buffer, ref ix);
            RunTime = PayloadReader.ReadU32(buffer, ref ix);
            NoticeCount = PayloadReader.ReadU16(buffer, ref ix);
            WarnCount = PayloadReader.ReadU16(buffer, ref ix);
            ErrorCount = PayloadReader.ReadU16(buffer, ref ix);
            // The signed byte is stored in a char, so negative readings depend on how ReadS8 maps
            // into char; read the value as a number, not as text.
            Temperature = PayloadReader.ReadS8(buffer, ref ix);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            throw new NotImplementedException();
        }
    }
}
