/*
 * ICallendar shifts a date forward or back by a TimeSpan; IDatesCalculator adds a span according
 * to an MRPType and fills lead dates on a dates-information object.
 */
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using System;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    public interface ICallendar
    {
        DateTime AddDays(DateTime date, TimeSpan span);

        DateTime SubstractDays(DateTime date, TimeSpan span);
    }

    public interface IDatesCalculator
    {
        DateTime AddDays(MRPType type, DateTime date, TimeSpan span);

        void CalculateLeadDates(IRecommendationDatesInformation datesInformation);
    }
}
