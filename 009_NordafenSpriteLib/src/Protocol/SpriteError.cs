/*
 * Internal Errors
 ***********************************
 */
namespace Nordafen.SpriteLib.Protocol
{
    /// <summary>
    /// The explicit values run from 0 to 3; Parsing is 0 and is therefore the default.
    /// </summary>
    public enum SpriteError
    {
        Parsing = 0,
        Formatting = 1,
        NotImplemented = 2,
        MissingData = 3
    }
}
