/*
 * Holds one property condition row for a routing-operation resource, keyed by U_LineNum. It has
 * the same condition fields as the operation property rows plus U_RtOpRscCode. Clone returns a
 * shallow copy that shares no references with its source.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder
{
    public class ManufacturingOrderRoutingOperationResourceProperties : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string U_MorCode { get; set; }
        [ReadOnly(true)]
        public string U_RevCode { get; set; }

        /// <summary>
        /// U_RtOpRscCode is the only field this row adds over the operation property rows. It is
        /// nullable, and nothing here checks it against any resource.
        /// </summary>
        public int? U_RtOpRscCode { get; set; }

        public string U_PrpCode { get; set; }

        public Enums.ConditionType? U_PrpConType { get; set; }

        public double? U_PrpConValue { get; set; }

        public double? U_PrpConValueTo { get; set; }

        public string U_UnitOfMeasure { get; set; }

        public string U_WordCode { get; set; }

        public string U_Remarks { get; set; }


        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ManufacturingOrderRoutingOperationResourceProperties)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns the typed MemberwiseClone copy; the key U_LineNum is carried over unchanged.
        /// </summary>
        public new ManufacturingOrderRoutingOperationResourceProperties Clone()
        {
            return (ManufacturingOrderRoutingOperationResourceProperties)this.MemberwiseClone();
        }

    }
}
