/*
 * SortedDictionary of string pairs ordered by key length, shortest first. Ties are broken
 * ordinally, so for "ab", "b", "ac" enumeration yields b, ab, ac. Null keys throw from the
 * comparer.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Core.Tools
{
    public class KeyLengthSortedDictionary : SortedDictionary<string, string>
    {
        private class StringLengthComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                if (x == null)
                    throw new ArgumentNullException("x");
                if (y == null)
                    throw new ArgumentNullException("y");

                int result = x.Length.CompareTo(y.Length);

                return result == 0 ? string.Compare(x, y, StringComparison.Ordinal) : result;
            }
        }
        public KeyLengthSortedDictionary() : base(new StringLengthComparer())
        {
        }
    }
}
