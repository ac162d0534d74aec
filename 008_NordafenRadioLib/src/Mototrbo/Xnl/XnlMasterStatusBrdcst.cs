/*
 * Reads and writes the XNL master status broadcast: a minor and a major version, the master
 * logical identifier, and a flag for whether a data message was sent. The numbers are 16-bit
 * values stored in int fields. ParsePayload adds offset to each field position, while
 * FormatPayload writes at the bare positions, so formatting expects a buffer in which the message
 * starts at index 0.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Nordafen.Common.ParseFormat;

namespace Nordafen.RadioLib.Mototrbo.Xnl
{
    internal class XnlMasterStatusBrdcst : XnlMessage
    {
        private const int MINOR_XNL_VERSION_OFFSET = 12;
        private const int MAJOR_XNL_VERSION_OFFSET = 14;
        private const int MASTER_LOGICAL_IDENTIFIER_OFFSET = 16;
        /// <summary>
        /// The flag is the single byte after three two-byte fields that start at 12.
        /// </summary>
        private const int DATA_MESSAGE_SENT_OFFSET = 18;

        private int _minorXnlVersion;
        private int _majorXnlVersion;
        private int _masterLogicalIndentifier;
        private bool _dataMessageSent;


        public int MinorXnlVersion {
            get { return _minorXnlVersion; }
        }

        public int MajorXnlVersion {
            get { return _majorXnlVersion; }
        }

        public int MasterLogicalIdentifier {
            get { return _masterLogicalIndentifier; }
        }

        public bool DataMessageSent {
            get { return _dataMessageSent; }
        }


        public XnlMasterStatusBrdcst(byte[] buffer, int offset)
            : base(buffer, offset)
        {
        }

        protected override void ParsePayload(byte[] buffer, int offset)
        {
            _minorXnlVersion = NetworkBitConverter.ToUInt16(buffer, offset + MINOR_XNL_VERSION_OFFSET);
            _majorXnlVersion = NetworkBitConverter.ToUInt16(buffer, offset + MAJOR_XNL_VERSION_OFFSET);
            _masterLogicalIndentifier = NetworkBitConverter.ToUInt16(buffer, offset + MASTER_LOGICAL_IDENTIFIER_OFFSET);
            // Convert.ToBoolean turns any nonzero byte into true.
            _dataMessageSent = Convert.ToBoolean(buffer[offset + DATA_MESSAGE_SENT_OFFSET]);
        }

        protected override void FormatPayload(byte[] buffer) {
            // The casts keep only the low 16 bits, so an int field above 65535 would be written
            // truncated.
            NetworkBitConverter.GetBytes((ushort)_minorXnlVersion).CopyTo(buffer, MINOR_XNL_VERSION_OFFSET);
            NetworkBitConverter.GetBytes((ushort)_majorXnlVersion).CopyTo(buffer, MAJOR_XNL_VERSION_OFFSET);
            NetworkBitConverter.GetBytes((ushort)_masterLogicalIndentifier).CopyTo(buffer, MASTER_LOGICAL_IDENTIFIER_OFFSET);
            NetworkBitConverter.GetBytes(_dataMessageSent).CopyTo(buffer, DATA_MESSAGE_SENT_OFFSET);
        }
    }
}
