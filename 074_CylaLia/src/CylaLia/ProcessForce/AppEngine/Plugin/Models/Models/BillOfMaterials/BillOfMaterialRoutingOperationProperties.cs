/*
 * Holds one property condition attached directly to a routing operation, keyed by U_LineNum inside
 * the operation's contained RoutingOperationProperties list. All members are strings or value
 * types, so Clone gives a copy that shares no mutable state.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    /// <summary>
    /// Represents a child of the BillOfMaterialRoutingOperation. Bill Of Materials' Routings Operation Properties
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class BillOfMaterialRoutingOperationProperties : AppEngineUdo, ICloneable
    {
        #region []

        public string U_OprCode { get; set; }

        public string U_PrpCode { get; set; }

        /// <summary>
        /// The condition type and both values are nullable, so a row may carry a type without
        /// values or values without a type. Any check that ties them together lies outside this
        /// class.
        /// </summary>
        public ConditionType? U_PrpConType { get; set; }

        public double? U_PrpConValue { get; set; }

        public double? U_PrpConValueTo { get; set; }

        public string U_UnitOfMeasure { get; set; }

        public string U_WordCode { get; set; }

        public string U_Remarks { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        #endregion

        #region C.O.R

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public new BillOfMaterialRoutingOperationProperties Clone()
        {
            return (BillOfMaterialRoutingOperationProperties)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
