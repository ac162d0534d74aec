/*
 * Syslog severities from Emergency = 0 to Debug = 7, with None = -1 below them.
 */
namespace Nordafen.Common.Utility {
    public enum SyslogLevel {
        None = -1,
        Emergency,
        Alert,
        Critical,
        Error,
        Warning,
        Notice,
        Info,
        Debug
    }
}
