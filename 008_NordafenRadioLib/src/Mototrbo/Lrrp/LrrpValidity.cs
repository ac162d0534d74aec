/*
 * Bit flags, one bit each from 0x0001 to 0x2000, marking which location fields hold valid data;
 * combine them with | and test them with & or HasFlag.
 */
using System;

namespace Nordafen.RadioLib.Mototrbo.Lrrp
{
    [Flags]
    public enum LrrpValidity : uint
    {
        CAPTURE_TIME = 0x0001,
        LAT = 0x0002,
        LON = 0x0004,
        ALT = 0x0008,
        H_ACC = 0x0010,
        V_ACC = 0x0020,
        FIX_TIME = 0x0040,
        POSITION = 0x0080,
        POSITION_H0 = 0x0100,
        H_SPEED = 0x0200,
        V_SPEED = 0x0400,
        BEARING = 0x0800,
        CONFIDENCE = 0x1000,
        QUALITY = 0x2000
    }

}
