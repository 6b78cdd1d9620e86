/*
 * Holds one operation in a manufacturing order's routing, keyed by U_LineNum, and is the parent of
 * four contained child lists: input/output entries, properties, relations and resources.
 * Input/output entries and resources in turn hold their own property lists, so this type is the
 * root of a two-level tree. Scalars split into nullable editable fields and non-nullable ReadOnly
 * ones, such as the operation start and end moments and base references. Cloning is shallow, so
 * every child list is shared between a clone and its source.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder
{
    public class ManufacturingOrderRoutingOperations : AppEngineUdo, ICloneable
    {
         [ReadOnly(true)]
        public string U_MorCode { get; set; }
         [ReadOnly(true)]
        public string U_RevCode { get; set; }
         [ReadOnly(true)]
        public string U_RtgCode { get; set; }
         public int? U_RtgOprCode { get; set; }
        public string U_OprCode { get; set; }
        public int? U_OprSequence { get; set; }
        public int? U_OprOverlayId { get; set; }
        public string U_OprOverlayCode { get; set; }
        public double? U_OprOverlayQty { get; set; }
        /// <summary>
        /// Nullable status: null means no PFOperationStatus has been assigned.
        /// </summary>
        public Enums.PFOperationStatus? U_Status { get; set; }
        public int? U_BaseLine { get; set; }
        public string U_Remarks { get; set; }
        public Enums.ItemOriginType? U_Origin { get; set; }
        public string U_TestProtocolNo { get; set; }
        public Enums.YesNoType? U_QCActive { get; set; }
        public Enums.YesNoType? U_Rounding { get; set; }
        public Enums.YesNoType? U_ForceExecOrder { get; set; }
        public int? U_QCTestDocEntry { get; set; }
        /// <summary>
        /// Start and end are kept as separate date and time DateTime properties. They are
        /// non-nullable and read DateTime.MinValue on a new instance.
        /// </summary>
        [ReadOnly(true)]
        public DateTime U_OperStartTime { get; set; }
        [ReadOnly(true)]
        public DateTime U_OperStartDate { get; set; }
        [ReadOnly(true)]
        public DateTime U_OperEndTime { get; set; }
        [ReadOnly(true)]
        public DateTime U_OperEndDate  { get; set; }
        /// <summary>
        /// U_TotalSeconds is a TimeSpan, not a number of seconds, and starts at TimeSpan.Zero.
        /// </summary>
        [ReadOnly(true)]
        public TimeSpan U_TotalSeconds { get; set; }
        [ReadOnly(true)]
        public double U_Result { get; set; }
        /// <summary>
        /// The U_Base fields are ReadOnly. The strings default to null and U_BaseRtgOprCode
        /// defaults to 0.
        /// </summary>
        [ReadOnly(true)]
        public string U_BaseMorCode { get; set; }
        [ReadOnly(true)]
        public string U_BaseRevCode { get; set; }
        [ReadOnly(true)]
        public string U_BaseRtgCode { get; set; }
        [ReadOnly(true)]
        public int U_BaseRtgOprCode { get; set; }
        public Enums.YesNoType? U_IgnoreYield { get; set; }
        /// <summary>
        /// U_HasRelations and U_RelationType are both nullable, and nothing here requires
        /// U_RelationType to be set when U_HasRelations is set, or requires
        /// RoutingOperationRelations to be non-empty.
        /// </summary>
        public Enums.YesNoType? U_HasRelations { get; set; }
        public Enums.OperationRelationType? U_RelationType { get; set; }


        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        /// <summary>
        /// Each ContainedAttribute list is an OData contained navigation addressed under this
        /// operation. Any of the four can be null when not loaded or set.
        /// </summary>
        [ContainedAttribute]
        public List<ManufacturingOrderRoutingOperationInputOutput> RoutingOperationInputOutput { get; set; }
        [ContainedAttribute]
        public List<ManufacturingOrderRoutingOperationProperties> RoutingOperationProperties { get; set; }
        [ContainedAttribute]
        public List<ManufacturingOrderRoutingOperationRelations> RoutingOperationRelations { get; set; }
        [ContainedAttribute]
        public List<ManufacturingOrderRoutingOperationResources> RoutingOperationResources { get; set; }


        object ICloneable.Clone()
        {
            return (ManufacturingOrderRoutingOperations)this.MemberwiseClone();
        }

        /// <summary>
        /// The returned copy shares all four child lists with the source. Editing a list on the
        /// clone, for example adding a resource, also edits the original's.
        /// </summary>
        public new ManufacturingOrderRoutingOperations Clone()
        {
            return (ManufacturingOrderRoutingOperations)this.MemberwiseClone();
        }

    }
}
