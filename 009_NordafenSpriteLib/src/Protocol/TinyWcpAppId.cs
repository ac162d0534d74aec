/*
 * TINY Wireless Control Protocol Application ID
 */
namespace Nordafen.SpriteLib.Protocol
{
    public enum TinyWcpAppId
    {
        /// <summary>
        /// Application IDs start at 0x01, so zero is not a defined application.
        /// </summary>
        Sprite = 0x01,
        Text = 0x02,
        Status = 0x03,
        PassThrough = 0x04
    }
}
