// Compile-only stand-in for Prism 5: Microsoft.Practices.Prism.CollectionExtensions (AddRange on any collection).
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism
{
    public static class CollectionExtensions
    {
        public static ICollection<T> AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (collection == null) throw new ArgumentNullException(nameof(collection));
            if (items == null) throw new ArgumentNullException(nameof(items));
            foreach (T item in items)
                collection.Add(item);
            return collection;
        }
    }
}
