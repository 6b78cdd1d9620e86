/*
 * Holds ordering-interval settings: an enable flag, a mode, and a date, weekday or day number; no
 * logic.
 */
using System;

namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    public class OrderInterval
    {
        public bool IsEnabled { get; set; }
        public bool FilledFirstDate { get; set; }
        public OrderIntervalMode Mode { get; set; }
        public DateTime Date { get; set; }
        public DayOfWeek DayOfWeek { get; set; }
        public int DayNumber { get; set; }
    }
}
