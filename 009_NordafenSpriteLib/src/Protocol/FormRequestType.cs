using System;

/*
 * Form Message Type Enum and Form message structures
 ***********************/
namespace Nordafen.SpriteLib.Protocol
{
    // UINT8
    public enum FormRequestType : byte
    {
        /// <summary>
        /// The byte value zero denotes a response rather than an input request.
        /// </summary>
        Response = 0x00,
        InputExistingForm = 0x01,
        InputAttachedForm = 0x02,
        InputSubform = 0x03
    };
}
