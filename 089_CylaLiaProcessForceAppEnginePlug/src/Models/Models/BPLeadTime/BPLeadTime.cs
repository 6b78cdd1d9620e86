/*
 * Holds the header fields of a BP lead-time rule as OData model properties, each tagged with a
 * Field description.
 */
using System;

using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BPLeadTime
{
    public partial class BPLeadTime
    {
        [Field(Description = "Status")]
        public string U_Status { get; set; }

        [Field(Description = "Priority")]
        public string U_Priority { get; set; }
        /// <summary>
        /// DATETIME field with the DATE subtype and an edit size of 254; it is nullable, so an
        /// unset date reaches the model as null.
        /// </summary>
        [Field(Description = "Date From", DataType = DataType.DATETIME, EditSize = 254, SubType = DataSubType.DATE)]
        public DateTime? U_DateFrom { get; set; }

        [Field(Description = "Date To", DataType = DataType.DATETIME, EditSize = 254, SubType = DataSubType.DATE)]
        public DateTime? U_DateTo { get; set; }

        [Field(Description = "Business Partner Code")]
        public string U_BP { get; set; }

        [Field(Description = "Warehouse Code")]
        public string U_WhsCode { get; set; }

        [Field(Description = "Item Code")]
        public string U_ItemCode { get; set; }

        /// <summary>
        /// U_BPLineBP and U_BPLineWhsCode carry the same descriptions as U_BP and U_WhsCode but are
        /// separate fields.
        /// </summary>
        [Field(Description = "Business Partner Code")]
        public string U_BPLineBP { get; set; }

        [Field(Description = "Warehouse Code")]
        public string U_BPLineWhsCode { get; set; }

        /// <summary>
        /// Nullable, so a rule without a delay value yields null rather than zero.
        /// </summary>
        [Field(Description = "Delay (in days)")]
        public int? U_Days { get; set; }

    }

}
