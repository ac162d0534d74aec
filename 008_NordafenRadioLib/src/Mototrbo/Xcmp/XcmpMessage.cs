/*
 * Base for XCMP messages, which begin with a two-byte opcode. Parse reads the opcode at offset and
 * constructs the matching reply or broadcast subclass, whose constructor runs ParseHeader and then
 * the subclass ParsePayload. Outgoing messages are built from an opcode and set PayloadLength
 * themselves. Format then allocates header plus payload, writes the opcode, and lets the subclass
 * fill the rest at absolute offsets. The top nibble of the opcode classifies a message as request,
 * reply or broadcast.
 */
using Nordafen.Common.ParseFormat;

namespace Nordafen.RadioLib.Mototrbo.Xcmp
{
    public abstract class XcmpMessage
    {
		public const int HEADER_LENGTH = 2;
		
		private const int OPCODE_OFFSET = 0;

		private XcmpOpcode _opcode;
		private int _payloadLength;
		private Xnl.XnlTarget _target;
		
		static public XcmpMessage Parse(byte[] buffer, int offset)
		{
			// Only the two header bytes are checked here. Any opcode not listed below raises an
			// XcmpException.
			if (buffer.Length < offset + HEADER_LENGTH) {
				throw new XcmpException(XcmpError.Parsing, "Buffer too small for header");
			}
			
			XcmpOpcode opcode = (XcmpOpcode)NetworkBitConverter.ToUInt16(buffer, offset);
			
			switch (opcode)
			{
				case XcmpOpcode.RSTATUSR:
					return new DeviceDiscovery.RadioStatusReply(buffer, offset);
					
				case XcmpOpcode.VERINFOR:
					return new DeviceDiscovery.VersionInfoReply(buffer, offset);

				case XcmpOpcode.SHUTDWNREP:
					return new DeviceOperation.ShutdownReply(buffer, offset);
					
				case XcmpOpcode.DEVMGMTREP:
					return new DeviceOperation.DeviceManagementReply(buffer, offset);

				case XcmpOpcode.DATAREP:
					return new DataTransfer.DataSessionReply(buffer, offset);
					
				case XcmpOpcode.CHZNSELREP:
					return new DeviceOperation.ChannelZoneSelectionReply(buffer, offset);

				case XcmpOpcode.SCANREP:
					return new DeviceOperation.ScanControlReply(buffer, offset);

                case XcmpOpcode.DISPTXTRP:
					return new Ergonomic.DisplayTextReply(buffer, offset);

				case XcmpOpcode.DISPTEXT:
					return new Ergonomic.DisplayTextBroadcast(buffer, offset);
					
				case XcmpOpcode.CALLCTRLREP:
					return new SignalingControl.CallControlReply(buffer, offset);

				case XcmpOpcode.EMGREP:
					return new SignalingControl.EmergencyReply(buffer, offset);

				case XcmpOpcode.VOLSTAT:
                    return new Audio.VolumeControlState(buffer, offset);

				case XcmpOpcode.DATABRDCST:
					return new DataTransfer.DataSessionBroadcast(buffer, offset);
					
				case XcmpOpcode.CALLCTRLBRDCST:
					return new SignalingControl.CallControlBroadcast(buffer, offset);
					
				case XcmpOpcode.EMGBRDCST:
					return new SignalingControl.EmergencyBroadcast(buffer, offset);

				default:
					throw new XcmpException(XcmpError.Parsing, string.Format("Cannot handle opcode {0:X4}", (ushort)opcode));
				
			}
		}

		/// <summary>
		/// Reads a type byte, a length byte and an address body starting at offset. It returns
		/// false, with offset unchanged and radioId 0, when the type and length bytes or the
		/// declared body run past the buffer, or when the type is not 0, 1 or 2. Example: bytes 01
		/// 03 00 01 02 give radioId 0x000102 (258) and move offset forward by 5.
		/// </summary>
		static internal bool ParseRemoteAddress(byte[] buffer, ref int offset, out uint radioId)
		{
		    int ix = offset;
		    radioId = 0; // set default
		    
		    if (ix + 2 > buffer.Length) {
		        return false;
		    }
		    
            byte type = buffer[ix++];
            int length = buffer[ix++];
            
            if (ix + length > buffer.Length) {
                return false;
            }
            
            // Type 1 reads a three-byte id, most significant byte first. Type 2 reads a four-byte
            // value and keeps its low 24 bits. Type 0 means all call, with id 0.
            if (type == 0x01) {
                // three bytes MSB
                radioId = (uint)(buffer[ix] << 16 | buffer[ix + 1] << 8 | buffer[ix + 2]);
            }
            else if (type == 0x02) {
                // four bytes MSB
                radioId = NetworkBitConverter.ToUInt32(buffer, ix) & 0x00FFFFFF;  // mask to 24 bits
            }
            else if (type == 0x00) {
                radioId = 0;  // all call
            }
            else {
                return false;
            }
            
            // The ref offset is moved past the type byte, the length byte and the address body.
            offset += length + 2;
            
            return true;
		}
		
		public XcmpOpcode Opcode { get { return _opcode; } }
		
		public int PayloadLength {
		    get { return _payloadLength; }
            protected set { _payloadLength = value; }
		}
		
		public Xnl.XnlTarget Target {
		    get { return _target; }
		    set { _target = value; }
		}

        /// <summary>
        /// Classification uses bits 12 to 15 of the opcode: 0x0 is a request, 0x8 a reply and 0xB a
        /// broadcast. Any other nibble makes all three properties false.
        /// </summary>
        public bool IsRequest
        {
            get { return ((ushort)_opcode & 0xF000) == 0x0000; }
        }

        public bool IsReply
        {
            get { return ((ushort)_opcode & 0xF000) == 0x8000; }
        }

        public bool IsBroadcast
        {
            get { return ((ushort)_opcode & 0xF000) == 0xB000; }
        }

        public override string ToString()
        {
            return string.Format("XcmpMessage ({0})", _opcode);
        }

        protected abstract void ParsePayload(byte[] buffer, int offset);
        
        /// <summary>
        /// ParsePayload is a virtual call from the base constructor, so it runs before the derived
        /// constructor body. Anything that body assigns replaces the parsed values.
        /// </summary>
        protected XcmpMessage(byte[] buffer, int offset)
        {
            ParseHeader(buffer, offset);
            ParsePayload(buffer, offset);
        }

        protected XcmpMessage(XcmpOpcode opcode)
        {
            _opcode = opcode;
        }
        
        public virtual string Description()
        {
        	return string.Format("{0}", _opcode);
        }
        
        private void ParseHeader(byte[] buffer, int offset)
        {
            _opcode = (XcmpOpcode)NetworkBitConverter.ToUInt16(buffer, offset + OPCODE_OFFSET);
            // The payload length is whatever follows the header to the end of the buffer, since
            // the header has no length field. For example, a 10-byte buffer at offset 0 gives 8.
            _payloadLength = buffer.Length - HEADER_LENGTH - offset;
        }
        
        public byte[] Format()
        {
            // PayloadLength must be set before Format, because it alone sizes the buffer.
            byte[] buffer = new byte[HEADER_LENGTH + _payloadLength];

            FormatHeader(buffer);
            FormatPayload(buffer);

            return buffer;
        }
        
        protected abstract void FormatPayload(byte[] buffer);

        protected void FormatHeader(byte[] buffer)
        {
            NetworkBitConverter.GetBytes((ushort)_opcode).CopyTo(buffer, OPCODE_OFFSET);
        }
	}
}
