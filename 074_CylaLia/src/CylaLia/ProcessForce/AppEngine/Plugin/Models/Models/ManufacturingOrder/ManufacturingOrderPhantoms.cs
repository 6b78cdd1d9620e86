/*
 * Holds one phantom line of a manufacturing order as auto-properties over AppEngineUdo, keyed by
 * U_LineNum. It is a smaller field set than the component line and carries no warehouse, cost or
 * date fields. Both Clone paths give a shallow MemberwiseClone copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder
{
    public class ManufacturingOrderPhantoms : AppEngineUdo, ICloneable
    {
        public int? U_Sequence { get; set; }
        public string U_ItemCode { get; set; }
        public string U_Description { get; set; }
        public double? U_Factor { get; set; }
        public string U_FactorDescription { get; set; }
        public double? U_Quantity { get; set; }
        /// <summary>
        /// U_Result and U_BatchResult are non-nullable and ReadOnly, so they read 0 on a new
        /// instance, whereas U_Quantity and U_Factor read null.
        /// </summary>
        [ReadOnly(true)]
        public double U_Result { get; set; }
        [ReadOnly(true)]
        public double U_BatchResult { get; set; }
        public string U_Formula { get; set; }
        public string U_InventoryUoM { get; set; }
        public string U_Type { get; set; }
        public string U_IssueType { get; set; }
        public string U_Remarks { get; set; }
        public double? U_ActualQty { get; set; }
        public string U_Editable { get; set; }
        public string U_Revision { get; set; }
        public int? U_BaseLine { get; set; }
        public Enums.ItemOriginType? U_Origin { get; set; }

        /// <summary>
        /// U_LineNum is the key and is copied as-is into any clone.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ManufacturingOrderPhantoms)this.MemberwiseClone();
        }

        /// <summary>
        /// Casting the MemberwiseClone result always succeeds, because the copy has the runtime
        /// type of this.
        /// </summary>
        public new ManufacturingOrderPhantoms Clone()
        {
            return (ManufacturingOrderPhantoms)this.MemberwiseClone();
        }

    }
}
