/*
 * This class runs a background thread that, each round, picks the registered clients whose
 * WantsToQuery is set. It opens one fresh data context for them and has each run PerformQuery.
 * Process, called on the owning thread, lets every client take its queued results through
 * ProcessResults and then drops clients reporting DoneQuerying. The client list is shared by both
 * threads and every access goes under a lock on it. Clients join through AddClient, usually via
 * ItemRepository.AttachQueryMaster, then Start begins polling and Stop ends it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using Nordafen.Common.Core;

namespace Nordafen.Common.Database
{
    /// <summary>
    /// Manages database query clients.
    /// </summary>
    public class QueryMaster
    {
        public TimeSpan ServerOffset { get; private set; }

        // synching thread
        private System.Threading.Thread _thread;
        private bool _keepRunning;

        // read queries
        private List<IQueryClient> _clients = new List<IQueryClient>();

        // database connection
        private DataContextFactoryDelegate<DataContext> _dbFactory;

        public QueryMaster(DataContextFactoryDelegate<DataContext> dataContextFactory)
        {
            _dbFactory = dataContextFactory;
            ServerOffset = new TimeSpan(0);
        }

        public void AddClient(IQueryClient client)
        {
            lock (_clients)
                _clients.Add(client);
        }

        public void RemoveClient(IQueryClient client)
        {
            lock (_clients)
                _clients.Remove(client);
        }

        #region running threaded stuff

        public void Start()
        {
            // don't reattach
            if (_thread != null && _thread.IsAlive) return;

            // setup and go go go
            _keepRunning = true;
            // The thread is marked background, so it does not keep the process alive on exit.
            _thread = new System.Threading.Thread(SynchLoop);
            _thread.Name = "Database Synching";
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// Clearing the flag ends the loop after the current client finishes its query or after the
        /// 100 ms sleep. Join optionally waits for that.
        /// </summary>
        public void Stop(bool waitOnThread)
        {
            _keepRunning = false;
            if (waitOnThread && _thread != null && _thread.IsAlive) _thread.Join();
        }

        private void SynchLoop()
        {
            while (_keepRunning)
            {
                List<IQueryClient> queryAwaitingClients;
                // The snapshot is taken under the lock, so clients can be added or removed while
                // queries run without the lock being held.
                lock (_clients)
                    queryAwaitingClients = _clients.Where(x => x.WantsToQuery).ToList();
                if (queryAwaitingClients.Count > 0)
                {
                    DataContext db = null;
                    try
                    {
                        // One context serves every waiting client this round. The finally block
                        // destroys it even if creation or Open threw, because DestroyDataContext
                        // accepts null.
                        db = _dbFactory.Invoke();
                        db.Connection.Open();
                        foreach (IQueryClient client in queryAwaitingClients)
                        {
                            // Each client gets its own try, so a throwing client does not skip the
                            // rest.
                            try
                            {
                                client.PerformQuery(db);
                                if (!_keepRunning)
                                    break;
                            }
                            catch
                            { }
                        }
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    catch (SqlException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        DbHelper.DestroyDataContext(db);
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Processes any responses from the worker thread.
        /// </summary>
        public void Process()
        {
            // Snapshot taken under the lock that AddClient and RemoveClient use.
            List<IQueryClient> snapshot;
            // ProcessResults runs outside the lock, so event handlers it raises may call AddClient
            // or RemoveClient without blocking. Only ItemRepository's DoneQuerying is shown, and
            // it always returns false, so such clients stay registered.
            lock (_clients)
                snapshot = _clients.ToList();
            foreach (IQueryClient client in snapshot)
                client.ProcessResults();

            lock (_clients)
                _clients.RemoveAll(x => x.DoneQuerying);
        }

        #endregion
    }
}
