/*
 * A byte-sized set of one-bit progress flags that combine, for example RequestReceived | Displayed
 * | UserAck = 0x01 | 0x08 | 0x10 = 0x19.
 */
using System;

/*
 * Form Progress Code
 ***********************/
namespace Nordafen.SpriteLib.Protocol
{
    // UINT8
    [Flags]
    public enum FormProgressCode : byte
    {
        None = 0x00,
        RequestReceived = 0x01,
        TimedOut = 0x02,
        UserNack = 0x04,
        Displayed = 0x08,
        UserAck = 0x10,
        Failed = 0x20,
        DatasetCreated = 0x40
    };

    
}
