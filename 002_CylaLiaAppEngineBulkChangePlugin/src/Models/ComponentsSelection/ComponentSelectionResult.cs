/*
 * Holds the fields of one component selection line. These are the bulk change base line, BOM code,
 * item and revision, a new item code, revision and name, and selected, new and delete flags. They
 * also include the component's own values: sequence, item, factor, quantity, result figures,
 * formula, unit, scrap, issue type, warehouse, price and currency, OcrCode fields, project, yield
 * and remarks.
 */
using System.ComponentModel;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.AppEngine.BulkChangePlugin.Models.ComponentsSelection
{
    public class ComponentSelectionResult
    {
        private ManufacturingComponentType U_BCComponentType { get; set; }
        private int U_BCBaseLineNum { get; set; }
        private string U_BCBOMCode { get; set; }
        private string U_BCBOMItemCode { get; set; }
        private string U_BCBOMRevision { get; set; }
        private string U_BCNewItemCode { get; set; }
        private string U_BCNewRevision { get; set; }
        private string DS_NewItemName { get; set; }
        /// <summary>
        /// As with the two flags below, DefaultValue only records YesNoType.No as metadata and does
        /// not assign it.
        /// </summary>
        [DefaultValue(YesNoType.No)] private YesNoType U_BCSelected { get; set; }
        [DefaultValue(YesNoType.No)] private YesNoType U_BCIsNew { get; set; }
        [DefaultValue(YesNoType.No)] private YesNoType U_BCToDelete { get; set; }
        private int U_Sequence { get; set; }
        private string U_ItemCode { get; set; }
        private string U_Description { get; set; }
        private string U_Revision { get; set; }
        private double U_Factor { get; set; }
        private string U_FactorDescription { get; set; }
        private double U_Quantity { get; set; }
        private double U_Result { get; }
        private double U_BatchResult { get; }
        private string U_Formula { get; set; }
        private string U_InventoryUoM { get; set; }
        private double U_ScrapPercentage { get; set; }
        private string U_IssueType { get; set; }
        private string U_Remarks { get; set; }
        private string U_WhsCode { get; set; }
        private double U_Price { get; set; }
        private int U_PriceList { get; set; }
        private string U_Currency { get; set; }
        private string U_OccrCode { get; set; }
        private string U_OcrCode { get; set; }
        private string U_OcrCode2 { get; set; }
        private string U_OcrCode3 { get; set; }
        private string U_OcrCode4 { get; set; }
        private string U_OcrCode5 { get; set; }
        private string U_Project { get; set; }

        private YesNoType U_SubRecepitItem { get; set; }

        private string DS_ItemName { get; }
        private double U_Yield { get; set; }
    }
}
