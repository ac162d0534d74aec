using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Linq;
using Nordafen.Common.Utility;
using System.Collections.Concurrent;
namespace Nordafen.Common.Database
{
    /// <summary>
    /// Keeps a syncronized list of items.
    /// </summary>
    /// <typeparam name="TBusinessObject"></typeparam>
    /// <typeparam name="TDbObject"></typeparam>
    public abstract class ItemRepository<TBusinessObject, TDbObject> : IQueryClient 
        where TBusinessObject : class, IBusinessObject 
        where TDbObject : class
    {
        private enum QueryType
        {
            FullDump,
            Updates
        }

        // the query master this repository is attached to
        private QueryMaster _queryMaster;

        // the local copy of the data
        private Dictionary<int, TBusinessObject> _items = new Dictionary<int, TBusinessObject>();
        public IEnumerable<TBusinessObject> Items { get { return _items.Values; } }

        // whether the full database dump has been recieved or not
        private bool _dumpReceived = false;

        // query timing and results
        private TTimer _nextQueryTimer = new TTimer(1000, false);
        /// <summary>
        /// Delay between queries, restarted after each attempt whether or not it succeeded.
        /// </summary>
        private TimeSpan _queryInterval = new TimeSpan(0, 0, 0, 0, 2000);
        /// <summary>
        /// Filled on the QueryMaster worker thread and drained by ProcessResults on the caller's
        /// thread.
        /// </summary>
        private ConcurrentQueue<Tuple<QueryType, List<TDbObject>>> _resultsQueue = new ConcurrentQueue<Tuple<QueryType, List<TDbObject>>>();

        // dates
        private DateTime _lastQueryTimeUtc;

        // called when the first full dump query has been processed
        public event EventHandler DumpReceived;

        // called after the items are cleared
        public event EventHandler Cleared;

        // called after an item is added
        public event EventHandler<EventArgs<TBusinessObject>> ItemAdded;

        // called after an item is updated
        public event EventHandler<EventArgs<TBusinessObject>> ItemUpdated;

        // called after an item is deleted
        public event EventHandler<EventArgs<TBusinessObject>> ItemDeleted;

        // boolean indicating whether a dump is currently being recieved (used for automated list sorting)
        public bool IsReceivingDump { get; private set; }

        public ItemRepository()
        {
            // Fires immediately so the first loop pass performs the full dump.
            _nextQueryTimer.ForceFire();
        }

        protected abstract IQueryable<TDbObject> GetUpdateQuery(DataContext db, DateTime lastUpdateTimeUtc);
        protected abstract IQueryable<TDbObject> GetFullDumpQuery(DataContext db);
        public abstract TBusinessObject CreateItem(TDbObject dbo);
        public abstract void UpdateItem(TBusinessObject item, TDbObject dbo);

        // column/property specifications
        protected virtual string IdProperty { get { return @"Id"; } }
        protected virtual string DeletedProperty { get { return @"Deleted"; } }

        public bool WantsToQuery
        {
            get { return _nextQueryTimer.HasFiredPeek(); }
        }

        public bool DoneQuerying
        {
            get { return false; }
        }

        public bool DataReady
        {
            get { return _dumpReceived; }
        }

        public void AttachQueryMaster(QueryMaster queryMaster)
        {
            if (_queryMaster != null)
                _queryMaster.RemoveClient(this);
            _queryMaster = queryMaster;
            _queryMaster.AddClient(this);
        }

        /// <summary>
        /// Performs a query.
        /// </summary>
        /// <param name="db"></param>    
        public virtual void PerformQuery(DataContext db)
        {
            if (!WantsToQuery)
                return;

            // get the server time
            DateTime startTime = DbHelper.GetDatabaseUtcTime(db);

            // figure out what sort of query to perform
            IQueryable<TDbObject> query;
            QueryType queryType;
            if (!_dumpReceived)
            {
                query = GetFullDumpQuery(db);
                queryType = QueryType.FullDump;
            }
            else
            {
                query = GetUpdateQuery(db, _lastQueryTimeUtc);
                queryType = QueryType.Updates;
            }

            // kick off the database query, results processed in ProcessResults
            List<TDbObject> results = null;
            try
            {
                // A SQL failure drops this round's results and leaves the last query time alone,
                // so the next update repeats the same window.
                results = query.ToList();
            }
            catch (SqlException)
            { }

            // give results to the parent thread
            if (results != null)
            {
                _resultsQueue.Enqueue(Tuple.Create<QueryType, List<TDbObject>>(queryType, results));

                // update the last query time for future incremental updates
                if (queryType == QueryType.FullDump || results.Count > 0)
                    _lastQueryTimeUtc = startTime;
            }

            // set a timer for next query
            _nextQueryTimer.Start(_queryInterval);
        }

        private int GetItemId(TDbObject dbo)
        {
            return (int)dbo.GetType().GetProperty(IdProperty).GetValue(dbo, null);
        }

        private bool GetItemDeleted(TDbObject dbo)
        {
            if (String.IsNullOrEmpty(DeletedProperty))
                return false;
            return (bool)dbo.GetType().GetProperty(DeletedProperty).GetValue(dbo, null);
        }

        public void ProcessResults()
        {
            Tuple<QueryType, List<TDbObject>> queryAndResults;
            if (!_resultsQueue.TryDequeue(out queryAndResults))
                return;
            QueryType queryType = queryAndResults.Item1;
            List<TDbObject> results = queryAndResults.Item2;

            // create list for full dump
            List<int> dumpIds = new List<int>();
            // Only live rows count as present; ids missing from this list are removed after the
            // loop.
            if (queryType == QueryType.FullDump)
                dumpIds = results.Where(x => !GetItemDeleted(x)).Select(x => GetItemId(x)).ToList();

            // received dump before we're done processing it because the item additions need to know there's a dump state
            IsReceivingDump = queryType == QueryType.FullDump;

            // add new and update any existing items
            foreach (TDbObject dbo in results)
            {
                // determine id and see if we already have the object
                int id = GetItemId(dbo);
                TBusinessObject bo = Get(id);

                // deleted: remove it
                if (GetItemDeleted(dbo))
                {
                    if (bo != null)
                    {
                        _items.Remove(id);

                        if (ItemDeleted != null)
                            ItemDeleted(this, new EventArgs<TBusinessObject>(bo));
                    }
                }

                // not deleted
                else
                {
                    // update an existing item
                    if (bo != null)
                    {
                        UpdateItem(bo, dbo);

                        if (ItemUpdated != null)
                            ItemUpdated(this, new EventArgs<TBusinessObject>(bo));
                    }

                    // create a new item
                    else
                    {
                        // CreateItem is called only for unseen ids; deleted rows for unknown ids
                        // are ignored.
                        _items[id] = bo = CreateItem(dbo);

                        if (ItemAdded != null)
                            ItemAdded(this, new EventArgs<TBusinessObject>(bo));
                    }

                }
            }

            // now that everything's added, do full replacement cleanup (remove objects not in the dump)
            if (queryType == QueryType.FullDump)
            {
                List<int> existingIds = _items.Keys.ToList();
                // Items held locally but absent from the dump are treated as deleted and raise
                // ItemDeleted.
                List<int> removeIds = existingIds.Except(dumpIds).ToList();
                foreach (int id in removeIds)
                {
                    TBusinessObject bo;
                    if (_items.TryGetValue(id, out bo))
                    {
                        _items.Remove(id);

                        if (ItemDeleted != null)
                            ItemDeleted(this, new EventArgs<TBusinessObject>(bo));
                    }
                }

                _dumpReceived = true;
                if (DumpReceived != null)
                    DumpReceived(this, EventArgs.Empty);
            }

            // done processing
            IsReceivingDump = false;
        }

        /// <summary>
        /// Must run on the same thread as ProcessResults, since _items is not locked.
        /// </summary>
        public void Clear()
        {
            // the next query will redump
            _dumpReceived = false;
            _nextQueryTimer.ForceFire();

            _items.Clear();
            if (Cleared != null)
                Cleared(this, EventArgs.Empty);
        }

        public void ForceUpdate()
        {
            _nextQueryTimer.ForceFire();
        }

        public TBusinessObject Get(int id)
        {
            TBusinessObject item;
            if (_items.TryGetValue(id, out item))
                return item;
            else
                return default(TBusinessObject);
        }

        public virtual TBusinessObject GetOrDefault(int id)
        {
            return Get(id);
        }

        public bool TryGet(int id, out TBusinessObject obj)
        {
            return _items.TryGetValue(id, out obj);
        }
    }
}
