/*
 * SPrite product types.
 **************************************/
namespace Nordafen.SpriteLib.Protocol
{
    /// <summary>
    /// Platforms are numbered 1 to 8, so default(SpritePlatform), which is 0, matches no named
    /// platform.
    /// </summary>
    public enum SpritePlatform
    {
        Gob = 1,
        TaitMpt = 2,
        Nexedge = 3,
        NonIp = 4,
        TaitMptAntenna = 5,
        NexedgeAntenna = 6,
        Cas = 7,
        TagNode = 8
    }
}
