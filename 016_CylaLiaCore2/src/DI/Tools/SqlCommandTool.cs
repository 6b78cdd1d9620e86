namespace CylaLia.Core2.DI.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    
    public class SqlCommandTool
    {
        #region Statc methods for getting prepared in documents

        /// <summary>
        /// Prepare SQL In statement for docEntry (1,2,3)
        /// </summary>
        /// <param name="lst"> List of DocEntry</param>
        /// <returns>(1,2,3)</returns>
        public static string PrepareInDocuments(List<int> lst)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            for (int i = 0; i < lst.Count; i++)
            {
                // Comma after every item but the last, so [1,2,3] gives "(1,2,3)". An empty list
                // gives "()".
                if (i == lst.Count - 1) sb.AppendFormat("{0}", lst[i]);
                else sb.AppendFormat("{0},", lst[i]);
            }
            sb.Append(")");
            string ret = sb.ToString();
            return ret;
        }

        /// <summary>
        /// Merge datetimes
        /// </summary>
        /// <param name="date">Date DocDate</param>
        /// <param name="time">Time </param>
        /// <returns> DateTime date and time from parameters</returns>
        public static DateTime GetDateTime(DateTime date, DateTime time)
        {
            // Only the date part of date and the hour and minute of time are kept; seconds are
            // always zero, so 14:35:50 becomes 14:35:00.
            DateTime newDate = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, 00);

            return newDate;
        }

        public static DateTime GetDateTime(DateTime date, int Time)
        {
            // HHMM number: integer division already truncates, so 1435 gives Hour 14 and Min 35.
            // Hour above 23 or Min above 59 makes the DateTime constructor throw.
            int Hour = (int)(Math.Floor((double)(Time / 100)));
            int Min = Time % 100;

            DateTime newDate = new DateTime(date.Year, date.Month, date.Day, Hour, Min, 00);
            return newDate;
        }
        #endregion

    }
}
