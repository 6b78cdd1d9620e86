/*
 * Request options for a performance indicator query. Byte flags choose which planned and actual
 * quantity and time measures and which grouping columns to include. Lists restrict the rows to
 * given document entries, line numbers, and operation, resource, resource group and item codes.
 */
using System.Collections.Generic;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Indicators
{
    public class MultiStatePerformanceIndicatorModel
    {
        /// <summary>
        /// The flags are bytes rather than bools, and the values accepted are decided by whatever
        /// reads this model, not here.
        /// </summary>
        public byte IncludePlnQty { get; set; }

        public byte IncludeActQtyRun { get; set; }

        public byte IncludeActQtySetup { get; set; }

        public byte IncludePlnTimeRun { get; set; }

        public byte IncludePlnTimeSetup { get; set; }

        public byte IncludePlnTimeQueue { get; set; }

        public byte IncludePlnTimeStock { get; set; }

        public byte IncludeActTimeRun { get; set; }

        public byte IncludeActTimeSetup { get; set; }

        public byte IncludeActTimeQueue { get; set; }

        public byte IncludeActTimeStock { get; set; }

        public byte IncludeGrpDocEntry { get; set; }

        public byte IncludeGrpU_LineNum { get; set; }

        public byte IncludeGrpU_OprCode { get; set; }

        public byte IncludeGrpU_RscCode { get; set; }

        public byte IncludeGrpU_RscGrpCode { get; set; }

        public byte IncludeGrpU_ItemCode { get; set; }

        /// <summary>
        /// The filter lists have no initializer, so each one stays null until a caller assigns it.
        /// </summary>
        public List<int> FilterDocEntry { get; set; }

        public List<int> FilterU_LineNum { get; set; }

        public List<string> FilterU_OprCode { get; set; }

        public List<string> FilterU_RscCode { get; set; }

        public List<string> FilterU_RscGrpCode { get; set; }

        public List<string> FilterU_ItemCode { get; set; }
    }
}
