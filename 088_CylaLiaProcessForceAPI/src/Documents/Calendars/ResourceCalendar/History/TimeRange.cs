/*
 * A working-time interval within one day, used as the unit behind each history row. An end time of
 * midnight means the range runs to the end of the day, so it is the only case where the end may
 * come before the start.
 */
using System;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.History
{
    public class TimeRange
    {
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }

        public TimeRange(TimeSpan startTime, TimeSpan endTime)
        {
            // For example, 22:00 to 00:00 is accepted, while 22:00 to 06:00 throws.
            if (endTime < startTime && endTime != new TimeSpan(0, 0, 0))
            {
                throw new InvalidTimeRangeException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ResourceCalendarHistory_InvalidTimeRangeException"));
            }
            this.StartTime = startTime;
            this.EndTime = endTime;
        }

        [Log(
            AttributeExclude = false,
            AttributePriority = 1,
            AttributeTargetElements = MulticastTargets.Method)]
        public bool CheckTimeBetweenRange(TimeSpan time)
        {
            // Both ends count as inside. When the end is midnight and the start is later, any time
            // at or after the start matches, so 23:30 is inside 22:00–00:00.
            if (StartTime <= time && (time <= EndTime || (EndTime < StartTime && EndTime == TimeSpan.Zero)))
                return true;
            return false;
        }
    }
}
