/*
 * Three search states, implicitly numbered 0, 1 and 2 in declaration order.
 */
namespace Nordafen.SpriteLib.LogRetrieval
{
    public enum LogSearchState
    {
        NotStarted,
        InProgress,
        Completed
    }
}
