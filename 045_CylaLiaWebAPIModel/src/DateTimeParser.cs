/*
 * Extension and static helpers that format and parse DateTime with a date separator chosen by the
 * caller. dateFormat is written with '-' as its separator, so formatting swaps '-' for the
 * separator and parsing swaps the separator back to '-'.
 */
using System;
using System.Globalization;

namespace CylaLia.WebAPI.Model
{
    public static class DateTimeParser
    {
        public static string CTToString(this DateTime dateTime, string dateFormat, string dateSeparator, string timeFormat)
        {
            // Only the first character of dateSeparator is used, and an empty dateSeparator throws
            // IndexOutOfRangeException. Every '-' in the output is replaced, including any that
            // come from timeFormat.
            return dateTime.ToString(dateFormat + " " + timeFormat).Replace('-', dateSeparator.ToCharArray()[0]);
        }

        public static string CTToShortDateString(this DateTime dateTime, string dateFormat, string dateSeparator) {
            return dateTime.ToString(dateFormat).Replace('-', dateSeparator.ToCharArray()[0]);
        }

        public static DateTime CTParse(string s, string dateFormat, string dateSeparator, CultureInfo cultureinfo)
        {
            // OLE Automation date 0 (30 December 1899, midnight) is returned for null, empty or
            // unparsable input, so callers test for that value instead of catching an exception.
            DateTime ret = DateTime.FromOADate(0);
            try { if (!string.IsNullOrEmpty(s)) { ret = DateTime.ParseExact(s.Replace(dateSeparator, "-"), dateFormat, cultureinfo); } }
            catch (Exception)
            {
            }
            return ret;
        }

        public static DateTime CTParse(string s) {
            DateTime ret = DateTime.FromOADate(0);
            try { if (!string.IsNullOrEmpty(s)) { ret = DateTime.Parse(s, CultureInfo.InvariantCulture); } }
            catch (Exception)
            {
            }
            return ret;
        }
    }
}
