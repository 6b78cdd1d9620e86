using System;
using System.Collections.Generic;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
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

    /// <summary>A manufacturing order's place in the tree of the orders it is made for.</summary>
    [Collection("company")]
    public class ManufacturingOrderRelationsTests
    {
        private readonly TestCompany db;

        public ManufacturingOrderRelationsTests(TestCompany db)
        {
            this.db = db;
            LicenceGate.BehindTheGate();
            // the orders' extended relations, in the company the collection shares
            if (db.Scalar("SELECT to_regclass('\"@CT_PF_OMAR\"')") is System.DBNull)
                PfObjects.Install(ConnectionHolder.GetCompany(db.Token), "CylaLia.ProcessForce.API.Documents.ManufacturingRelations.ManufacturingRelations");
        }

        [Fact]
        public void TheFirstOrderOfTheTreeIsTheTopParentAtItsDepth()
        {
            // 9702 is made for 9701, which is made for 9700.
            db.Scalar("INSERT INTO \"@CT_PF_OMOR\" (\"DocEntry\", \"U_ParentMorDocEntry\") VALUES (9700, 0), (9701, 9700), (9702, 9701)");
            try
            {
                var order = db.Company.CreatePFObject(ObjectTypes.ManufacturingOrder);
                var args = new object[] { 9702, 0, false };
                var first = order.GetType().GetMethod("GetFirstMorDocEntryInExtendedRelationsTree").Invoke(order, args);
                Assert.Equal(9700, first);
                Assert.Equal(2, args[1]);
            }
            finally
            {
                db.Scalar("DELETE FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" IN (9700, 9701, 9702)");
            }
        }
    }
}
