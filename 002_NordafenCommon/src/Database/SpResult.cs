using System;

namespace Nordafen.Common.Database
{
    /// <summary>
    /// NotRun and Running are internal states and the rest are outcomes; NotRun is zero, so it is
    /// the default.
    /// </summary>
    public enum SpResult
    {
        NotRun,             // Internal: The stored procedure hasn't been run yet.
        Running,            // Internal: The stored procedure is running.
        Success,
        SpError,
        CantConnect,
        Timeout,
        SqlException,
        UnexpectedError
    }

    /// <summary>
    /// A callback for a class to be able to adjust a time to try and handle server and client timezones
    /// when making inserts.
    /// </summary>
    public delegate DateTime AdjustForServerOffset(DateTime clientTime);
}
