/*
 * Holds one relation row of a routing operation, keyed by U_LineNum, and adds a single nullable
 * line reference. Clone returns a shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder
{
    public class ManufacturingOrderRoutingOperationRelations : AppEngineUdo, ICloneable
    {

        /// <summary>
        /// Nullable int; null means no line is set. The class does not check that the value matches
        /// an existing line.
        /// </summary>
        public int? U_POprLine { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ManufacturingOrderRoutingOperationRelations)this.MemberwiseClone();
        }

        public new ManufacturingOrderRoutingOperationRelations Clone()
        {
            return (ManufacturingOrderRoutingOperationRelations)this.MemberwiseClone();
        }

    }
}
