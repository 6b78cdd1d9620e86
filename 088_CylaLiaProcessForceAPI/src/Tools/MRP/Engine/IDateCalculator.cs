/*
 * Contract for moving a date forward or back by a span according to an MRPType, filling in a
 * link's dates, and loading calendars from a scenario.
 */
using System;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Data;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    public interface IDateCalculator
    {
        DateTime AddDays(MRPType type, DateTime date, TimeSpan span);
        DateTime SubstractDays(MRPType type, DateTime date, TimeSpan span);
        void CalculateDatesForLink(ILink link);
        void LoadCallendars(Documents.MRP.Scenario.IScenario scenario);
        
    }
}
