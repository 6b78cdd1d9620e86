/*
 * Holds one relation line of a routing operation, keyed by U_LineNum in the operation's
 * RoutingsOperationRelation list, with a nullable int U_POprLine and two phantom code strings.
 * Clone gives a copy with no shared mutable state.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    /// <summary>
    /// Represents a child of the BillOfMaterialRoutingOperation. Bill Of Materials' Routings Operation Relations
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class BillOfMaterialRoutingOperationRelations : AppEngineUdo, ICloneable
    {
        #region []

        /// <summary>
        /// Nullable int, so a relation row can exist without a value here; null is distinct from 0.
        /// </summary>
        public int? U_POprLine { get; set; }

        public string U_PhantomOprCode { get; set; }

        public string U_PhantomItemCode { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        #endregion

        #region C.O.R

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public new BillOfMaterialRoutingOperationRelations Clone()
        {
            return (BillOfMaterialRoutingOperationRelations)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
