/*
 * SPrite Proxy Application
 */
namespace Nordafen.SpriteLib.Protocol
{
    public enum SpriteProxyApp
    {
        /// <summary>
        /// Control is zero and therefore the default value of this type.
        /// </summary>
        Control = 0,
        Passthru = 1
    }
}
