/*
 * Service states, numbered explicitly from Unknown = 0 to Running = 3.
 */
namespace Nordafen.Common.Utility
{
    public enum ServiceState
    {
        Unknown = 0,
        NotInstalled = 1,
        Stopped = 2,
        Running = 3
    }
}
