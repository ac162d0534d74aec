using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// Wrapper for cached values.  This ensures that as long as this is referenced, the object it points to
    /// will not be de-allocated / discarded.
    /// </summary>
    /// <typeparam name="K">Key type.</typeparam>
    /// <typeparam name="V">Value type.</typeparam>
    public class CachedWrapper<K, V> : IWrapper<V>, IDisposable
    {
        private readonly CacheEntry<K, V> _container;

        /// <summary>
        /// Raw underlying object.  The wrapper does not change its lifetime, and the object should not be held
        /// after the wrapper goes out of scope.
        /// </summary>
        public V Value { get { return _container.RawValue; } }

        /// <summary>
        /// Creating the wrapper counts as one reference and marks the entry as used. Every wrapper
        /// must be disposed, or the entry can never be collected.
        /// </summary>
        internal CachedWrapper(CacheEntry<K, V> container)
        {
            (_container = container).AddReference();
        }

        /// <summary>
        /// Dispose of the reference we hold on the container.
        /// </summary>
        public void Dispose()
        {
            // Dispose is not guarded against being called twice; each extra call lowers the count
            // again.
            _container.RemoveReference();
        }
    }

    /// <summary>
    /// Wrapper for uncached values.  This ensures that as long as this is referenced, the object it points to will not be disposed, and after dispose,
    /// the object itself will be disposed.  This provides a uniform reference interface between cached and uncached values.
    /// </summary>
    /// <typeparam name="V">Value type.</typeparam>
    public class UncachedWrapper<V> : IWrapper<V>, IDisposable
    {
        /// <summary>
        /// Raw underlying value.
        /// </summary>
        public V Value { get; private set; }

        public UncachedWrapper(V value)
        {
            Value = value;
        }

        /// <summary>
        /// Dispose the underlying value.
        /// </summary>
        public void Dispose()
        {
            // The uncached wrapper owns its value, so disposing the wrapper disposes the value.
            if (Value is IDisposable) ((IDisposable)Value).Dispose();
        }
    }

    internal class CacheEntry<K, V>
        : IDisposable
    {
        private Cache<K, V> _cache;

        public K Key { get; private set; }
        /// <summary>
        /// Each read of this property adds a reference, so the wrapper it returns must be disposed.
        /// </summary>
        public IWrapper<V> Value { get { return new CachedWrapper<K,V>(this); } }
        public DateTime LastAccess { get; private set; }
        public long ReferenceCount { get; private set; }

        internal V RawValue { get; private set; }

        internal void AddReference()
        {
            // The queue lock is taken before the entry lock, in the same order as GarbageCollect,
            // so the two cannot deadlock.
            lock (_cache._queue)
            {
                lock (this)
                {
                    this.LastAccess = DateTime.UtcNow;
                    // Moves the entry to the tail of the queue, which marks it as most recently
                    // used.
                    _cache.UpdateQueueUnsafe(this);
                    ++ReferenceCount;
                }
            }
        }

        internal void RemoveReference()
        {
            // Only the entry lock is taken here; dropping a reference does not change the LRU
            // order.
            lock (this)
            {
                --ReferenceCount;
            }
        }

        /// <summary>
        /// This node ties the entry to its place in _queue; UpdateQueueUnsafe moves the node
        /// itself, so no new node is allocated.
        /// </summary>
        internal LinkedListNode<CacheEntry<K, V>> _node;

        internal void LinkNode(LinkedListNode<CacheEntry<K,V>> node)
        {
            _node = node;
        }

        public CacheEntry(Cache<K, V> cache, K key, V value)
        {
            _cache = cache;
            this.Key = key;
            this.RawValue = value;
            this.LastAccess = DateTime.UtcNow;
            this.ReferenceCount = 0;
        }

        /// <summary>
        /// Dispose the cached value
        /// </summary>
        public void Dispose()
        {
            if (RawValue is IDisposable) ((IDisposable)RawValue).Dispose();
        }
    }

    /// <summary>
    /// Cache of k/v wherein K is the key, and V is the value.  This object encompasses the lifetime of the values it holds.
    /// </summary>
    /// <typeparam name="K">Key type.</typeparam>
    /// <typeparam name="V">Value type.</typeparam>
    public class Cache<K,V> : ICache<K, V>, IDisposable
    {
        private readonly Func<K, V> _getValue;
        private ConcurrentDictionary<K, CacheEntry<K, V>> _lookup;
        internal LinkedList<CacheEntry<K, V>> _queue;
        private readonly TimeSpan _lifeSpan;
        private readonly long _maxCacheSize;

        private bool _cleanStarted;
        private object _cleanLock;
        private volatile CancellationTokenSource _cleanWait;
        private bool _cleanAlive;
        private int _cleanInterval;
        private Thread _cleanThread;

        /// <summary>
        /// Whether or not the background garbage-collection thread is running.
        /// </summary>
        public bool AutoCleanStarted { get { return _cleanStarted; } }

        /// <summary>
        /// Wait this time before the background garbage-collection thread wakes up again.
        /// </summary>
        public int AutoCleanInterval
        {
            // The thread reads the new interval only after it wakes up.
            get { return _cleanInterval; }
            set
            {
                // Cancelling the old token wakes the cleanup thread at once, so the new interval
                // takes effect without waiting for the old timeout.
                _cleanInterval = value;
                var old = _cleanWait;
                _cleanWait = new CancellationTokenSource();
                try { old.Cancel(); } catch { }
                try { old.Dispose(); } catch { }
            }
        }

        /// <summary>
        /// Errors from collection and from waiting are swallowed, so the thread keeps running until
        /// _cleanAlive is cleared.
        /// </summary>
        private void BackgroundCleanThread()
        {
            while (_cleanAlive)
            {
                try { GarbageCollect(); } catch { }
                try { (_cleanWait).Token.WaitHandle.WaitOne(_cleanInterval); } catch { }
            }
        }

        /// <summary>
        /// Start a background thread to perform garbage collection automatically.
        /// </summary>
        public void StartBackgroundClean()
        {
            lock (_cleanLock)
            {
                // Only one cleanup thread may run; a second call throws instead of starting
                // another.
                if (_cleanStarted) throw new InvalidOperationException("Cannot start background cleaning when it has already been started");

                _cleanAlive = true;
                _cleanWait = new CancellationTokenSource();
                try
                {
                    _cleanThread = new Thread(BackgroundCleanThread);
                    _cleanThread.IsBackground = true;
                    _cleanThread.Start();
                }
                catch
                {
                    // If the thread cannot start, the token source is disposed and _cleanStarted
                    // stays false.
                    _cleanWait.Dispose();
                    throw;
                }
                _cleanStarted = true;
            }
        }

        private void StopBackgroundCleanInternal()
        {
            // Clearing the flag and then cancelling the token wakes the thread, and it exits at
            // the next loop check.
            _cleanAlive = false;
            try { _cleanWait.Cancel(); } catch { }
            // Join waits for a collection pass that is already running, so no pass runs after
            // Dispose has emptied the queue.
            try { if (_cleanThread.IsAlive) _cleanThread.Join(); } catch { }
            try { _cleanWait.Dispose(); } catch { }
        }

        /// <summary>
        /// Stop the background thread that performs garbage collection automatically.
        /// </summary>
        public void StopBackgroundClean()
        {
            lock (_cleanLock)
            {
                if (!_cleanStarted) throw new InvalidOperationException("Cannot stop background cleaning when it has not been started");

                StopBackgroundCleanInternal();
                _cleanStarted = false;
            }
        }

        /// <summary>
        /// The caller must hold the _queue lock, because LinkedList is not thread-safe.
        /// </summary>
        internal void UpdateQueueUnsafe(CacheEntry<K,V> item)
        {
            // We own the disposal of the node itself, so we don't need to worry about that.
            _queue.Remove(item._node);
            try { _queue.AddLast(item._node); }
            catch 
            {
                // If we fail to add this to the queue, remove from lookup because it's not otherwise managed.
                _lookup.TryRemove(item.Key, out item);
                item.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Collect any garbage we can, i.e. call dispose on any objects that are aren't referenced.  If <see cref="AutoCleanStarted"/> is false, this is called automatically
        /// when gets are executed.
        /// </summary>
        public void GarbageCollect()
        {
            // Entries are checked from the least recently used end of the queue.
            lock (_queue)
            {
                var time = DateTime.UtcNow;
                long extra = 0;
                // extra is how many entries exceed the size limit; for example, 12 entries with a
                // limit of 10 gives 2.
                if (_queue.Count > _maxCacheSize) extra = _queue.Count - _maxCacheSize;

                // _queue is the ordered queue of usage.  Items at the head of the queue are least recently used.
                for (var it = _queue.First; it != null; )
                {
                    // The next node is read first, because Remove clears the links on it.
                    var nextIt = it.Next;  // Get the next record now, in case Remove(it) is invoked.
                    var item = it.Value;
                    lock (item)
                    {
                        // Once an entry is both fresh and the cache is within its limit, every
                        // later entry is fresher still, so the scan stops.
                        if (time - item.LastAccess < _lifeSpan && extra == 0) break;
                        else if (item.ReferenceCount == 0)
                        {
                            // The entry is removed from the lookup before it is disposed, so no
                            // new GetValue can find it.
                            if (((ICollection<KeyValuePair<K, CacheEntry<K, V>>>)_lookup).Remove(new KeyValuePair<K, CacheEntry<K, V>>(item.Key, item)))
                            {
                                if (extra > 0) --extra;
                                try { item.Dispose(); } catch { }
                                // An entry that is still referenced is skipped; it stays in the
                                // queue, which means the size limit can be exceeded while entries
                                // are referenced.
                                _queue.Remove(it);
                            }
                        }
                    }

                    it = nextIt;
                }
            }
        }

        /// <summary>
        /// Acquire a cached value for key, or if it's not cached, generate the value and add it to the cache.  If successful, value is considered referenced.
        /// </summary>
        /// <param name="key">Key to look up value for.</param>
        /// <exception cref="InvalidOperationException">Failed to acquire value.</exception>
        /// <exception cref="ArgumentException">Key is null.</exception>
        public IWrapper<V> GetValue(K key)
        {
            // This is a concurrent operation in theory - this thread could be sleeping, and something else in the queue might preempt this...
            // However, because we guarantee that we don't throw here unless the item is newly constructed (and hence the newly constructed item was never referenced),
            // every "read" operation here does what it says as if it were atomic.  There's no need to worry about race conditions from, for example, modifying
            // the queue.
            IWrapper<V> value = null;
            while (value == null)
            {
                CacheEntry<K, V> created = null;
                var entry = _lookup.GetOrAdd(key, k =>
                    {
                        // The factory runs outside any cache lock. GetOrAdd may call it more than once
                        // for the same key under contention.
                        var val = _getValue(k);
                        try
                        {
                            var item = new CacheEntry<K, V>(this, k, val);
                            lock (_queue) { item.LinkNode(_queue.AddLast(item)); }
                            created = item;
                            return item;
                        }
                        catch
                        {
                            // If the entry cannot be queued, the new value is disposed here, because
                            // nothing else owns it.
                            if (val is IDisposable) ((IDisposable)val).Dispose();
                            throw;
                        }
                    });
                lock (_queue)
                {
                    if (created != null && created != entry && created._node.List != null)
                    {
                        _queue.Remove(created._node);
                        try { created.Dispose(); } catch { }
                    }
                    if (entry._node.List != null) value = entry.Value;
                }
            }
            
            try
            {
                // Without the background thread, expired entries are removed only when values are
                // requested.
                if (!_cleanStarted) GarbageCollect();
            }
            catch
            {
                // If cleanup throws, the reference taken for the caller is released, so the entry
                // can still be collected later.
                value.Dispose(); // must not leak references
                throw;
            }

            return value;
        }

        /// <summary>
        /// Initialize this cache with the settings and wrapped implementation specified.
        /// </summary>
        /// <param name="valueFactory">Function to generate values - if used incorrectly, this can cause this or other cached returned objects to be invalidated!  Only
        /// query other caches within the body of this function, and NEVER use the cache this is returned by, ever.</param>
        /// <param name="lifeSpan">Life span of values in this cache.</param>
        /// <param name="maxCacheSize">Maximum cache size before old elements are discarded relative to LRU (least recently used) policy.</param>
        /// <param name="backgroundClean">Whether or not to automatically create a garbage collection thread that discards unused values.</param>
        /// <param name="backgroundCleanInterval">How often to wake up the background garbage collection thread.</param>
        public Cache(Func<K,V> valueFactory, TimeSpan lifeSpan, long maxCacheSize, bool backgroundClean = true, int backgroundCleanInterval = 5000)
        {
            _lifeSpan = lifeSpan;
            _maxCacheSize = maxCacheSize;
            _getValue = valueFactory;
            _lookup = new ConcurrentDictionary<K, CacheEntry<K, V>>();
            _queue = new LinkedList<CacheEntry<K, V>>();
            _cleanStarted = false;
            _cleanLock = new object();
            _cleanInterval = backgroundCleanInterval;
            // Starting the background thread is the last step, after all fields it reads have been
            // set.
            if (backgroundClean) StartBackgroundClean();
        }

        /// <summary>
        /// Destroys all references to the underlying class and disposes the underlying wrappers.  Any active wrappers will become invalid.
        /// </summary>
        public void Dispose()
        {
            // kill background first
            try { lock (_cleanLock) { if (_cleanStarted) StopBackgroundCleanInternal(); } } catch { }

            // stop all the cached items from running
            lock (_queue)
            {
                // Every entry is disposed, even if it is still referenced; wrappers that are still
                // live end up pointing at disposed values.
                var it = _queue.First;
                while (it != null)
                {
                    var nextIt = it.Next;
                    var item = it.Value;
                    try { item.Dispose(); } catch { }
                    _queue.Remove(it);
                    it = nextIt;
                }
            }

            // this cache is now invalid
            _lookup.Clear();
            // After Dispose the queue and lookup are null, so any later call on the cache throws.
            _queue = null;
            _lookup = null;
        }
    }

    /// <summary>
    /// Forwarding class that calls the underlying custom implementation, or if it's null, constructs values when requested and discards them, with no caching.
    /// This makes it easy to switch caching on/off, so we can turn it on for prod and off for dev.
    /// </summary>
    public class Cacheable<K,V> : ICache<K,V>, IDisposable
    {
        private Func<K,V> _valueFactory;
        private Cache<K,V> _cache;

        public IWrapper<V> GetValue(K key)
        {
            // With no cache, each call builds a new value, and disposing the wrapper disposes that
            // value.
            if (_cache == null) return new UncachedWrapper<V>(_valueFactory(key));
            else return _cache.GetValue(key);
        }

        /// <summary>
        /// Turn caching on.
        /// </summary>
        /// <param name="lifeSpan">Life span of values in this cache.</param>
        /// <param name="cacheSize">Maximum cache size before old elements are discarded relative to LRU (least recently used) policy.</param>
        /// <param name="backgroundClean">Whether or not to automatically create a garbage collection thread that discards unused values.</param>
        /// <param name="backgroundCleanInterval">How often to wake up the background garbage collection thread.</param>
        public void InitCache(TimeSpan lifeSpan, long cacheSize, bool backgroundClean = true, int backgroundCleanInterval = 5000)
        {
            // Calling this again replaces the earlier cache without disposing it.
            _cache = new Cache<K, V>(_valueFactory, lifeSpan, cacheSize, backgroundClean, backgroundCleanInterval);
        }

        public Cacheable(Func<K, V> valueFactory)
        {
            _valueFactory = valueFactory;
        }

        /// <summary>
        /// Dispose of the underlying cache, if any has been initialized.
        /// </summary>
        public void Dispose()
        {
            // The factory delegate is used as the lock object, so a null factory makes Dispose
            // throw.
            lock (_valueFactory)
            {
                if (_cache != null) _cache.Dispose();
            }
        }
    }
}
