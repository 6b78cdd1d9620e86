/*
 * Contract that holds lead times and the dates derived from them, with a method that calculates
 * the dates for a path item.
 */
using System;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    public interface IRecommendationDatesInformation
    {
        TimeSpan LeadTime { get; set; }
        TimeSpan InternalLeadTime { get; set; }
        DateTime InputDate { get; set; }

        DateTime InternalLeadDate { get; set; }

        DateTime LeadDate { get; set; }

        /// <summary>
        /// forExistedDoc defaults to false; the method returns nothing.
        /// </summary>
        void CalculateDates(IPathItem pathItem, bool forExistedDoc = false);
    }
}
