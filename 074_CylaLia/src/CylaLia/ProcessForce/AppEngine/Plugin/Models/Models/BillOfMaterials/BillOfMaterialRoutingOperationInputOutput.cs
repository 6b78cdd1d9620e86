/*
 * Holds one input or output line of a routing operation, keyed by U_LineNum, with its own property
 * conditions nested as a contained collection. U_IOOprCode is ReadOnly. Clone gives a shallow copy
 * that shares the properties list with the original.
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
    /// Represents a child of the BillOfMaterialRouting. Bill Of Materials' Routings Operation Input Output
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class BillOfMaterialRoutingOperationInputOutput : AppEngineUdo, ICloneable
    {
        #region []

        [ReadOnly(true)]
        public int U_IOOprCode { get; set; }

        public string U_ItemCode { get; set; }

        /// <summary>
        /// U_Direction and U_ItemType are nullable enums, so a line can exist with neither of them
        /// set.
        /// </summary>
        public ItemDirection? U_Direction { get; set; }

        public ManufacturingComponentType? U_ItemType { get; set; }

        public int? U_BaseLine { get; set; }

        public YesNoType? U_InTimeCalc { get; set; }

        /// <summary>
        /// U_Quantity and U_Ratio are both nullable doubles, so null and 0 are distinct states for
        /// each.
        /// </summary>
        public double? U_Quantity { get; set; }

        public double? U_Ratio { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        /// <summary>
        /// Contained, so each property line is addressed through this input/output line rather than
        /// directly.
        /// </summary>
        [Contained]
        public List<BillOfMaterialRoutingOperationInputOutputProperties> RoutingsOperationInputOutputProperties { get; set; }

        #endregion

        #region C.O.R

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public new BillOfMaterialRoutingOperationInputOutput Clone()
        {
            return (BillOfMaterialRoutingOperationInputOutput)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
