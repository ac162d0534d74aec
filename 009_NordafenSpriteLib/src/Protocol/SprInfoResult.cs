/*
 * Sprite Information Result 
 *****************************/
namespace Nordafen.SpriteLib.Protocol
{
    /// <summary>
    /// The values are implicit, following declaration order: SUCCESS is 0 and OUT_OF_RANGE is 4.
    /// </summary>
    public enum SprInfoResult
    {
        SUCCESS,
        ERROR,
        INVALID_TYPE,
        NOT_AVAILABLE,
        OUT_OF_RANGE
    }
}
