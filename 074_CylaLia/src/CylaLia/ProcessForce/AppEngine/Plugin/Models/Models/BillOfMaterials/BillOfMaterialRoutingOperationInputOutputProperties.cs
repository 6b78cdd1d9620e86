/*
 * Holds one property condition of a routing operation input/output line, keyed by U_LineNum under
 * that line. It has the same members as the operation and resource property classes. Clone gives a
 * copy that shares no mutable state.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    /// <summary>
    /// Represents a child of the BillOfMaterialRoutingOperationInputOutput. Bill Of Materials' Routings Operation Input Output Properties
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class BillOfMaterialRoutingOperationInputOutputProperties : AppEngineUdo, ICloneable
    {
        #region []

        public string U_OprCode { get; set; }

        public string U_PrpCode { get; set; }

        /// <summary>
        /// A nullable ConditionType paired with two nullable doubles. The class accepts any
        /// combination, including both values null or U_PrpConValue greater than U_PrpConValueTo.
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

        public new BillOfMaterialRoutingOperationInputOutputProperties Clone()
        {
            return (BillOfMaterialRoutingOperationInputOutputProperties)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
