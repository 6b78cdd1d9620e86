/*
 * Reads the date and time display settings from the OADM table once, at construction, and turns
 * them into .NET format strings. The constructor runs a single QueryManager query and fills all
 * four public fields from that one row.
 */
using System;
using CylaLia.Core2.DI.Database;

namespace CylaLia.Core2.Tools
{
    public class DateTimeFormattingSapSettings
    {
        public bool Uses24HourClock;
        public string dateSeparator;
        public string dateFormat;
        public string timeFormat;

        public DateTimeFormattingSapSettings()
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "OADM";
            qm.SetSimpleResultFields("TimeFormat", "DateSep", "DateFormat");
            using (CTRecordset rs = qm.ExecuteSimpleParameters(string.Empty, new object[0]))
            {
                // Any TimeFormat value other than "1" counts as 24-hour. For example, "0" gives
                // "HH:mm", while "1" gives "hh:mmtt" with an AM/PM designator.
                Uses24HourClock = rs.Fields.Item("TimeFormat").Value != "1";
                timeFormat = Uses24HourClock ? "HH:mm" : "hh:mmtt";
                dateSeparator = rs.Fields.Item("DateSep").Value;
                // A non-numeric value makes Convert.ToInt32 throw. Codes outside 0 to 6 leave
                // dateFormat null. The hyphens in these patterns are literal in .NET custom
                // formats, so dateSeparator does not affect them.
                switch ((int)Convert.ToInt32(rs.Fields.Item("DateFormat").Value))
                {
                    case 0: dateFormat = "dd-MM-yy"; break;
                    case 1: dateFormat = "dd-MM-yyyy"; break;
                    case 2: dateFormat = "MM-dd-yy"; break;
                    case 3: dateFormat = "MM-dd-yyyy"; break;
                    case 4: dateFormat = "yyyy-MM-dd"; break;
                    case 5: dateFormat = "dd-MMMM-yyyy"; break;
                    case 6: dateFormat = "yy-MM-dd"; break;
                }
            }
        }
    }
}
