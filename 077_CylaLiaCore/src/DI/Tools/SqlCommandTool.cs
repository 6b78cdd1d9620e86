/*
 * Static helpers that build a parenthesized, comma-separated list of integers for SQL text, and
 * join a calendar date with a clock time given as a DateTime or as an integer such as 1430.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Text;

namespace CylaLia.Core.DI.Tools
{
    [Log]
    public class SqlCommandTool
    {
        public static string PrepareInDocuments(List<int> lst)
        {
            var tmp = new StringBuilder();
            tmp.Append("(");
            for (int i = 0; i < lst.Count; i++)
            {
                // The last element gets no trailing comma, so [3,7,9] gives (3,7,9); an empty list
                // gives ().
                if (i == lst.Count - 1)
                    tmp.AppendFormat("{0}", lst[i]);
                else
                    tmp.AppendFormat("{0},", lst[i]);
            }
            tmp.Append(")");
            return tmp.ToString();
        }

        public static DateTime GetDateTime(DateTime date, DateTime time)
        {
            // Seconds are set to zero. Only the date's day and the time's hour and minute are
            // kept.
            var retVal = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, 0);
            return retVal;
        }

        public static DateTime GetDateTime(DateTime date, int Time)
        {
            // Integer division already truncates, so 1430 gives hour 14 and minute 30. Values such
            // as 2460 or 1275 make the DateTime constructor throw.
            var hour = (int)Math.Floor((double)(Time / 100));
            var minute = Time % 100;

            var retVal = new DateTime(date.Year, date.Month, date.Day, hour, minute, 0);
            return retVal;
        }
    }
}
