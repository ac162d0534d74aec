/*
 * Feature bits in a 16-bit mask. The values 0x0001 through 0x0020 use bits 0 to 5; for example,
 * TELEMATICS | FORMS = 0x0011.
 */
using System;

/*
 * Features
 *************/
namespace Nordafen.SpriteLib.Protocol
{
    // UINT16
    [Flags]
    public enum SpriteFeature : ushort
    {
        TELEMATICS  = 0x0001,
        LOGGING     = 0x0002,
        MANDOWN     = 0x0004,
        REMOTE_IO   = 0x0008,
        FORMS       = 0x0010,
        FORMSLITE   = 0x0020
    }
}
