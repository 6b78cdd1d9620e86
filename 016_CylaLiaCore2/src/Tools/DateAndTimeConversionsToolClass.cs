/*
 * Converts between compact date, time and lead-time text or numbers and DateTime or TimeSpan
 * values, formats DateTime values for display, shifts times into a company time zone, and
 * validates time and lead-time entries. The company time zone settings are read from the database
 * once per token and kept in a static dictionary, which GetCompanyDate and GetCompanyDateTime
 * consult on every call. Lead times are treated as days:hours:minutes text by
 * ConvertLeadTimeToTimeSpan, ConvertTimeSpanToLeadTime and the two lead-time validators. The
 * parsers differ on bad input: the TryParseExact-based ones return a default DateTime, the
 * lead-time parser returns TimeSpan.Zero, and the number-based ones let Int32.Parse or constructor
 * exceptions through.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using CylaLia.Core2.DI.Database;

namespace CylaLia.Core2.Tools
{
    public static class DateAndTimeConversionsToolClass
    {
        /// <summary>
        /// Per-token company time zone settings, built by GetCompanyTimeZoneConfig and read by the
        /// company date methods.
        /// </summary>
        [PostSharp.Patterns.Diagnostics.Log]
        internal class DateTimeZoneInfo
        {
            /// <summary>
            /// False only when the U_TimeZone setting is "N" in any case; when false, the company
            /// date methods return their input unchanged.
            /// </summary>
            internal bool CompanyTimeZoneEnabled { get; set; }

            /// <summary>
            /// Minutes added to the UTC time; the value -999 turns the shift off.
            /// </summary>
            internal int dateTimeZoneOffset { get; set; }

            internal TimeSpan ServerOffset { get; set; }
        }

        /// <summary>
        /// Cache keyed by token with no expiry; every access happens under a lock on this
        /// dictionary itself.
        /// </summary>
        private static Dictionary<string, DateTimeZoneInfo> dateTimeZoneOffset = new Dictionary<string, DateTimeZoneInfo>();

        [PostSharp.Patterns.Diagnostics.Log]
        public static TimeSpan ConvertLeadTimeToTimeSpan(this string leadTimeValue)
        {
            int hours = 0;
            int mins = 0;
            int secs = 0;

            TimeSpan result;
            try
            {
                // Null or empty input leaves all three parts at zero, so the result is
                // TimeSpan.Zero.
                if (!string.IsNullOrEmpty(leadTimeValue))
                {
                    if (leadTimeValue.Contains(":"))
                    {
                        hours = Int32.Parse(leadTimeValue.Substring(0, leadTimeValue.IndexOf(':')));
                        // Two different colon positions mean three fields; one colon means two
                        // fields.
                        if (leadTimeValue.IndexOf(":") != leadTimeValue.LastIndexOf(":"))
                        {
                            mins = Int32.Parse(leadTimeValue.Substring(leadTimeValue.IndexOf(':') + 1, 
                                leadTimeValue.LastIndexOf(":") - leadTimeValue.IndexOf(":") - 1));
                            secs = Int32.Parse(leadTimeValue.Substring(leadTimeValue.LastIndexOf(':') + 1));
                        }
                        else
                            mins = Int32.Parse(leadTimeValue.Substring(leadTimeValue.IndexOf(':') + 1));
                    }
                    else
                        hours = Int32.Parse(leadTimeValue);
                }

                // The four-argument constructor takes days, hours, minutes and seconds, so the
                // three fields land as days, hours and minutes: "2:5:30" becomes 2 days 5 hours 30
                // minutes, and "4" becomes 4 days.
                result = new TimeSpan(hours, mins, secs, 0);
            }
            catch (Exception)
            {
                // Non-numeric fields such as "a:5", or values too large for a TimeSpan, end here
                // and yield zero instead of throwing.
                result = TimeSpan.Zero;
            }

            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static string ConvertTimeSpanToLeadTime(this TimeSpan span)
        {
            // Reverses ConvertLeadTimeToTimeSpan: 2 days 5 hours 30 minutes gives "2:5:30". Fields
            // are not zero-padded and seconds are dropped.
            string output = $"{span.Days}:{span.Hours}:{span.Minutes}";
            return output;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static DateTime MergeDateAndTimeObjectsIntoOne(this DateTime date, DateTime time)
        {
            // Seconds and fractions from both inputs are discarded and the result's Kind is
            // Unspecified.
            DateTime output = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, 0);
            return output;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static DateTime ConvertDateStringToDateTimeObject(this string date)
        {
            DateTime result = DateTime.MinValue;
            // Anything other than exactly eight digits in yyyyMMdd form, null included, makes
            // TryParseExact set the result to DateTime.MinValue.
            DateTime.TryParseExact(date, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static DateTime ConvertDateAndTimeStringsToDateTimeObject(this string date, string time)
        {
            var result = new DateTime();
            if (string.IsNullOrEmpty(time))
                time = "0000";
            // Pads on the left and keeps the last four characters, so "930" becomes "0930" and an
            // empty time becomes "0000" (midnight); a longer value like "12345" keeps "2345".
            time = "0000" + time;
            time = time.Substring(time.Length - 4);
            // A failed parse, such as an hour above 23, returns the default DateTime, which equals
            // DateTime.MinValue.
            DateTime.TryParseExact(date + time, "yyyyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static DateTime ConvertTimeStringToDateTimeObject(this string time, DateTimeFormattingSapSettings dateTimeFormattingInfo)
        {
            DateTime result = DateTime.MinValue;
            // A six-character 12-hour value like "9:30PM" gets a leading zero to "09:30PM" so it
            // fits the two-digit hh of the format. The format carries no date, so a successful
            // parse has today's date; a null time throws on Length.
            if(time.Length == 6)
                time = "0" + time;
            DateTime.TryParseExact(time, dateTimeFormattingInfo.Uses24HourClock ? "HH:mm" : "hh:mmtt", CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static DateTime ConvertTimeAsNumberToDateTimeObject(string time)
        {
            DateTime result;
            if (string.IsNullOrEmpty(time))
                result = new DateTime();
            else
            {
                // "930" is padded to "0930" and read as 09:30 on day one of year one. Non-digit
                // text throws FormatException, and an hour above 23 or a minute above 59 makes the
                // DateTime constructor throw.
                time = "0000" + time;
                time = time.Substring(time.Length - 4);
                string hr = time.Substring(0, 2);
                string mn = time.Substring(2, 2);
                result = new DateTime(1, 1, 1, Int32.Parse(hr), Int32.Parse(mn), 0);
            }
            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static TimeSpan ConvertTimeAsNumberToTimeSpanObject(string time)
        {
            TimeSpan result;
            if (string.IsNullOrEmpty(time))
                result = new TimeSpan();
            else
            {
                // Same four-digit padding as above, but the TimeSpan constructor normalizes large
                // minutes instead of throwing: "0075" becomes 1 hour 15 minutes.
                time = "0000" + time;
                time = time.Substring(time.Length - 4);
                string hr = time.Substring(0, 2);
                string mn = time.Substring(2, 2);
                result = new TimeSpan(Int32.Parse(hr), Int32.Parse(mn), 0);
            }
            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        private static DateTimeZoneInfo GetCompanyTimeZoneConfig(string Token)
        {
            // Cached per token for the process lifetime; later changes to the company setting or
            // offset are not seen until restart. Access to the Dictionary is locked; concurrent
            // first calls for one token may both query, and the first stored entry is kept.
            lock (dateTimeZoneOffset)
            {
                if (dateTimeZoneOffset.ContainsKey(Token))
                    return dateTimeZoneOffset[Token];
            }

            DateTimeZoneInfo config = new DateTimeZoneInfo();
            string EnableTimeZone = CylaLia.Core2.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_TimeZone");
            // An empty setting and any value other than "N" both leave the company time zone on.
            if (string.IsNullOrEmpty(EnableTimeZone))  // Activated by default
                config.CompanyTimeZoneEnabled = true;
            else if (EnableTimeZone.Equals("N", StringComparison.CurrentCultureIgnoreCase))
                config.CompanyTimeZoneEnabled = false;
            else
                config.CompanyTimeZoneEnabled = true;
            config.dateTimeZoneOffset = DI.Queries.Query.Queries.GetTimeZoneOffset(Token);
            config.ServerOffset = TimeSpan.Zero;
            lock (dateTimeZoneOffset)
            {
                if (dateTimeZoneOffset.ContainsKey(Token))
                    return dateTimeZoneOffset[Token];
                dateTimeZoneOffset.Add(Token, config);
            }
            return config;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static DateTime GetCompanyDate(this DateTime date, string Token)
        {
            DateTimeZoneInfo config = GetCompanyTimeZoneConfig(Token);
            DateTime result;
            // The disabled path returns the input with its time of day, unlike the enabled path,
            // which truncates to midnight.
            if (!config.CompanyTimeZoneEnabled)
                result = date;
            else
            {
                int offset = config.dateTimeZoneOffset;
                // With the -999 offset no shift is made, but the time of day is still dropped.
                if (offset != -999)
                {
                    // ToUniversalTime treats Local and Unspecified values as local time and leaves
                    // Utc values as they are. Example: 23:30 UTC with offset 60 becomes 00:30 the
                    // next day, so the next day's date is returned.
                    DateTime newDate = date.ToUniversalTime();
                    newDate = newDate.AddMinutes(offset);
                    result = newDate.Date;
                }
                else
                    result = date.Date;
            }

            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static DateTime GetCompanyDateTime(this DateTime date, string Token)
        {
            DateTimeZoneInfo config = GetCompanyTimeZoneConfig(Token);
            DateTime result;
            if (!config.CompanyTimeZoneEnabled)
                result = date;
            else
            {
                int offset = config.dateTimeZoneOffset;
                // Same shift as GetCompanyDate without truncation; the shifted result has Kind
                // Utc, while the two unshifted paths return the input unchanged.
                if (offset != -999)
                {
                    DateTime newDate = date.ToUniversalTime();
                    result = newDate.AddMinutes(offset);
                }
                else
                    result = date;
            }

            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static string GetDateAndTimeStringFromDateTimeObject(this DateTime date, DateTimeFormattingSapSettings dateTimeFormattingInfo)
        {
            string result;
            // MinValue and MaxValue serve as "no value" and render as an empty string.
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
                result = string.Empty;
            else
            {
                // The invariant culture keeps ":" and "/" literal; every "-" in the output is then
                // swapped for the configured separator, so dateFormat "dd-MM-yyyy" with separator
                // "." prints day.month.year.
                result = date.ToString($"{dateTimeFormattingInfo.dateFormat} {(dateTimeFormattingInfo.Uses24HourClock ? "HH:mm" : "hh:mmtt")}", CultureInfo.InvariantCulture).Replace("-", dateTimeFormattingInfo.dateSeparator);
            }
            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static string GetDateAndTimeStringFromDateTimeObject(this DateTime? date)
        {
            string result;

            if (!date.HasValue)
                result = "";
            else
            {
                DateTime dt = date.HasValue ? date.Value : DateTime.MinValue;
                if (dt == DateTime.MinValue || dt == DateTime.MaxValue)
                    result = string.Empty;
                else
                {
                    // No culture is passed, so ":" is rendered with the current culture's time
                    // separator.
                    result = dt.ToString("yyyyMMdd HH:mm");
                }
            }
            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static string GetTimeFromDateTimeObject(this DateTime time, DateTimeFormattingSapSettings dateTimeFormattingInfo)
        {
            string result;
            if (time == DateTime.MinValue || time == DateTime.MaxValue)
                result = string.Empty;
            else
                result = time.ToString(dateTimeFormattingInfo.Uses24HourClock ? "HH:mm" : "hh:mmtt", CultureInfo.InvariantCulture);
            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static bool IsValidDate(this DateTime date)
        {
            // Besides the two sentinel values, the OLE Automation zero date also counts as no
            // date.
            bool result = date != DateTime.MinValue && date != DateTime.MaxValue && date != DateTime.FromOADate(0);
            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static DateTime GetDaateTimeFromQuery(this DateTime date, int time)
        {
            // The integer holds a time as HHmm: 1430 adds 14 hours and 30 minutes. Minutes are not
            // capped, so 175 adds 1 hour and 75 minutes, 2:15 in total.
            var result = date.AddHours(Math.Floor((double)(time / 100))).AddMinutes(time % 100);
            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static string GetTimeFromDateTimeObject(this DateTime date, bool H24)
        {
            string result;
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
                result = string.Empty;
            else
                result = date.ToString(H24 ? "HH:mm" : "hh:mmtt", CultureInfo.InvariantCulture);
            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static string ConvertAndValidateTimeEntryForSAPFormat(string value, out bool error)
        {
            error = false;
            string result;
            if (value == "")
                result = "";
            else
            {
                // The time format setting is read with an empty token on every call.
                var  timeFormatOADM = CylaLia.Core2.DI.Database.QueryManager.ExecuteSimpleQuery<string>(string.Empty, "OADM", "TimeFormat");
                // The optional groups let the regex backtrack so that the last two digits always
                // become minutes: "930" gives hour "9" and minutes "30", "14:30" gives "14" and
                // "30", and "30" alone leaves the hour empty.
                string patternTwelveHourFormat = @"(?<hr>\d+)*(?<delimiter>\D*)*(?<min>\d{2})\s*(?<frmt>[A|P])*";
                string patternTwentyFourHourFormat = @"(?<hr>\d+)*(?<delimiter>\D*)*(?<min>\d{2})";
                // When TimeFormat is anything but "1", twelveHoursClock is true and the code uses
                // the pattern without a marker, an hour limit of 23 and two-digit hours; when it
                // is "1", an A or P marker is captured, hours are capped at 12 and AM or PM is
                // appended.
                bool twelveHoursClock = timeFormatOADM != "1";
                var matches = Regex.Matches(value, twelveHoursClock ? patternTwentyFourHourFormat : patternTwelveHourFormat, RegexOptions.IgnoreCase);
                string strHours = string.Empty;
                string strMins = string.Empty;
                string strFormat = string.Empty;
                // If several matches occur, the groups of the last one win.
                foreach (Match match in matches)
                {
                    GroupCollection groups = match.Groups;
                    strHours = groups["hr"].Value;
                    strMins = groups["min"].Value;
                    if (!twelveHoursClock)
                        strFormat = groups["frmt"].Value;
                }

                if (!twelveHoursClock)
                {
                    // Any captured P means PM; an A or no marker means AM.
                    if(strFormat.ToUpper().Contains("P"))
                    {
                        strFormat = "PM";
                    }
                    else
                        strFormat = "AM";
                }
                int hours = 12;
                int mins = 0;
                // TryParse sets hours to 0 on failure, so a missing or overflowing hour falls back
                // to 0 or 12 here: "30" becomes "00:30" or "12:30AM".
                if (!Int32.TryParse(strHours, out hours))
                {
                   hours = twelveHoursClock ? 0 : 12;
                }

                // No two-digit minute group was found, as in "9", so the entry is rejected.
                if (!Int32.TryParse(strMins, out mins))
                {
                    error = true;
                    result = string.Empty;
                }
                else if (hours > (twelveHoursClock ? 23 : 12))
                {
                    error = true;
                    result = string.Empty;
                }
                else if (mins > 59)
                {
                    error = true;
                    result = string.Empty;
                }

                else
                {
                    string mnValue = mins.ToString().PadLeft(2, '0');
                    string hrValue = !twelveHoursClock ? hours.ToString() : hours.ToString().PadLeft(2, '0');
                    // "930" yields "09:30" in the 23-hour mode, and "930p" yields "9:30PM" in the
                    // 12-hour mode.
                    result = string.Format("{0}:{1}{2}", hrValue, mnValue, strFormat);
                }
            }
            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static bool ValidateInternalLeadTime(string valueOfILeadTime)
        {
            // Accepts 1 to 3 digits of days, optionally followed by :hours and then :minutes of 1
            // or 2 digits each, up to the end of the string.
            Regex regex = new Regex(@"(?:(?<Duration>(?<days>^\d{1,3}))|(?<Duration>(?<days>^\d{1,3})[:]{1}(?<hours>\d){1,2})|(?<Duration>(?<days>^\d{1,3})[:]{1}(?<hours>\d){1,2}[:]{1}(?<minutes>\d){1,2}))\z");
            bool result;
            if (string.IsNullOrEmpty(valueOfILeadTime))
            {
                // Empty or null input counts as valid.
                result = true;
            }
            else if (regex.IsMatch(valueOfILeadTime))
            {
                if (valueOfILeadTime.Contains(':'))
                {
                    // Leaving the last field at -1 lets a two-part "days:hours" value pass the
                    // final range check.
                    int hours = -1, mins = -1, secs = -1;
                    int colonsCounter = valueOfILeadTime.Count(x => x == ':');
                    // Drops the days part; the days value itself is limited only by the regex, to
                    // 0 through 999.
                    valueOfILeadTime = valueOfILeadTime.Substring(valueOfILeadTime.IndexOf(':') + 1);
                    if (colonsCounter == 1)
                    {
                        int.TryParse(valueOfILeadTime, out mins);
                    }
                    else
                    {
                        int.TryParse(valueOfILeadTime.Substring(0, valueOfILeadTime.IndexOf(':')), out mins);
                        valueOfILeadTime = valueOfILeadTime.Substring(valueOfILeadTime.IndexOf(':') + 1);
                        int.TryParse(valueOfILeadTime, out secs);
                    }

                    // mins holds the hours field (0 to 23) and secs the minutes field (0 to 59):
                    // "3:24" fails, while "3:5:59" passes.
                    result = mins >= 0 && mins <= 23 && secs >= -1 && secs <= 59;
                }
                else
                    result = true;
            }
            else
                result = false;
            return result;
        }

        [PostSharp.Patterns.Diagnostics.Log]
        public static bool ValidateReceiveLeadTime(string valueOfRLeadTime)
        {
            // Same days pattern as the internal validator, but without a minutes field.
            Regex regex = new Regex(@"(?:(?<Duration>(?<days>^\d{1,3}))|(?<Duration>(?<days>^\d{1,3})[:]{1}(?<hours>\d){1,2}))\z");
            bool result;
            if (string.IsNullOrEmpty(valueOfRLeadTime))
            {
                result = true;
            }
            else if (regex.IsMatch(valueOfRLeadTime))
            {
                if (valueOfRLeadTime.Contains(':'))
                {
                    string strHours = valueOfRLeadTime.Substring(valueOfRLeadTime.IndexOf(':') + 1);
                    // The regex guarantees one or two digits here, so Parse cannot fail; "2:24" is
                    // rejected by the hour range.
                    int hours = int.Parse(strHours);
                    result = hours >= 0 && hours <= 23;
                }
                else
                    result = true;
            }
            else
                result = false;
            return result;
        }
    }
}
