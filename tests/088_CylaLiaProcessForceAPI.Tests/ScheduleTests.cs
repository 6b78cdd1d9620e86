using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Scheduling;
using Xunit;

namespace CylaLia.ProcessForce.API.Tests
{
    /// <summary>
    /// A resource's free-slot search on a calendar held in memory, every day working round the clock.
    /// </summary>
    public class ScheduleTests
    {
        private static readonly DateTime Day = new DateTime(2030, 3, 4);

        private static Schedule ScheduleWith(params ITimeInterval[] bookings)
        {
            var week = new Dictionary<DayOfWeek, TimeIntervals>();
            for (int i = 0; i < 7; i++)
            {
                var hours = new TimeIntervals();
                hours.Add(new ScheduleInterval(Day, Day.AddDays(1).AddMilliseconds(-1)));
                week.Add((DayOfWeek)i, hours);
            }
            return new Schedule("schedule", new List<DateTime>(), week, new Dictionary<DateTime, TimeIntervals>(), new List<ITimeInterval>(bookings))
            {
                ResourceInfinite = false
            };
        }

        [Fact]
        public void ASearchPastATooSmallGapStillLeavesOutTheGivenReferencesBookings()
        {
            // 3 h from 08:00: 08:30-09:00 is another order's, 10:00-14:00 the searching order's own.
            var forward = ScheduleWith(
                new TimeInterval(Day.AddHours(8.5), Day.AddHours(9), "", "other"),
                new TimeInterval(Day.AddHours(10), Day.AddHours(14), "", "own"));
            Assert.Equal(Day.AddHours(9), forward.GetFreeTimeFromDate(Day.AddHours(8), TimeSpan.FromHours(3), "own").FromDate);

            // 3 h back from 18:00: 17:00-17:30 is another order's, 12:00-16:00 the searching order's own.
            var backward = ScheduleWith(
                new TimeInterval(Day.AddHours(17), Day.AddHours(17.5), "", "other"),
                new TimeInterval(Day.AddHours(12), Day.AddHours(16), "", "own"));
            Assert.Equal(Day.AddHours(17), backward.GetFreeTimeToDate(Day.AddHours(18), TimeSpan.FromHours(3), "own").ToDate);
        }
    }
}
