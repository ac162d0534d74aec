/*
 * Reads and writes the XNL system map broadcast, which is a 16-bit entry count followed by
 * entries. Each entry holds a logical identifier, an XNL address and an authentication index.
 * ParsePayload fills three parallel arrays of equal length, and FormatPayload writes them back at
 * positions relative to index 0 of its buffer.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Nordafen.Common.ParseFormat;

namespace Nordafen.RadioLib.Mototrbo.Xnl
{
    internal class XnlSysmapBrdcst : XnlMessage
    {
        private const int SYSMAP_ARRAY_SIZE_OFFSET = 12;

        private const int LOGICAL_IDENTIFIER_OFFSET = 14;
        private const int XNL_ADDRESS_OFFSET = 16;
        private const int AUTHENTICATION_INDEX_OFFSET = 18;

        /// <summary>
        /// Each entry spans five bytes: a two-byte logical identifier, a two-byte address and a
        /// one-byte index, with the first entry at 14.
        /// </summary>
        private const int DELTA_OFFSET = 5;

        private int _sysmapArraySize;
        private int[] _logicalIdentifiers = null;
        private int[] _xnlAddresses = null;
        private XnlAuthenticationIndex[] _authenticationIndices = null;


        public int SysmapArraySize {
            get { return _sysmapArraySize; }
        }

        public int[] LogicalIdentifiers {
            get { return _logicalIdentifiers; }
        }

        public int[] XnlAddresses {
            get { return _xnlAddresses; }
        }

        public XnlAuthenticationIndex[] AuthenticationIndices {
            get { return _authenticationIndices; }
        }


        public XnlSysmapBrdcst(byte[] buffer, int offset)
            : base(buffer, offset) {
        }

        protected override void ParsePayload(byte[] buffer, int offset)
        {
            _sysmapArraySize = NetworkBitConverter.ToUInt16(buffer, offset + SYSMAP_ARRAY_SIZE_OFFSET);

            // The declared count is cut to what the buffer can hold, so the loop stays inside it.
            // A 30-byte buffer at offset 0 gives (30-14)/5 = 3 entries even if the header says 10.
            // Math.Max keeps the count at 0 when fewer than 14 bytes remain. SysmapArraySize then
            // reports the reduced count.
            int availableEntries = Math.Max(0, (buffer.Length - offset - LOGICAL_IDENTIFIER_OFFSET) / DELTA_OFFSET);
            if (_sysmapArraySize > availableEntries) {
                _sysmapArraySize = availableEntries;
            }

            _logicalIdentifiers = new int[_sysmapArraySize];
            _xnlAddresses = new int[_sysmapArraySize];
            _authenticationIndices = new XnlAuthenticationIndex[_sysmapArraySize];

            for (int i = 0; i < _sysmapArraySize; i++) {
                _logicalIdentifiers[i] = NetworkBitConverter.ToUInt16(buffer, offset + LOGICAL_IDENTIFIER_OFFSET + i * DELTA_OFFSET);
                _xnlAddresses[i] = NetworkBitConverter.ToUInt16(buffer, offset + XNL_ADDRESS_OFFSET + i * DELTA_OFFSET);
                _authenticationIndices[i] = (XnlAuthenticationIndex)buffer[offset + AUTHENTICATION_INDEX_OFFSET + i * DELTA_OFFSET];
            }
        }

        protected override void FormatPayload(byte[] buffer)
        {
            NetworkBitConverter.GetBytes((ushort)_sysmapArraySize).CopyTo(buffer, SYSMAP_ARRAY_SIZE_OFFSET);

            // Before ParsePayload runs, the count is 0 and the arrays are null, so the loop does
            // nothing.
            for (int i = 0; i < _sysmapArraySize; i++) {
                NetworkBitConverter.GetBytes((ushort)_logicalIdentifiers[i]).CopyTo(buffer, LOGICAL_IDENTIFIER_OFFSET + i * DELTA_OFFSET);
                NetworkBitConverter.GetBytes((ushort)_xnlAddresses[i]).CopyTo(buffer, XNL_ADDRESS_OFFSET + i * DELTA_OFFSET);
                buffer[AUTHENTICATION_INDEX_OFFSET + i * DELTA_OFFSET] = (byte)_authenticationIndices[i];
            }
        }
    }
}
