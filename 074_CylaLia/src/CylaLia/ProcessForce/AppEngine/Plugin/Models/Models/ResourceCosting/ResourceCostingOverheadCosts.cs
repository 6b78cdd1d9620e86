/*
 * Holds one overhead line of a resource costing, keyed by U_LineNum: a resource time type, an
 * overhead type code and name, type and subtype enums, and a value. Clone returns a shallow copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCosting
{
    public class ResourceCostingOverheadCosts : AppEngineUdo, ICloneable
    {
        public ResourceTimeType? U_ResourceTimeType { get; set; }
        public string U_OverheadTypeCode { get; set; }
        public string U_OverheadTypeName { get; set; }
        public OverheadTypeResourceCosting? U_OverheadType { get; set; }
        public OverheadSubtypeResourceCosting? U_OverheadSubtype { get; set; }
        /// <summary>
        /// U_Value is nullable, so a line with no value entered holds null rather than 0.
        /// </summary>
        public double? U_Value { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourceCostingOverheadCosts Clone()
        {
            return (ResourceCostingOverheadCosts)this.MemberwiseClone();
        }
    }

}
