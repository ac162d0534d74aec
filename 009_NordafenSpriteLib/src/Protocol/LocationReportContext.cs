/*
 * Location report context
 ***********************/
namespace Nordafen.SpriteLib.Protocol
{
    /// <summary>
    /// Unknown is 0, so an unassigned LocationReportContext field defaults to Unknown.
    /// </summary>
    public enum LocationReportContext
    {
        Unknown = 0,
        ImmediateRequest = 1,
        AutonomousReport = 2,
        LogRetrieval = 3
    };
}
