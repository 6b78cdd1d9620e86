/*
 * Holds one property condition row attached to a routing-operation input/output entry, keyed by
 * U_LineNum. The row holds a code, a ConditionType and two numeric values, plus unit, word code
 * and remarks. Clone gives a shallow copy, and since all fields are values or strings, no
 * references are shared between copies.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder
{
    public class ManufacturingOrderRoutingOperationInputOutputProperties : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string U_MorCode { get; set; }
        [ReadOnly(true)]
        public string U_RevCode { get; set; }
        public string U_PrpCode { get; set; }
        /// <summary>
        /// Nothing in this class ties U_PrpConType to either value, or checks U_PrpConValueTo
        /// against U_PrpConValue. Any combination, including both null, is accepted.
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
            return (ManufacturingOrderRoutingOperationInputOutputProperties)this.MemberwiseClone();
        }

        /// <summary>
        /// Typed shallow copy; the clone keeps the same U_LineNum key as its source.
        /// </summary>
        public new ManufacturingOrderRoutingOperationInputOutputProperties Clone()
        {
            return (ManufacturingOrderRoutingOperationInputOutputProperties)this.MemberwiseClone();
        }

    }
}
