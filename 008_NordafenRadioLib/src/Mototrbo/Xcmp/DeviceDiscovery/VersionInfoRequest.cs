/*
 * Builds a version information query holding a single type byte. It can only be formatted; parsing
 * throws.
 */
using System;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceDiscovery
{
    public class VersionInfoRequest : XcmpMessage
    {
        private const int VERSION_TYPE_OFFSET = 2;

        private const int PAYLOAD_LENGTH = 1;

        private XcmpVerInfoType _infoType;

        public XcmpVerInfoType InfoType
        {
            get { return _infoType; }
        }


        public VersionInfoRequest(XcmpVerInfoType infoType)
            : base(XcmpOpcode.VERINFO)
        {
            // One payload byte, the version type, which FormatPayload places at index 2 of the
            // buffer it is given.
            PayloadLength = PAYLOAD_LENGTH;
            _infoType = infoType;
        }

        protected override void ParsePayload(byte[] buffer, int offset) {
            throw new NotImplementedException();
        }

        protected override void FormatPayload(byte[] buffer) {
            buffer[VERSION_TYPE_OFFSET] = (byte)_infoType;
        }

        public override string Description()
        {
            return String.Format("Version Info Request ({0:X4}), Type={1}", (ushort)Opcode, _infoType);
        }
    }
}
