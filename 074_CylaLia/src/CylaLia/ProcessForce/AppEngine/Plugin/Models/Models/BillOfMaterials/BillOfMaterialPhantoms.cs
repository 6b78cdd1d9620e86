/*
 * Holds one phantom line of a bill of materials, keyed by U_LineNum inside the parent's Phantoms
 * collection. It carries the same result, formula and factor fields as the item lines but no
 * warehouse, pricing or distribution codes. Clone gives a shallow copy.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    /// <summary>
    ///  Represents a child of the BillOfMaterial. Bill Of Materials' Phantoms
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class BillOfMaterialPhantoms : AppEngineUdo, ICloneable
    {
        #region []

        public int? U_Sequence { get; set; }

        public string U_ItemCode { get; set; }

        public string U_Description { get; set; }

        public string U_Remarks { get; set; }

        /// <summary>
        /// ReadOnly and non-nullable, so U_Result and U_BatchResult read 0 until a value is set.
        /// </summary>
        [ReadOnly(true)]
        public double U_Result { get; set; }

        [ReadOnly(true)]
        public double U_BatchResult { get; set; }

        public string U_Formula { get; set; }

        public double? U_Factor { get; set; }

        public double? U_Quantity { get; set; }

        public string U_FactorDescription { get; set; }

        public string U_InventoryUoM { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        #endregion

        #region C.O.R

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// The copy shares no mutable state with the original, because all members are strings or
        /// value types.
        /// </summary>
        public new BillOfMaterialPhantoms Clone()
        {
            return (BillOfMaterialPhantoms)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
