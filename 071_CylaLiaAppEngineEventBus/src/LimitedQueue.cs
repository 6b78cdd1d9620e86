/*
 * Provides a ConcurrentQueue that holds at most a fixed number of items. Enqueue adds the item and
 * then drops the oldest entries until Count is within the limit; with a limit of 100, the 101st
 * item evicts the first.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CylaLia.AppEngine.EventBus
{
    public class LimitedQueue<T> : ConcurrentQueue<T>
    {
        private readonly int _maxSize;

        private readonly object _lock = new object();

        public LimitedQueue(int maxSize, IEnumerable<T> items = null)
        {
            _maxSize = maxSize;
        }

        public new void Enqueue(T obj)
        {
            base.Enqueue(obj);
            EnsureLimitConstraint();
        }

        /// <summary>
        /// Throws when the queue is empty, so callers check Any() first, as
        /// HubConnectionOnStateChanged does.
        /// </summary>
        public T Dequeue()
        {
            if (TryDequeue(out T result))
                return result;

            throw new System.NullReferenceException();
        }

        private void EnsureLimitConstraint()
        {
            if (Count <= _maxSize)
                return;

            // The lock keeps concurrent trims from interleaving, but Enqueue itself takes no lock.
            lock (_lock)
            {
                while (Count > _maxSize)
                {
                    TryDequeue(out T result);
                }
            }
        }
    }
}
