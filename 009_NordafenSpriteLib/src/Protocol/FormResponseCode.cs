/*
 * Form Response Code
 ***********************/
namespace Nordafen.SpriteLib.Protocol
{
    // UINT8
    public enum FormResponseCode : byte
    {
        /// <summary>
        /// No member has value zero, so a default FormResponseCode matches neither Accepted nor
        /// Error.
        /// </summary>
        Accepted = 0x01,
        Error = 0x02
    };

}
