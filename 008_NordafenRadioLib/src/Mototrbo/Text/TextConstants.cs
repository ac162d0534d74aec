/*
 * Byte constants for text message PDU types and the UCS2 encoding code.
 */
namespace Nordafen.RadioLib.Mototrbo.Text
{
    public static class TextConstants
    {
        public const byte
            PduTypeSimpleText = 0x00,
            PduTypeTextAck = 0x0f,
            EncodingUCS2 = 0x04;
    }
}
