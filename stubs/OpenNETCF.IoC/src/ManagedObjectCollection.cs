// Stand-in for OpenNETCF.IoC.ManagedObjectCollection<T>: a thread-safe id -> object store
// (RootWorkItem.Items, WorkItems, a WorkItem's SmartParts), enumerable as id/object pairs in the
// order they were added.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OpenNETCF.IoC
{
    public class ManagedObjectCollection<TItem> : IEnumerable<KeyValuePair<string, TItem>>
        where TItem : class
    {
        private readonly List<KeyValuePair<string, TItem>> _items = new List<KeyValuePair<string, TItem>>();
        private readonly object _sync = new object();

        public void Add(TItem item, string id)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (id == null) throw new ArgumentNullException("id");
            lock (_sync)
            {
                if (IndexOf(id) >= 0)
                    throw new ArgumentException(string.Format("An item with id '{0}' already exists", id));
                _items.Add(new KeyValuePair<string, TItem>(id, item));
            }
        }

        public TTypeToBuild AddNew<TTypeToBuild>(string id) where TTypeToBuild : class, TItem
        {
            var item = (TTypeToBuild)ObjectFactory.Create(typeof(TTypeToBuild));
            Add(item, id);
            return item;
        }

        public TItem Get(string id)
        {
            lock (_sync)
            {
                int i = IndexOf(id);
                return i < 0 ? null : _items[i].Value;
            }
        }

        public T Get<T>(string id) where T : class, TItem
        {
            return Get(id) as T;
        }

        public T GetOrCreate<T>(string id) where T : class, TItem
        {
            var existing = Get<T>(id);
            if (existing != null) return existing;
            // Built outside the lock; when two callers race, the first stored instance wins.
            var created = (T)ObjectFactory.Create(typeof(T));
            lock (_sync)
            {
                existing = Get<T>(id);
                if (existing != null) return existing;
                _items.Add(new KeyValuePair<string, TItem>(id, created));
                return created;
            }
        }

        public bool Contains(string id)
        {
            lock (_sync) return IndexOf(id) >= 0;
        }

        public List<T> FindByType<T>() where T : class
        {
            lock (_sync) return _items.Select(i => i.Value).OfType<T>().ToList();
        }

        public void Remove(TItem item)
        {
            lock (_sync)
            {
                int i = _items.FindIndex(p => ReferenceEquals(p.Value, item));
                if (i >= 0) _items.RemoveAt(i);
            }
        }

        public void Clear()
        {
            lock (_sync) _items.Clear();
        }

        public IEnumerator<KeyValuePair<string, TItem>> GetEnumerator()
        {
            List<KeyValuePair<string, TItem>> copy;
            lock (_sync) copy = _items.ToList();
            return copy.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private int IndexOf(string id)
        {
            return _items.FindIndex(p => string.Equals(p.Key, id, StringComparison.Ordinal));
        }
    }
}
