/*
 * SortedDictionary of string pairs ordered by key length, longest first. Equal-length keys are
 * ordered ordinally, so distinct keys never compare equal and all are kept.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Core.Tools
{
    public class KeyLengthSortedDecendingDictionary : SortedDictionary<string, string>
    {
        private class StringLengthComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                if (x == null)
                    throw new ArgumentNullException("x");
                if (y == null)
                    throw new ArgumentNullException("y");

                // Negating the length comparison reverses the order: for "ab", "b" and "abc",
                // enumeration yields abc, ab, b.
                int result = x.Length.CompareTo(y.Length) * -1;

                return result == 0 ? string.Compare(x, y, StringComparison.Ordinal) : result;
            }
        }


        public KeyLengthSortedDecendingDictionary() : base(new StringLengthComparer())
        {
        }
    }
}
