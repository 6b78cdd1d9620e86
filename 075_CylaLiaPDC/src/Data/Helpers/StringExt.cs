/*
 * Cuts a string to at most maxLength characters. Null, empty and shorter strings come back
 * unchanged; for example, "abcdef" with 3 gives "abc".
 */
using System;

namespace CylaLia.PDC.Data.Helpers
{
    public static class StringExt
    {
        public static string Truncate(this string value, int maxLength)
        {
            if (String.IsNullOrEmpty(value)) return value;
            if (value.Length > maxLength)
            {
                return value.Substring(0, maxLength);
            }
            return value;
        }
    }
}
