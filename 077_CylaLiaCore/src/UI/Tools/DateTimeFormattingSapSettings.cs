/*
 * Reads the company's date and time display settings from the OADM table through a QueryManager
 * and turns them into .NET format strings. InitializeFromUIConnection creates a new instance,
 * fills its four public fields from the query's recordset and returns it; the time pattern depends
 * on the clock flag, so that flag is set first.
 */
using System;

namespace CylaLia.Core.UI.Tools
{
    using CylaLia.Core.DI.Database;
    using PostSharp.Patterns.Diagnostics;


    public class DateTimeFormattingSapSettings
    {
        /// <summary>
        /// True unless the TimeFormat field equals "1".
        /// </summary>
        public bool UseTwentyFourHourClock;
        public string dateSeparator;
        public string dateFormat;
        public string timeFormat;
        /// <summary>
        /// Any exception from the query or the conversions reaches the caller unchanged.
        /// </summary>
        public static DateTimeFormattingSapSettings InitializeFromUIConnection()
        {
            try
            {
                DateTimeFormattingSapSettings userDateTimeFormatting = new DateTimeFormattingSapSettings();

                var queryManager = new QueryManager();
                queryManager.SimpleTableName = "OADM";

                queryManager.SetSimpleResultFields(new string[]{
                    "TimeFormat",
                    "DateSep",
                    "DateFormat"});

                using (var recordset = queryManager.ExecuteSimpleParameters(""))
                {
                    userDateTimeFormatting.UseTwentyFourHourClock = recordset.Fields.Item("TimeFormat").Value != "1";
                    // Example: 14:05 gives "14:05" with "HH:mm" and "02:05PM" with "hh:mmtt",
                    // which appends the culture's AM/PM designator with no space.
                    userDateTimeFormatting.timeFormat = userDateTimeFormatting.UseTwentyFourHourClock ? "HH:mm" : "hh:mmtt";

                    userDateTimeFormatting.dateSeparator = recordset.Fields.Item("DateSep").Value;

                    int value = Convert.ToInt32(recordset.Fields.Item("DateFormat").Value);
                    // A code outside 0 to 6 matches no case, so dateFormat stays an empty string.
                    string format = string.Empty;
                    switch (value)
                    {
                        // The dashes in these patterns are literal; the DateSep value is kept in
                        // dateSeparator and is not applied here.
                        case 0:
                            format = "dd-MM-yy";
                            break;

                        case 1:
                            format = "dd-MM-yyyy";
                            break;

                        case 2:
                            format = "MM-dd-yy";
                            break;

                        case 3:
                            format = "MM-dd-yyyy";
                            break;

                        case 4:
                            format = "yyyy-MM-dd";
                            break;

                        case 5:
                            // MMMM writes the full month name for the current culture.
                            format = "dd-MMMM-yyyy";
                            break;

                        case 6:
                            format = "yy-MM-dd";
                            break;
                    }
                    userDateTimeFormatting.dateFormat = format;
                }

                return userDateTimeFormatting;
            }
            catch 
            {
                throw;
            }
        }
    }
}
