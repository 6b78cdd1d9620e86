/*
 * Parses a time string of one to three number parts into a TimeSpan, and maps RecordingTimeType
 * values to one-letter and two-letter codes. The three methods are independent and share no state.
 */
using System;
using CylaLia.Core.DI;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Tools {

    public static class TimeBookingTools {

        #region public static methods

        /// <summary>
        /// Parts fill from seconds upward: one part is seconds, two are minutes and seconds, three
        /// are hours, minutes and seconds. For example, "1:30" gives 1 min 30 s and "90" gives 90
        /// s. ts is null whenever false is returned.
        /// </summary>
        public static bool ConvertStringToTimeSpan(string value, out TimeSpan? ts) {
            try {
                // Colon, semicolon and comma all act as separators, so "1;2,3" reads as 1 h 2 min
                // 3 s. Empty parts are kept, so "1::3" fails on its empty middle part.
                var splitBySeparator = value.Split(new[] { ":", ";", "," }, StringSplitOptions.None);
                if (splitBySeparator.Length == 0) {
                    ts = null;
                    return false;
                }
                if (splitBySeparator.Length == 1) {
                    var sec = Convert.ToInt32(splitBySeparator[0]);
                    ts = new TimeSpan(0, 0, sec);
                    return true;
                }
                if (splitBySeparator.Length == 2) {
                    var min = Convert.ToInt32(splitBySeparator[0]);
                    var sec = Convert.ToInt32(splitBySeparator[1]);
                    ts = new TimeSpan(0, min, sec);
                    return true;

                }
                if (splitBySeparator.Length == 3) {
                    var hrs = Convert.ToInt32(splitBySeparator[0]);
                    var min = Convert.ToInt32(splitBySeparator[1]);
                    var sec = Convert.ToInt32(splitBySeparator[2]);
                    ts = new TimeSpan(hrs, min, sec);
                    return true;
                }

                // Four or more parts are rejected rather than read as days.
                ts = null;
                return false;
            }
            catch {
                ts = null;
                return false;
            }
        }
        public static char GetCharTimeType(RecordingTimeType u_TimeType) {
            switch (u_TimeType) {
                case RecordingTimeType.QueueTime:
                    return 'Q';
                case RecordingTimeType.StockTime:
                    return 'L';
                case RecordingTimeType.RunTime:
                    return 'R';
                case RecordingTimeType.SetupTime:
                    return 'S';
                default:
                    // Unmapped values yield the NUL character rather than throwing.
                    return (char)0;
            }
        }
        internal static string GetStringCostType(RecordingTimeType u_TimeType) {
            switch (u_TimeType) {
                case RecordingTimeType.QueueTime:
                    return "QT";
                case RecordingTimeType.StockTime:
                    return "TT";
                case RecordingTimeType.RunTime:
                    return "RT";
                case RecordingTimeType.SetupTime:
                    return "ST";
                default:
                    // Unmapped values yield an empty string. StockTime maps to "TT" here but to
                    // 'L' in GetCharTimeType.
                    return "";
            }
        }

        #endregion

    }
}
