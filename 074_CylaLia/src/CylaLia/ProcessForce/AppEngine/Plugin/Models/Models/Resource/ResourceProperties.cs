/*
 * Holds one property-condition line of a resource: a property code, a condition type with a value
 * and an upper value, a word code, remarks and a unit, keyed by U_LineNum. Clone returns a shallow
 * copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Resource
{
    public class ResourceProperties : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string U_RscCode { get; set; }
        public string U_PrpCode { get; set; }
        public ConditionType? U_PrpConType { get; set; }
        /// <summary>
        /// The two condition values are independent nullable doubles, and no code here compares
        /// U_PrpConValueTo with U_PrpConValue.
        /// </summary>
        public double? U_PrpConValue { get; set; }
        public double? U_PrpConValueTo { get; set; }
        public string U_WordCode { get; set; }
        public string U_Remarks { get; set; }
        public string U_UnitOfMeasure { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourceProperties Clone()
        {
            return (ResourceProperties)this.MemberwiseClone();
        }
    }

}
