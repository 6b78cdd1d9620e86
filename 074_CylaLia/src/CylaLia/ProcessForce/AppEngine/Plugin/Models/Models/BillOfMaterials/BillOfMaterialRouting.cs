/*
 * Holds one routing line of a bill of materials, keyed by U_LineNum. Its operations are nested as
 * a contained collection, so an operation is addressed under the routing, which is itself
 * addressed under the header.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    using Microsoft.AspNet.OData.Builder;

    /// <summary>
    /// Represents a child of the BillOfMaterial. Bill Of Materials' Routings 
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class BillOfMaterialRouting : AppEngineUdo, ICloneable
    {
        #region []

        public string U_RtgCode { get; set; }

        /// <summary>
        /// Stored as a string rather than YesNoType, so any text is accepted; U_IsRollUpDefault is
        /// stored the same way.
        /// </summary>
        public string U_IsDefault { get; set; }

        public string U_IsRollUpDefault { get; set; }

        public string U_Remarks { get; set; }

        [ReadOnly(true)]
        public int U_NextRtgOprCode { get; set; }

        public string U_TechInstructions { get; set; }

        /// <summary>
        /// Both dates are nullable and independent of each other; nothing in this class checks
        /// their order.
        /// </summary>
        public DateTime? U_ValidF { get; set; }

        public DateTime? U_ValidT { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        [Contained]
        public List<BillOfMaterialRoutingOperations> RoutingOperations { get; set; }

        #endregion

        #region C.O.R

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Shallow copy: RoutingOperations is the same list object on the copy and on the original.
        /// </summary>
        public new BillOfMaterialRouting Clone()
        {
            return (BillOfMaterialRouting)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
