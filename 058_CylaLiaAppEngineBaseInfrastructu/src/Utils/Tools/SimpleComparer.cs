/*
 * Turns two delegates into an IEqualityComparer for dictionaries or LINQ set operations; the hash
 * delegate must give equal codes for any values the equality delegate treats as equal, or matches
 * are missed.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.Base.Infrastructure.Utils.Tools
{
    public class SimpleComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> _getEquals;
        private readonly Func<T, int> _getHashCode;

        public SimpleComparer(Func<T, T, bool> equals, Func<T, int> hashCode)
        {
            _getEquals = equals;
            _getHashCode = hashCode;
        }

        public bool Equals(T x, T y)
        {
            return _getEquals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return _getHashCode(obj);
        }
    }
}
