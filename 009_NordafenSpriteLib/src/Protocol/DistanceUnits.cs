/*
 * Two distance units, 0 and 1, each tagged with a display description through EnumDescription.
 */
using Nordafen.Common.Utility;

namespace Nordafen.SpriteLib.Protocol
{
    public enum DistanceUnits
    {
        [EnumDescription("Miles")]
        Miles = 0,
        
        [EnumDescription("Kilometers")]
        Kilometers = 1
    };
}
