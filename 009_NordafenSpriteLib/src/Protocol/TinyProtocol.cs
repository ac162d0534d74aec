/*
 * Tiny Protocol selection
 *********************/

namespace Nordafen.SpriteLib.Protocol
{
    /// <summary>
    /// Three modes numbered 0 to 2; Raw, at 0, is the default.
    /// </summary>
    public enum TinyProtocol
    {
        Raw = 0,
        Text = 1,
        Debug = 2
    }
}
