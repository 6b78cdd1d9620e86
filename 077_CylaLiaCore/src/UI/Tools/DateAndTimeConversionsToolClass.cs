/*
 * Extension and static helpers that convert between date and time strings, packed numbers such as
 * 930 for 09:30, DateTime and TimeSpan values, and validate lead-time and time-entry text. Lead
 * times use a "days:hours:minutes" string that ConvertLeadTimeToTimeSpan and
 * ConvertTimeSpanToLeadTime read and write. The company date methods call
 * GetCompanyTimeZoneConfig, which queries settings once per token and keeps the result in a shared
 * concurrent cache. Formatting methods return an empty string for DateTime.MinValue and MaxValue,
 * and most parsers return MinValue or a zero TimeSpan when they fail.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;

using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Queries;
using System.Collections.Concurrent;
using static CylaLia.Core.DI.Queries.Query;

namespace CylaLia.Core.UI.Tools
{
    public static class DateAndTimeConversionsToolClass
    {
        [Log("extreeme")]
        public static TimeSpan Multiply(this TimeSpan multiplicand, int multiplier)
        {
            // The tick product is not range checked, so a very large result overflows silently in
            // an unchecked context.
            return TimeSpan.FromTicks(multiplicand.Ticks * multiplier);
        }
        [Log("extreeme")]
        public static TimeSpan Multiply(this TimeSpan multiplicand, double multiplier)
        {
            // The cast truncates toward zero. For example, 3 ticks times 0.5 is 1.5, which gives 1
            // tick.
            return TimeSpan.FromTicks((long)(multiplicand.Ticks * multiplier));
        }

        [Log("extreeme")]
        public static Boolean InclusiveBetween(this IComparable a, IComparable b, IComparable c)
        {
            // Both bounds are included, so 5 lies between 1 and 5. Built-in types such as int
            // throw ArgumentException when b or c has a different runtime type from a, so pass
            // values of one type.
            return a.CompareTo(b) >= 0 && !(a.CompareTo(c) > 0);
        }

        [Log("extreeme")]
        public static Boolean ExclusiveBetween(this IComparable a, IComparable b, IComparable c)
        {
            // Both bounds are excluded, so 5 is not between 1 and 5, but 3 is.
            return a.CompareTo(b) > 0 && a.CompareTo(c) < 0;
        }

        [Log("extreeme")]
        public static Boolean SqlBetween(this IComparable a, IComparable b, IComparable c)
        {
            return a.InclusiveBetween(b, c);
        }

        [Log("extreeme")]
        public static TimeSpan ConvertLeadTimeToTimeSpan(this String leadTimeValue)
        {
            TimeSpan leadTime;
            try
            {
                int days = 0;
                int hours = 0;
                int minutes = 0;


                if (!string.IsNullOrEmpty(leadTimeValue))
                {
                    if (leadTimeValue.Contains(":"))
                    {
                        // Text before the first colon is days. For example, "2:5:30" gives 2 days.
                        days = Int32.Parse(leadTimeValue.Substring(0, leadTimeValue.IndexOf(':')));

                        // Two or more colons make the text between the first and last colon the
                        // hours. For "2:5:30" that is 5 hours and 30 minutes. For "1:2:3:4" the
                        // middle "2:3" fails to parse, and the result is zero.
                        if (leadTimeValue.IndexOf(":") != leadTimeValue.LastIndexOf(":"))
                        {
                            hours = Int32.Parse(leadTimeValue.Substring(leadTimeValue.IndexOf(':') + 1, leadTimeValue.LastIndexOf(":") - leadTimeValue.IndexOf(":") - 1));
                            minutes = Int32.Parse(leadTimeValue.Substring(leadTimeValue.LastIndexOf(':') + 1));
                        }
                        else
                        {//remainig value is leadtime type 1, setting for hours
                            hours = Int32.Parse(leadTimeValue.Substring(leadTimeValue.IndexOf(':') + 1));
                        }
                    }
                    else
                    {
                        days = Int32.Parse(leadTimeValue);
                    }
                }
                // Null or empty input reaches this point with all parts at zero. TimeSpan
                // normalizes large hours, so "1:30" becomes 2 days 6 hours.
                leadTime = new TimeSpan(days, hours, minutes, 0);
            }
            catch (Exception )
            {
                // Any parse failure or overflow gives zero instead of an exception.
                leadTime = TimeSpan.Zero;
            }
            return leadTime;
        }

        [Log("extreeme")]
        public static String ConvertTimeSpanToLeadTime(this TimeSpan span)
        {
            // No zero padding is applied and seconds are dropped, so 2 days 5 hours 30 minutes
            // gives "2:5:30". ConvertLeadTimeToTimeSpan reads this back.
            return String.Format("{0}:{1}:{2}", span.Days, span.Hours, span.Minutes);
        }

        [Log("extreeme")]
        public static DateTime MergeDateAndTimeObjectsIntoOne(this DateTime date, DateTime time)
        {
            // Seconds are set to zero, and the result has DateTimeKind.Unspecified whatever the
            // kinds of the inputs.
            return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, 0);
        }

        [Log("extreeme")]
        public static DateTime ConvertDateStringToDateTimeObject(this string date)
        {
            DateTime result = DateTime.MinValue;
            // TryParseExact sets result to MinValue on failure, so bad or null input returns
            // MinValue.
            DateTime.TryParseExact(date, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result);
            return result;
        }

        [Log("extreeme")]
        public static DateTime ConvertDateAndTimeStringsToDateTimeObject(this string date, string time)
        {
            DateTime result = DateTime.MinValue;
            // The time is left-padded to four digits, and only the last four characters are kept.
            // For example, "930" becomes "0930" (09:30), and "123045" becomes "3045", which fails
            // and gives MinValue.
            if (String.IsNullOrEmpty(time)) time = "0000";
            time = "0000" + time;
            time = time.Substring(time.Length - 4);
            DateTime.TryParseExact(date + time, "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result);
            return result;
        }

        [Log("extreeme")]
        public static DateTime ConvertTimeStringToDateTimeObject(this string time, DateTimeFormattingSapSettings dateTimeFormattingInfo)
        {
            var result = DateTime.MinValue;
            // A six-character 12-hour value such as "9:30PM" gets a leading zero ("09:30PM") to
            // fit "hh:mmtt". A null time throws here. The format has no date, so the parsed date
            // part defaults to the current date.
            if (time.Length == 6) time = "0" + time;
            DateTime.TryParseExact(time, (dateTimeFormattingInfo.UseTwentyFourHourClock ? "HH:mm" : "hh:mmtt"), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result);
            return result;
        }

        [Log("extreeme")]
        public static DateTime ConvertTimeAsNumberToDateTimeObject(string time)
        {
            DateTime result;
            if (String.IsNullOrEmpty(time)) result = DateTime.MinValue;
            else
            {
                // Same four-digit padding as above, on day 1 of year 1. Hours above 23, minutes
                // above 59, or non-digits throw instead of returning MinValue.
                time = "0000" + time;
                time = time.Substring(time.Length - 4);

                string hours = time.Substring(0, 2);
                string minutes = time.Substring(2, 2);
                result = new DateTime(1, 1, 1, Int32.Parse(hours), Int32.Parse(minutes), 0);
            }
            return result;
        }

        [Log("extreeme")]
        public static TimeSpan ConvertTimeAsNumberToTimeSpanObject(string time)
        {
            TimeSpan result;
            if (String.IsNullOrEmpty(time)) result = default(TimeSpan);
            else
            {
                // Unlike the DateTime version, TimeSpan accepts hour 24, so "2400" gives one day.
                // Non-digits still throw.
                time = "0000" + time;
                time = time.Substring(time.Length - 4);

                string hours = time.Substring(0, 2);
                string minutes = time.Substring(2, 2);
                result = new TimeSpan(Int32.Parse(hours), Int32.Parse(minutes), 0);
            }
            return result;
        }
        /// <summary>
        /// Per-token cache of time zone settings. This class only adds entries, so a setting change
        /// is not seen for a token that is already cached.
        /// </summary>
        private static ConcurrentDictionary<string, DateTimeZoneInfo> dateTimeZoneOffset = new ConcurrentDictionary<string, DateTimeZoneInfo>();
        internal class DateTimeZoneInfo
        {
            internal bool CompanyTimeZoneEnabled { get; set; }
            /// <summary>
            /// Offset in minutes, added by AddMinutes in the company date methods. The value -999
            /// tells them to skip the shift.
            /// </summary>
            internal int dateTimeZoneOffset { get; set; }
            internal TimeSpan ServerOffset { get; set; }
        }

        private static DateTimeZoneInfo GetCompanyTimeZoneConfig(string Token)
        {
            // Two callers that miss at the same time may both run the queries. TryAdd keeps the
            // first entry, and the other caller uses its own instance.
            if (dateTimeZoneOffset.ContainsKey(Token))
            {
                return dateTimeZoneOffset[Token];
            }
            else
            {
                DateTimeZoneInfo dateTimeZoneInfo = new DateTimeZoneInfo();
                string companyTimeZoneEnabled = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_TimeZone");
                if (string.IsNullOrEmpty(companyTimeZoneEnabled))
                    dateTimeZoneInfo.CompanyTimeZoneEnabled = true;
                // Only null or "N", in any case, disables the company time zone. Any other value,
                // including an empty string, leaves it enabled.
                if (companyTimeZoneEnabled == null || companyTimeZoneEnabled.Equals("N", StringComparison.CurrentCultureIgnoreCase))
                    dateTimeZoneInfo.CompanyTimeZoneEnabled = false;
                else
                    dateTimeZoneInfo.CompanyTimeZoneEnabled = true;
                dateTimeZoneInfo.dateTimeZoneOffset = CylaLia.Core.DI.Queries.Query.Queries.GetTimeZoneOffset(Token);
                dateTimeZoneInfo.ServerOffset = new TimeSpan();
                dateTimeZoneOffset.TryAdd(Token, dateTimeZoneInfo);
                return dateTimeZoneInfo;
            }
        }

        [Log("extreeme")]
        public static DateTime GetCompanyDate(this DateTime date, string Token)
        {
            DateTimeZoneInfo dateTimeZoneInfo = GetCompanyTimeZoneConfig(Token);
            if (!dateTimeZoneInfo.CompanyTimeZoneEnabled)
                return date;

            // The date is converted to UTC (Unspecified and Local kinds are treated as local
            // time), shifted by the offset minutes, and then truncated to midnight. For example,
            // with an offset of 120, 23:30 UTC becomes 01:30 the next day, so the next day's date
            // is returned. Disabled config returns the input unchanged, time included.
            var result = dateTimeZoneInfo.dateTimeZoneOffset != -999 ? date.ToUniversalTime().AddMinutes(dateTimeZoneInfo.dateTimeZoneOffset).Date : date.Date;
            return result;
        }

        [Log("extreeme")]
        public static DateTime MakeDateTime(this DateTime date, DateTime time)
        {
            return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, 0);
        }

        [Log("extreeme")]
        public static Boolean IsMinDate(this DateTime date)
        {
            // Any year up to 1900 counts as a minimum date. This includes DateTime.MinValue and
            // the OLE Automation zero date.
            return date.Year <= 1900;
        }

        [Log("extreeme")]
        public static DateTime MakeDateTime(this DateTime date, int time)
        {
            // The number is read as HHMM. For example, 1430 gives 14:30. Values such as 2460 or
            // negative numbers throw.
            int hours = (int)Math.Floor(time / 100d);
            int minutes = time % 100;
            return new DateTime(date.Year, date.Month, date.Day, hours, minutes, 0);
        }

        [Log("extreeme")]
        public static DateTime GetCompanyDateTime(this DateTime date, string Token)
        {
            DateTimeZoneInfo dateTimeZoneInfo = GetCompanyTimeZoneConfig(Token);
            if (!dateTimeZoneInfo.CompanyTimeZoneEnabled)
                return date;
            // Same shift as GetCompanyDate but the time of day is kept.
            var result = dateTimeZoneInfo.dateTimeZoneOffset != -999 ? date.ToUniversalTime().AddMinutes(dateTimeZoneInfo.dateTimeZoneOffset) : date;
            return result;
        }

        [Log("extreeme")]
        public static String GetDateAndTimeStringFromDateTimeObject(this DateTime date, DateTimeFormattingSapSettings dateTimeFormattingInfo)
        {
            String result;
            // Every "-" in the formatted output is replaced by the configured separator. This lets
            // a dateFormat written with hyphens show the company separator.
            if (date == DateTime.MinValue || date == DateTime.MaxValue) result = "";
            else result = (date.ToString(dateTimeFormattingInfo.dateFormat + " " + (dateTimeFormattingInfo.UseTwentyFourHourClock ? "HH:mm" : "hh:mmtt"), System.Globalization.CultureInfo.InvariantCulture).Replace("-", dateTimeFormattingInfo.dateSeparator));
            return result;
        }

        [Log("extreeme")]
        public static String GetDateAndTimeStringFromDateTimeObject(this DateTime? date)
        {
            String result;
            if (date == null) result = "";
            else
            {
                DateTime dateTime = (date == null ? DateTime.MinValue : (DateTime)date);
                // This format uses the current culture, so ":" becomes that culture's time
                // separator.
                if (dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue) result = "";
                else result = (dateTime.ToString("yyyyMMdd HH:mm"));
            }
            return result;
        }

        [Log("extreeme")]
        public static String GetDateStringFromDateTimeObject(this DateTime dateTime)
        {
            String result;
            if (dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue) result = "";
            else
            {
                result = dateTime.ToString("yyyyMMdd");
            }
            return result;
        }

        [Log("extreeme")]
        public static String GetDateStringFromDateTimeObject(this DateTime? date)
        {
            String result;
            if (date == null) result = "";
            else
            {
                DateTime dateTime = (date == null ? DateTime.MinValue : (DateTime)date);
                result = GetDateStringFromDateTimeObject(dateTime);
            }
            return result;
        }

        [Log("extreeme")]
        public static String GetTimeFromDateTimeObject(this DateTime time, DateTimeFormattingSapSettings dateTimeFormattingInfo)
        {
            String result;
            if (time == DateTime.MinValue || time == DateTime.MaxValue) result = "";
            else result = (time.ToString(dateTimeFormattingInfo.UseTwentyFourHourClock ? "HH:mm" : "hh:mmtt", System.Globalization.CultureInfo.InvariantCulture));
            return result;
        }

        [Log("extreeme")]
        public static Boolean IsValidDate(this DateTime date)
        {
            // Also rejects DateTime.FromOADate(0), the OLE Automation zero date.
            return date != DateTime.MinValue && date != DateTime.MaxValue && date != DateTime.FromOADate(0);
        }

        [Log("extreeme")]
        public static DateTime GetDaateTimeFromQuery(this DateTime date, int time)
        {
            // time / 100 is already integer division, and the hours and minutes are added to the
            // existing time of day. Minutes over 59 roll over: 190 adds 1 hour and 90 minutes,
            // which is 2:30 later.
            return date.AddHours(Math.Floor((double)(time / 100))).AddMinutes(time % 100);
        }

        [Log("extreeme")]
        public static String GetTimeFromDateTimeObject(this DateTime date, Boolean H24)
        {
            String result;
            if (date == DateTime.MinValue || date == DateTime.MaxValue) result = "";
            else result = (date.ToString(H24 ? "HH:mm" : "hh:mmtt", System.Globalization.CultureInfo.InvariantCulture));
            return result;
        }
        [Log("extreeme")]
        public static String ConvertAndValidateTimeEntryForSAPFormat(String value, out Boolean error)
        {
            error = false;
            String result;
            if (value == "") result = "";
            else
            {
                String TimeFormatSetting;
                String TestValueDelimiter;
                String TestValueNoDelimiter;
                Boolean H24;
                System.Text.RegularExpressions.MatchCollection TimeValueMatchCollection;
                String strHR = string.Empty; String strMIN = string.Empty; String strFRMT = string.Empty;
                int nHR;
                int nMIN;
                String strSAPPState;
                String strSAPHR;

                // The time format setting is read with an empty token. A value of "1" selects
                // 12-hour parsing, and the AM/PM group is used only then.
                TimeFormatSetting = QueryManager.ExecuteSimpleQuery<string>(string.Empty, "OADM", "TimeFormat");
                TestValueDelimiter = @"(?<hr>\d+)*(?<delimiter>\D*)*(?<min>\d{2})\s*(?<frmt>[A|P])*";
                TestValueNoDelimiter = @"(?<hr>\d+)*(?<delimiter>\D*)*(?<min>\d{2})";
                H24 = (TimeFormatSetting != "1"); // 1 - meaning 12 hour time

                // The hour group is optional. With "45", the regex backtracks so that min takes
                // "45" and hr is empty. With "1230", hr is "12" and min is "30". A null value
                // throws here because only "" is checked above.
                TimeValueMatchCollection = System.Text.RegularExpressions.Regex.Matches(value, H24 ? TestValueNoDelimiter : TestValueDelimiter, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                strHR = string.Empty;
                strMIN = string.Empty;
                strFRMT = string.Empty;

                // Only the last match is kept, so in "12:30 1:45" the values from "1:45" win.
                foreach (System.Text.RegularExpressions.Match match in TimeValueMatchCollection)
                {
                    System.Text.RegularExpressions.GroupCollection groups = match.Groups;
                    strHR = groups["hr"].Value;
                    strMIN = groups["min"].Value;
                    if (!H24) strFRMT = groups["frmt"].Value;
                }
                if (!H24)
                {
                    // Any "P" gives PM. Everything else, including no suffix, defaults to AM. For
                    // example, "930p" becomes "9:30PM".
                    if (strFRMT.ToUpper().Contains("P"))
                    {
                        strFRMT = "PM";
                    }
                    else
                        strFRMT = "AM";
                }

                nHR = 12;
                nMIN = 0;
                if (!int.TryParse(strHR, out nHR))
                {
                    // A missing hour becomes 00 in 24-hour mode or 12 in 12-hour mode. So "45"
                    // gives "00:45" or "12:45AM".
                    nHR = H24 ? 0 : 12;
                }

                if (!int.TryParse(strMIN, out nMIN))
                {
                    error = true;
                    result = string.Empty;
                }
                else if (nHR > (H24 ? 23 : 12))
                {
                    error = true;
                    result = string.Empty;
                }
                else if (nMIN > 59)
                {
                    error = true;
                    result = string.Empty;
                }
                else
                {
                    strSAPPState = nMIN.ToString().PadLeft(2, '0');
                    // Only 24-hour output pads the hour, so 7:05 gives "07:05" there but "7:05AM"
                    // in 12-hour mode.
                    strSAPHR = (!H24) ? nHR.ToString() : nHR.ToString().PadLeft(2, '0');
                    result = String.Format("{0}:{1}{2}", strSAPHR, strSAPPState, strFRMT);
                }
            }
            return result;
        }

        [Log("extreeme")]
        public static Boolean ValidateInternalLeadTime(String valueOfILeadTime)
        {
            System.Text.RegularExpressions.Regex regex; //type 1 - xx:hh | type 2 - xx:hh:mm
            Boolean hasRegExMatch;
            // Days must be 1–3 digits at the start of the text, followed optionally by ":hours"
            // and ":minutes". The \z anchor rejects trailing text.
            regex = new System.Text.RegularExpressions.Regex(@"(?:(?<Duration>(?<days>^\d{1,3}))|(?<Duration>(?<days>^\d{1,3})[:]{1}(?<hours>\d){1,2})|(?<Duration>(?<days>^\d{1,3})[:]{1}(?<hours>\d){1,2}[:]{1}(?<minutes>\d){1,2}))\z");

            // An empty or null lead time counts as valid. ConvertLeadTimeToTimeSpan turns it into
            // zero.
            if (String.IsNullOrEmpty(valueOfILeadTime))
            {
                hasRegExMatch = true;
            }
            else
            {
                if (regex.IsMatch(valueOfILeadTime))
                {
                    if (valueOfILeadTime.Contains(':'))
                    {
                        int dayTime = -1;
                        int hourTime = -1;
                        int minuteTime = -1;
                        int quantityOfColonSigns = valueOfILeadTime.Count(x => x == ':');
                        valueOfILeadTime = valueOfILeadTime.Substring(valueOfILeadTime.IndexOf(':') + 1);
                        if (quantityOfColonSigns == 1)
                        {    //validating type 1
                            int.TryParse(valueOfILeadTime, out hourTime);
                        }
                        else
                        {   //validating type 2
                            int.TryParse(valueOfILeadTime.Substring(0, valueOfILeadTime.IndexOf(':')), out hourTime);
                            valueOfILeadTime = valueOfILeadTime.Substring(valueOfILeadTime.IndexOf(':') + 1);
                            int.TryParse(valueOfILeadTime, out minuteTime);
                        }
                        // A minute value of -1 means no minutes were given (type 1). So "5:12" and
                        // "5:12:30" are valid, while "5:24" and "5:12:60" are not.
                        if (hourTime >= 0 && hourTime <= 23 && minuteTime >= -1 && minuteTime <= 59)
                        {
                            hasRegExMatch = true;
                        }
                        else
                        {
                            hasRegExMatch = false;
                        }
                    }
                    else
                    {
                        hasRegExMatch = true;
                    }
                }
                else
                {
                    hasRegExMatch = false;
                }
            }
            return hasRegExMatch;
        }

        [Log("extreeme")]
        public static Boolean ValidateReceiveLeadTime(String valueOfRLeadTime)
        {
            System.Text.RegularExpressions.Regex regex; //type 1 - xx | type 2 - xx:hh
            Boolean hasRegExMatch;
            // Only days, or days:hours, are allowed. A minutes part fails the regex.
            regex = new System.Text.RegularExpressions.Regex(@"(?:(?<Duration>(?<days>^\d{1,3}))|(?<Duration>(?<days>^\d{1,3})[:]{1}(?<hours>\d){1,2}))\z");

            if (String.IsNullOrEmpty(valueOfRLeadTime))
            {
                hasRegExMatch = true;
            }
            else
            {
                if (regex.IsMatch(valueOfRLeadTime))
                {
                    if (valueOfRLeadTime.Contains(':'))
                    {
                        var hourTime = valueOfRLeadTime.Substring(valueOfRLeadTime.IndexOf(':') + 1);
                        int hour = int.Parse(hourTime);
                        // For example, "10:7" is valid and "10:30" is not. The regex ensures the
                        // hour text is digits, so int.Parse does not throw.
                        if (hour >= 0 && hour <= 23)
                        {
                            hasRegExMatch = true;
                        }
                        else
                        {
                            hasRegExMatch = false;
                        }
                    }
                    else
                    {
                        hasRegExMatch = true;
                    }
                }
                else
                {
                    hasRegExMatch = false;
                }
            }
            return hasRegExMatch;
        }

        [Log("extreeme")]
        public static String GetTimeStringFromString(this String value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                // Only plain digit strings are reformatted. For example, "930" becomes "0930" and
                // then "09:30". Text that already contains a colon or any non-digit is returned as
                // it is.
                if (!value.Contains(":") && value.All(char.IsDigit))
                {
                    value = value.PadLeft(4, '0');
                    value = value.Insert(2, ":");
                }
            }
            else
            {
                // Null, empty or whitespace input gives midnight.
                value = "00:00";
            }
            return value;
        }
    }
}
