/*
 * Holds one attachment line of a bill of materials, keyed by the ReadOnly U_LineNum under its
 * parent header. Clone gives a shallow copy.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    /// <summary>
    ///  Represents a child of the BillOfMaterial. Bill Of Materials' Attachments
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class BillOfMaterialAttachments : AppEngineUdo, ICloneable
    {
        #region []

        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_FullPath { get; set; }

        public string U_AttPath { get; set; }

        public string U_AttFileName { get; set; }

        /// <summary>
        /// Nullable DateTime, so an attachment may carry no date; null is not the same as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? U_AttDate { get; set; }

        /// <summary>
        /// The key is a non-nullable int, so a line that has not been assigned a number keeps 0.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        #endregion

        #region C.O.R

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public new BillOfMaterialAttachments Clone()
        {
            return (BillOfMaterialAttachments)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
