/*
 * Provides the long data message and its NEXEDGE variant, plus a FleetSync short data message.
 * Each subclass only fixes the command string passed to its base. The payload text is the string
 * form of the caller address, then the own address, then the data as text.
 */
using System;
using Nordafen.RadioLib.Addressing;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Zalnodor
{
    /// <summary>
    /// Zalnodor long data message; the payload is the caller address, the own address and the data,
    /// concatenated with no separators.
    /// </summary>
    public abstract class OppositeLongDataMessage : ZalnodorMessage
    {
        byte[] _data;
        IRadioAddress _callerAddress;
        IRadioAddress _ownAddress;

        public byte[] Data { get { return _data; } }
        public IRadioAddress CallerAddress { get { return _callerAddress; } }
        public IRadioAddress OwnAddress { get { return _ownAddress; } }

        internal OppositeLongDataMessage(string cmd, int seq, 
            IRadioAddress callerAddress, 
            IRadioAddress ownAddress, byte[] data)
            : base(cmd, seq)
        {
            _callerAddress = callerAddress;
            _ownAddress = ownAddress;
            _data = data;
        }

        /// <summary>
        /// The output depends entirely on each address type's ToString, so changing that formatting
        /// changes the wire payload.
        /// </summary>
        protected override string FormatPayload()
        {
            return String.Format("{0}{1}{2}", _callerAddress, _ownAddress, Conversions.ToString(_data));
        }

        public override string Description()
        {
            // Shows the data as text, decoded with the same Conversions.ToString call used for the
            // payload.
            return String.Format("Data Message, Caller Address={0}, Own Address={1}, Data={2}", 
                _callerAddress, _ownAddress, Conversions.ToString(_data));
        }
    }

    public class NeOppositeLongDataMessage : OppositeLongDataMessage
    {
        /// <summary>
        /// Command "gG" with NEXEDGE addresses for both caller and own address.
        /// </summary>
        public NeOppositeLongDataMessage(int seq, NexedgeAddress callerAddress, 
            NexedgeAddress ownAddress, byte[] data)
            : base("gG", seq, callerAddress, ownAddress, data)
        {
        }
    }

    public class FsShortDataMessage : ShortDataMessage
    {
        /// <summary>
        /// Command "F" with one FleetSync address and text, built on ShortDataMessage.
        /// </summary>
        public FsShortDataMessage(int seq, FleetSyncAddress address, string text)
            : base("F", seq, address, text)
        {
        }
    }
}
