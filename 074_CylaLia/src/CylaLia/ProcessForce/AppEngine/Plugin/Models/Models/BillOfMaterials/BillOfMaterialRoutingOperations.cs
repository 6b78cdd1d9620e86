/*
 * Holds one operation of a bill of materials routing, keyed by U_LineNum. It is the parent of four
 * contained lists: resources, properties, input/output lines and relations. Most flags are
 * nullable YesNoType values, so an unset flag stays null, and U_RtgOprCode is ReadOnly. Clone
 * returns a shallow copy in which all four lists are shared with the original.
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
    /// Represents a child of the BillOfMaterialRouting. Bill Of Materials' Routing Operations 
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class BillOfMaterialRoutingOperations : AppEngineUdo, ICloneable
    {
        #region []

        [ReadOnly(true)]
        public int U_RtgOprCode { get; set; }

        public string U_OprCode { get; set; }

        public int? U_OprSequence { get; set; }

        public int? U_OprOverlayId { get; set; }

        public string U_OprOverlayCode { get; set; }

        public double? U_OprOverlayQty { get; set; }

        public string U_Remarks { get; set; }

        public YesNoType? U_IgnoreYield { get; set; }

        public YesNoType? U_HasRelations { get; set; }

        public string U_TestProtocolNo { get; set; }

        public YesNoType? U_QCActive { get; set; }

        public YesNoType? U_Rounding { get; set; }

        public YesNoType? U_ForceExecOrder { get; set; }

        /// <summary>
        /// A nullable OperationRelationType kept beside U_HasRelations; the two are separate
        /// values, and nothing in this class keeps them consistent.
        /// </summary>
        public OperationRelationType? U_RelationType { get; set; }

        public string U_PhantomBOMCode { get; set; }

        public YesNoType? U_BindPhantom { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        /// <summary>
        /// The contained lists are null until assigned, because the auto-properties have no
        /// initialiser, so code that iterates them should check for null first.
        /// </summary>
        [Contained]
        public List<BillOfMaterialRoutingOperationResources> RoutingOperationResources { get; set; }

        [Contained]
        public List<BillOfMaterialRoutingOperationProperties> RoutingOperationProperties { get; set; }

        [Contained]
        public List<BillOfMaterialRoutingOperationInputOutput> RoutingsOperationInputOutput { get; set; }

        [Contained]
        public List<BillOfMaterialRoutingOperationRelations> RoutingsOperationRelation { get; set; }

        #endregion

        #region C.O.R

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Shallow copy: editing RoutingOperationResources on the copy changes the original's list,
        /// unless each list on the copy is first replaced with a new one.
        /// </summary>
        public new BillOfMaterialRoutingOperations Clone()
        {
            return (BillOfMaterialRoutingOperations)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
