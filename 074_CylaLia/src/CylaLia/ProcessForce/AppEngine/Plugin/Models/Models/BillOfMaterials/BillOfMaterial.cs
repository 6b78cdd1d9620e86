/*
 * Represents a bill of materials header keyed by Code, with six child collections exposed as OData
 * containment navigation properties under the header. U_ItemCode is required and the system fields
 * are ReadOnly. Nullable numeric and enum fields keep null when a value was not supplied. Clone
 * returns a shallow copy, so the copy and the original point at the same child lists.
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
    ///  Bill Of Materials
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class BillOfMaterial : AppEngineUdo, ICloneable
    {
        #region []

        /// <summary>
        /// Code is both the key and ReadOnly, so clients see it as not editable while it still
        /// identifies the header when it is addressed.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Name { get; set; }

        [ReadOnly(true)]
        public int DocEntry { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        [ReadOnly(true)]
        public int UserSign { get; set; }

        [Required]
        public string U_ItemCode { get; set; }

        public string U_Description { get; set; }

        public string U_InventoryUoM { get; set; }

        public string U_Revision { get; set; }

        /// <summary>
        /// Nullable doubles such as U_Quantity, U_Factor and U_Yield keep null apart from 0.
        /// Reading .Value while HasValue is false throws InvalidOperationException.
        /// </summary>
        public double? U_Quantity { get; set; }

        public double? U_Factor { get; set; }

        public string U_WhsCode { get; set; }

        public string U_OccrCode { get; set; }

        public string U_OcrCode { get; set; }

        public string U_OcrCode2 { get; set; }

        public string U_OcrCode3 { get; set; }

        public string U_OcrCode4 { get; set; }

        public string U_OcrCode5 { get; set; }

        public string U_Project { get; set; }

        public string U_BpCode { get; set; }

        public double? U_Price { get; set; }

        public int? U_PriceList { get; set; }

        public string U_Currency { get; set; }

        public double? U_Yield { get; set; }

        public ProductionType? U_ProdType { get; set; }

        public double? U_BatchSize { get; set; }

        public string U_Remarks { get; set; }

        public string U_YieldFormula { get; set; }

        public string U_ItemFormula { get; set; }

        public string U_ScrapFormula { get; set; }

        public string U_CoproductFormula { get; set; }

        public string U_Instructions { get; set; }

        /// <summary>
        /// [Contained] makes each item reachable only through its parent header, so an item line is
        /// addressed under the header's key rather than as a top-level entity set.
        /// </summary>
        [Contained]
        public List<BillOfMaterialItems> Items { get; set; }

        [Contained]
        public List<BillOfMaterialCoProducts> CoProducts { get; set; }

        [Contained]
        public List<BillOfMaterialScraps> Scraps { get; set; }

        [Contained]
        public List<BillOfMaterialPhantoms> Phantoms { get; set; }

        [Contained]
        public List<BillOfMaterialAttachments> Attachments { get; set; }

        [Contained]
        public List<BillOfMaterialRouting> Routings { get; set; }

        #endregion

        #region C.O.R

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Shallow copy: the six child lists are shared, so adding a line to the clone's Items also
        /// adds it to the original's Items unless each list on the copy is replaced with a new one.
        /// </summary>
        public new BillOfMaterial Clone()
        {
            return (BillOfMaterial)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
