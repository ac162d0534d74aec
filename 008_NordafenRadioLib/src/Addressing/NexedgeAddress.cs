/*
 * Represents a NEXEDGE address as a type (group, broadcast or unit) plus a 16-bit id. ToString
 * writes the type as a character followed by the id padded to five digits, and Parse reads that
 * six-character form at a given index. ParseFromFriendly also accepts a bare number as a unit
 * address, which is the form Format writes.
 */
using System;

namespace Nordafen.RadioLib.Addressing
{
    public class NexedgeAddress : IRadioAddress
    {
        private ushort _id;
        private NexedgeAddressType _type;


        public ushort Id
        {
            get { return _id; }
        }

        public NexedgeAddressType Type
        {
            get { return _type; }
        }


        public NexedgeAddress(NexedgeAddressType type, ushort id)
        {
            _type = type;
            _id = id;
        }

        public NexedgeAddress(ushort id)
            : this(NexedgeAddressType.Unit, id)
        {
        }


        /// <summary>
        /// Needs six characters from ix: one type letter and five digits; anything after them is
        /// ignored. "U00042" at index 0 gives Unit 42.
        /// </summary>
        public static NexedgeAddress Parse(string s, int ix)
        {
            if (ix + 6 > s.Length) {
                return null;
            }

            NexedgeAddressType addr_type;

            char c = s[ix++];
            switch (c) {
            case 'G':
                addr_type = NexedgeAddressType.Group;
                break;

            case 'B':
                addr_type = NexedgeAddressType.Broadcast;
                break;

            case 'U':
                addr_type = NexedgeAddressType.Unit;
                break;

            default:
                return null;
            }

            ushort id;
            // Five digits can exceed the ushort range; "U99999" fails TryParse and returns null.
            if (UInt16.TryParse(s.Substring(ix, 5), out id) == true) {
                return new NexedgeAddress(addr_type, id);
            }

            return null;
        }

        public static NexedgeAddress ParseFromFriendly(string s)
        {
            ushort id;

            // A bare number is always taken as a unit, so the output of Format for a group address
            // parses back as a unit address.
            if (UInt16.TryParse(s, out id) == true) {
                return new NexedgeAddress(NexedgeAddressType.Unit, id);
            }

            return Parse(s, 0);
        }

        public string Format()
        {
            return _id.ToString();
        }

        public override string ToString()
        {
            // The type is written as the character of its enum value, so Parse reads it back only
            // if those values are the codes of 'G', 'B' and 'U'.
            return String.Format("{0}{1:D5}", (char)_type, _id);
        }
    }
}
