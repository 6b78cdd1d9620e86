/*
 * Turns the two typed borders of the history search into optional id or date bounds. Each border
 * is checked alone: a blank one becomes null and leaves that side open, while a non-blank one that
 * does not parse makes the call return false with both outputs null. When both are given they are
 * swapped as needed, so from is never after to.
 */
using System;
using System.Globalization;

namespace CylaLia.LabelPrinting.Core.ProcessLog
{
    /// <summary>
    /// Ordering and type validation for the history search. Blank borders stay
    /// open, but a typed border that cannot be read returns false.
    /// </summary>
    public static class SearchRange
    {
        /// <summary>The format a typed date must match.</summary>
        public const string DateFormat = "yyyy-MM-dd";

        /// <summary>
        /// Example: "900" and " 120 " give from 120 and to 900; "" and "5" give from null and to 5.
        /// </summary>
        public static bool TryIds(string fromText, string toText, out long? from, out long? to)
        {
            from = null;
            to = null;

            long fromValue;
            long toValue;
            bool fromGiven;
            bool toGiven;
            // If the from text fails, the to text is never parsed, and the outputs keep the nulls
            // set above.
            if (!TryId(fromText, out fromValue, out fromGiven) || !TryId(toText, out toValue, out toGiven)) return false;

            if (fromGiven && toGiven)
            {
                from = Math.Min(fromValue, toValue);
                to = Math.Max(fromValue, toValue);
            }
            else
            {
                from = fromGiven ? (long?)fromValue : null;
                to = toGiven ? (long?)toValue : null;
            }

            return true;
        }

        public static bool TryDates(string fromText, string toText, out DateTime? from, out DateTime? to)
        {
            from = null;
            to = null;

            DateTime fromValue;
            DateTime toValue;
            bool fromGiven;
            bool toGiven;
            if (!TryDate(fromText, out fromValue, out fromGiven) || !TryDate(toText, out toValue, out toGiven)) return false;

            if (fromGiven && toGiven)
            {
                from = fromValue <= toValue ? fromValue : toValue;
                to = fromValue <= toValue ? toValue : fromValue;
            }
            else
            {
                from = fromGiven ? (DateTime?)fromValue : null;
                to = toGiven ? (DateTime?)toValue : null;
            }

            return true;
        }

        private static bool TryId(string text, out long value, out bool given)
        {
            value = 0;
            // Whitespace-only text counts as not given, so it leaves that side open rather than
            // failing the parse.
            given = !string.IsNullOrWhiteSpace(text);
            return !given || long.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        private static bool TryDate(string text, out DateTime value, out bool given)
        {
            value = default(DateTime);
            given = !string.IsNullOrWhiteSpace(text);
            // The exact format rejects a month or day without its leading zero and any time part.
            return !given || DateTime.TryParseExact(text.Trim(), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
        }
    }
}
