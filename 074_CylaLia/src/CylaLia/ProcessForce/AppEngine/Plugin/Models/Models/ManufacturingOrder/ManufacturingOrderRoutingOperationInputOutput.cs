/*
 * Holds one input or output entry of a routing operation, keyed by U_LineNum, with its own list of
 * property rows as a contained child collection. U_MorCode and U_RevCode are marked ReadOnly,
 * while the other scalars are nullable. Cloning is shallow, so a clone and its source point to the
 * same child list.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder
{
    public class ManufacturingOrderRoutingOperationInputOutput : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string U_MorCode { get; set; }
        [ReadOnly(true)]
        public string U_RevCode { get; set; }
        public int? U_IOOprCode { get; set; }
        public string U_ItemCode { get; set; }
        public Enums.ItemDirection? U_Direction { get; set; }
        public Enums.ManufacturingComponentType? U_ItemType { get; set; }
        public int? U_BaseLine { get; set; }
        public Enums.YesNoType? U_InTimeCalc { get; set; }
        public double? U_Quantity { get; set; }
        public double? U_Ratio { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        /// <summary>
        /// ContainedAttribute lets the OData model builder treat these property rows as a contained
        /// navigation. They are addressed through this entry rather than as a separate top-level
        /// set. A null list means no rows were loaded or set.
        /// </summary>
        [ContainedAttribute]
        public List<ManufacturingOrderRoutingOperationInputOutputProperties> RoutingOperationInputOutputProperties { get; set; }

        object ICloneable.Clone()
        {
            return (ManufacturingOrderRoutingOperationInputOutput)this.MemberwiseClone();
        }

        /// <summary>
        /// MemberwiseClone copies the list reference, not the list, so adding or removing rows
        /// through the clone also changes the source.
        /// </summary>
        public new ManufacturingOrderRoutingOperationInputOutput Clone()
        {
            return (ManufacturingOrderRoutingOperationInputOutput)this.MemberwiseClone();
        }

    }
}
