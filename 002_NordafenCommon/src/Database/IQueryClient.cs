using System.Data.Linq;


namespace Nordafen.Common.Database
{
    /// <summary>
    /// An interface for a class that will be used in a database thread.
    /// </summary>
    public interface IQueryClient
    {
        bool WantsToQuery {
            get;
        }

        bool DoneQuerying {
            get;
        }

        /// <summary>
        /// PerformQuery is handed the DataContext to use; ProcessResults gets none.
        /// </summary>
        void PerformQuery(DataContext db);
        void ProcessResults();
    }
}
