/*
 * One result row of the performance indicator query, with the grouping columns, the operation
 * start time, the planned and actual quantities and times, and three calculated quantities.
 */
using System;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Indicators
{
    public class MultiStatePerformanceIndicatorResultModel
    {
        /// <summary>
        /// These grouping fields share their names with the IncludeGrp and Filter members of
        /// MultiStatePerformanceIndicatorModel.
        /// </summary>
        public int DocEntry { get; set; }

        public int U_LineNum { get; set; }

        public string U_OprCode { get; set; }

        public string U_RscCode { get; set; }

        public string U_RscGrpCode { get; set; }

        public string U_ItemCode { get; set; }

        public DateTime OperStartDateTime { get; set; }

        /// <summary>
        /// All measures are non-nullable decimals, so a measure that was never filled reads as 0
        /// rather than null.
        /// </summary>
        public decimal PlnQty { get; set; }

        public decimal ActQtyRun { get; set; }

        public decimal ActQtySetup { get; set; }

        public decimal PlnTimeRun { get; set; }

        public decimal PlnTimeSetup { get; set; }

        public decimal PlnTimeQueue { get; set; }

        public decimal PlnTimeStock { get; set; }

        public decimal ActTimeRun { get; set; }

        public decimal ActTimeSetup { get; set; }

        public decimal ActTimeQueue { get; set; }

        public decimal ActTimeStock { get; set; }

        public decimal PlnQtyCalc { get; set; }

        public decimal ActQtyCalc { get; set; }

        public decimal ExpQtyCalc { get; set; }
    }
}
