/*
 * Service startup modes, numbered explicitly from Automatic = 0 to Unknown = 3.
 */
namespace Nordafen.Common.Utility
{
    public enum ServiceStartupType
    {
        Automatic = 0,
        Disabled = 1,
        Manual = 2,
        Unknown = 3
    }
}
