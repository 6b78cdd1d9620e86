/*
 * Holds one resource line of a routing operation, keyed by U_LineNum, with its property conditions
 * nested as a contained list. Entered times, rates, cycle data and codes are nullable or strings.
 * The four TimeSpan totals, U_RscType and the codes U_BomCode, U_RevCode and U_RtgOprRscCode are
 * ReadOnly for clients. Clone returns a shallow copy that shares the property list with the
 * original.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    using Microsoft.AspNet.OData.Builder;

    /// <summary>
    /// Represents a child of the BillOfMaterialRouting. Bill Of Materials' Routings Operation Resources
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class BillOfMaterialRoutingOperationResources : AppEngineUdo, ICloneable
    {
        #region []

        [ReadOnly(true)]
        public string U_BomCode { get; set; }

        [ReadOnly(true)]
        public string U_RevCode { get; set; }

        public string U_OprCode { get; set; }

        [ReadOnly(true)]
        public int U_RtgOprRscCode { get; set; }

        /// <summary>
        /// Non-nullable and ReadOnly, so an unset resource type reads as the ResourceType value 0.
        /// </summary>
        [ReadOnly(true)]
        public ResourceType U_RscType { get; set; }

        public string U_IsDefault { get; set; }

        public string U_MachineCode { get; set; }

        /// <summary>
        /// Queue, setup, run and stock times are nullable doubles, and each has a nullable RateType
        /// of the same prefix below. The class neither ties a time to its rate nor requires both to
        /// be set.
        /// </summary>
        public double? U_QueueTime { get; set; }

        public double? U_SetupTime { get; set; }

        public double? U_RunTime { get; set; }

        public double? U_StockTime { get; set; }

        public RateType? U_RunRate { get; set; }

        public RateType? U_StockRate { get; set; }

        public RateType? U_SetupRate { get; set; }

        public RateType? U_QueueRate { get; set; }

        public string U_Remarks { get; set; }

        public string U_RscCode { get; set; }

        public YesNoType? U_HasCycles { get; set; }

        /// <summary>
        /// U_HasCycles and U_CycleCap are independent nullables, so a capacity may be set while the
        /// flag is null.
        /// </summary>
        public double? U_CycleCap { get; set; }

        public int? U_NrOfResources { get; set; }

        public IssueType? U_IssueType { get; set; }

        public string U_Project { get; set; }

        public string U_OcrCode { get; set; }

        public string U_OcrCode2 { get; set; }

        public string U_OcrCode3 { get; set; }

        public string U_OcrCode4 { get; set; }

        public string U_OcrCode5 { get; set; }

        /// <summary>
        /// The TimeSpan totals are value types that default to TimeSpan.Zero, and this class does
        /// not compute them from the nullable times above.
        /// </summary>
        [ReadOnly(true)]
        public TimeSpan U_QueueTotal { get; set; }

        [ReadOnly(true)]
        public TimeSpan U_SetupTotal { get; set; }

        [ReadOnly(true)]
        public TimeSpan U_RunTotal { get; set; }

        [ReadOnly(true)]
        public TimeSpan U_StockTotal { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        [Contained]
        public List<BillOfMaterialRoutingOperationResourceProperties> RoutingsOperationResourceProperties { get; set; }

        #endregion

        #region C.O.R

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public new BillOfMaterialRoutingOperationResources Clone()
        {
            return (BillOfMaterialRoutingOperationResources)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
