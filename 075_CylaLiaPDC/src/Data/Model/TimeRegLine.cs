using System;

namespace CylaLia.PDC.Data.Model
{
    /// <summary>
    /// A time booking line of a task on the terminal: its type ("S" setup, "R" run), start and end, and whether it
    /// is completed (stopped and booked).
    /// </summary>
    public class TimeRegLine
    {
        public string Type { get; set; }

        public DateTime Start { get; set; }

        /// <summary>DateTime.MinValue while the line runs.</summary>
        public DateTime End { get; set; }

        public bool Compleated { get; set; }

        /// <summary>The length of a completed line (End - Start).</summary>
        public TimeSpan Duration => End - Start;
    }
}
