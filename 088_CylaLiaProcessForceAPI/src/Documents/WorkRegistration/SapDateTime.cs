using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.WorkRegistration
{
    /// <summary>
    /// Klasa reprezentuje podział daty SAP na Date (część daty czyli rok, miesiąc i dzień) i Time
    /// </summary>
    public class SapDateTime
    {

        private DateTime date;
        /// <summary>
        /// Część Date
        /// </summary>
        public DateTime SapDate
        {
            get { return date; }
        }

        private DateTime time;
        /// <summary>
        /// Część Time
        /// </summary>
        public DateTime SapTime
        {
            get { return time; }
        }

        /// <summary>
        /// Konstruktor ustawiający podstawowe parametry
        /// </summary>
        /// <param name="date">Date - DateTime</param>
        public SapDateTime(DateTime date)
        {
            this.date = new DateTime(date.Year, date.Month, date.Day);
            // Seconds and smaller units are dropped, so SapTime keeps the date down to the minute.
            this.time = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
        }

        /// <summary>
        /// Defaults to the current local time.
        /// </summary>
        public SapDateTime() : this(DateTime.Now)
        {
        }

        /// <summary>
        /// Funkcja wydziela z DateTime część SAP Time (format HHmm)
        /// </summary>
        /// <param name="date">DateTime</param>
        /// <returns>Format HHmm</returns>
        [Log("extreeme")]
        public static int ExtractSapTime(DateTime date)
        {
            // Hours times 100 plus minutes, e.g. 14:35 gives 1435 and 00:07 gives 7. The hour-zero
            // branch gives the same value as the formula.
            int result = date.Hour == 0 ? date.Minute : (date.Hour * 100) + date.Minute;          
            return result;
        }
    }
}
