/*
 * Carries figures for one forecast line: item, revision, demand date, and planned and consumed
 * quantities. Each element pairs a result reference with its own consumed quantity and percent.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public class ConsumedForecastLine : IConsumedForecastLine
    {
        public MRPResultReference ForecastDemandLine { get; set; }
        public decimal PlannedQty { get; set; }
        public decimal ConsumedQty { get; set; }
        public decimal Percent { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string Revision { get; set; }
        public DateTime DemandDate { get; set; }
        /// <summary>
        /// Starts as an empty list, so elements can be added without a null check.
        /// </summary>
        public List<ConsumedForecastLineElem> ConsumedForecastLineElemements { get; set; } = new List<ConsumedForecastLineElem>();

    }
    public class ConsumedForecastLineElem
    {
        public MRPResultReference DemandLine { get; set; }
        public decimal ConsumedQty { get; set; }
        public decimal Percent { get; set; }
    }
}
