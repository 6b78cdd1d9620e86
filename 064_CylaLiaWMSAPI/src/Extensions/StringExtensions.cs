/*
 * Adds a Contains overload taking a StringComparison, which reports a match whenever either string
 * is null or empty.
 */
using System;

namespace CylaLia.WMS.API.Extensions
{
    public static class StringExtensions
    {
        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            // For example, "abc" checked for "" is true, and a null source is also true.
            if (String.IsNullOrEmpty(toCheck) || String.IsNullOrEmpty(source))
                return true;

            return source.IndexOf(toCheck, comp) >= 0;
        }

    }
}
