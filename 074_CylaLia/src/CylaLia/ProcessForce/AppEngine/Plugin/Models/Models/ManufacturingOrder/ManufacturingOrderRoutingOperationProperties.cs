/*
 * Holds one property condition row attached directly to a routing operation, keyed by U_LineNum.
 * It has the same fields as the input/output property row but is a separate type, so it forms its
 * own contained collection. Clone returns a shallow copy with no shared references.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder
{
    public class ManufacturingOrderRoutingOperationProperties : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string U_MorCode { get; set; }
        [ReadOnly(true)]
        public string U_RevCode { get; set; }

        public string U_PrpCode { get; set; }

        /// <summary>
        /// A nullable ConditionType: a row can leave the condition unset. The class enforces no
        /// link between this value and the two numeric values.
        /// </summary>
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
            return (ManufacturingOrderRoutingOperationProperties)this.MemberwiseClone();
        }

        /// <summary>
        /// The new modifier hides any inherited Clone with this signature and returns the copy
        /// already typed.
        /// </summary>
        public new ManufacturingOrderRoutingOperationProperties Clone()
        {
            return (ManufacturingOrderRoutingOperationProperties)this.MemberwiseClone();
        }

    }
}
