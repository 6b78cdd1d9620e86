using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.Scheduling.Callendars;
using CylaLia.ProcessForce.Scheduling.Exceptions;
using Xunit;

namespace CylaLia.ProcessForce.Scheduling.Tests
{
    public class CalendarTests
    {
        // Monday 2024-03-04; Wednesday 2024-03-06 is a holiday.
        private static readonly DateTime Monday = new DateTime(2024, 3, 4);

        /// <summary>Works Monday to Friday, 08:00-12:00 and 13:00-17:00.</summary>
        private static BaseCallendar Calendar()
        {
            var calendar = new BaseCallendar
            {
                holidays = new List<DateTime> { Monday.AddDays(2) },
                workexceptions = new Dictionary<DateTime, ITimeIntervals>(),
                standardweek = new Dictionary<DayOfWeek, ITimeIntervals>(),
            };
            // DayOfWeek numbers Sunday as 0 and Saturday as 6, so this loop leaves the weekend
            // without shifts.
            for (var day = DayOfWeek.Monday; day <= DayOfWeek.Friday; day++)
            {
                var shifts = new TimeIntervals();
                // The shifts are dated on Monday but serve every weekday. The expected results on
                // other days rely on only their time of day being used.
                shifts.Add(new TimeInterval(Monday.AddHours(8), TimeSpan.FromHours(4)));
                shifts.Add(new TimeInterval(Monday.AddHours(13), TimeSpan.FromHours(4)));
                calendar.standardweek[day] = shifts;
            }
            return calendar;
        }

        [Fact]
        public void TaskEndIsFoundOnWorkingTimeSkippingBreaksNightsAndHolidays()
        {
            var calendar = Calendar();

            // Tuesday 15:00 + 6h: 2h on Tuesday, Wednesday is a holiday, 4h on Thursday morning.
            Assert.Equal(Monday.AddDays(3).AddHours(12), calendar.GetFinish(Monday.AddDays(1).AddHours(15), TimeSpan.FromHours(6)));
            // Within one day the start is found back over the lunch break.
            Assert.Equal(Monday.AddHours(11), calendar.GetStart(Monday.AddHours(15), TimeSpan.FromHours(3)));
            // Monday from 10:00 6h, Tuesday 8h, holiday 0h, Thursday until 10:00 2h.
            Assert.Equal(TimeSpan.FromHours(16), calendar.GetAvailbleEffort(Monday.AddHours(10), Monday.AddDays(3).AddHours(10)));
        }

        [Fact]
        public void NextAndPreviousWorkingTimeStepOverFreeTime()
        {
            var calendar = Calendar();
            var saturday = Monday.AddDays(5).AddHours(10);

            // Saturday 10:00 lies in free time: the next working moment is Monday 08:00 and the
            // previous one is Friday 17:00.
            Assert.Equal(Monday.AddDays(7).AddHours(8), calendar.GetNextWorkingTime(saturday));
            Assert.Equal(Monday.AddDays(4).AddHours(17), calendar.GetPreviousWorkingTime(saturday));
            // 12:30 falls in the lunch break, so the afternoon shift start is next.
            Assert.Equal(Monday.AddHours(13), calendar.GetNextWorkingTime(Monday.AddHours(12).AddMinutes(30)));
            // Wednesday 09:00 is on the holiday, so the search moves on to Thursday's first shift.
            Assert.Equal(Monday.AddDays(3).AddHours(8), calendar.GetNextWorkingTime(Monday.AddDays(2).AddHours(9)));
        }

        [Fact]
        public void PreviousWorkingTimeAtTheEndOfAShiftIsThatEnd()
        {
            // 12:00 ends the morning shift and comes before the afternoon one.
            Assert.Equal(Monday.AddHours(12), Calendar().GetPreviousWorkingTime(Monday.AddHours(12)));
        }

        [Fact]
        public void DatedExceptionReplacesTheStandardDay()
        {
            var calendar = Calendar();
            var shortDay = new TimeIntervals();
            shortDay.Add(new TimeInterval(Monday.AddHours(9), TimeSpan.FromHours(2)));
            // Keyed by the date at midnight. The whole standard Monday gives way to 09:00-11:00,
            // so the effort is 2h instead of 8h.
            calendar.workexceptions[Monday] = shortDay;

            Assert.Equal(TimeSpan.FromHours(2), calendar.GetAvailbleEffort(Monday, Monday.AddHours(23)));
        }

        [Fact]
        public void OverlappingIntervalsAreCountedOnce()
        {
            var intervals = new TimeIntervals();
            intervals.Add(new TimeInterval(Monday.AddHours(8), TimeSpan.FromHours(4)));
            intervals.Add(new TimeInterval(Monday.AddHours(10), TimeSpan.FromHours(4)));
            intervals.Add(new TimeInterval(Monday.AddHours(9), TimeSpan.FromHours(1)));

            // 08-12, 10-14 and 09-10 merge into 08-14: 6h, not the 9h their lengths add up to.
            Assert.Equal(TimeSpan.FromHours(6), intervals.TotalDuration);
            // 5h from 08:00 over the merged 08-14 block ends at 13:00.
            Assert.Equal(Monday.AddHours(13), intervals.GetFinish(Monday.AddHours(8), TimeSpan.FromHours(5)));
        }

        [Fact]
        public void ClippedIntervalKeepsItsReference()
        {
            var order = Orders.Order(1);
            var intervals = new TimeIntervals();
            intervals.Add(new TimeInterval(Monday.AddHours(8), Monday.AddHours(10)));
            // This overlaps 08-10 and is cut to start at 10:00. It must still carry its text and
            // reference.
            intervals.Add(new TimeInterval(Monday.AddHours(9), Monday.AddHours(12), "booked", order));

            Assert.Equal(Monday.AddHours(10), intervals[1].FromDate);
            Assert.Same(order, intervals[1].Reference);
        }

        [Fact]
        public void IntervalEndingBeforeItsStartIsRejected()
        {
            // xUnit's Assert.Throws matches the exact type, so this expects a plain Exception and
            // not a subclass.
            Assert.Throws<Exception>(() => new TimeInterval(Monday.AddHours(10), Monday.AddHours(9)));
            var interval = new TimeInterval(Monday.AddHours(8), Monday.AddHours(9));
            Assert.Throws<Exception>(() => interval.FromDate = Monday.AddHours(10));
        }

        [Fact]
        public void DayRangesSpanningTwoDatesAreRejected()
        {
            var day = Calendar().GetIntervalsForSpecificDays(Monday);

            // The end is the next midnight, so the range touches a second date.
            Assert.Throws<InvaildDatesParametersException>(() => day.TrimIntervals(Monday.AddHours(8), Monday.AddDays(1)));
            Assert.Throws<InvaildDatesParametersException>(() => day.GetEffortForSpecificTimes(Monday.AddHours(8), Monday.AddDays(1)));
        }
    }
}
