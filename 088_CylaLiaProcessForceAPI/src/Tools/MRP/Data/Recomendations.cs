/*
 * Holds a single planning recommendation as plain settable properties. It covers the business
 * partner, document type and series, release and due dates, item, revision and warehouses, units
 * of measure, inventory and purchase quantities, and price and currency. It also holds planning
 * flags and the classification, project and OcrCode fields.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    public class Recomendations: IRecomendations
    {
        public string Key { get; set; }

       
        public string CardCode { get; set; }

        public string CardName { get; set; }

        public string DocType { get; set; }

        public int U_DocSeries { get; set; }

        /// <summary>
        /// Dates left unset stay at DateTime.MinValue, because nothing here assigns a default.
        /// </summary>
        public DateTime ReleaseDate { get; set; }

        public DateTime DueDate { get; set; }

        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public string Revision { get; set; }

        public string RevisionName { get; set; }

        public string WhsCode { get; set; }

        public string InvUOM { get; set; }

        public string InvntUoMCode { get; set; }

        public string InvntUoMGroupName { get; set; }

        public string PurchaseOUM { get; set; }

        /// <summary>
        /// InventoryQty and PurchaseQty are stored independently; nothing here converts one into
        /// the other, so the caller must fill both.
        /// </summary>
        public decimal InventoryQty { get; set; }

        public decimal PurchaseQty { get; set; }

        public decimal Price { get; set; }

        public string Currency { get; set; }

        public string ToWhsCode { get; set; }

        public System.DateTime InternalLeadDate { get; set; }

        /// <summary>
        /// Not initialized, so Links is null until a caller assigns a list, and adding to it before
        /// then throws.
        /// </summary>
        public List<RecomendationsLink> Links { get; set; }

        public string Remarks { get; set; }

        public bool IsExtraRecommendation { get; set; }

        public bool IsExtraRecommendationBOM { get; set; }

        public bool IsFromPlannedStock { get; set; }

        public bool IsDelayedSupply { get; set; }

        public string Classification { get; set; }

        public string Project { get; set; }

        public string OcrCode { get; set; }

        public string OcrCode2 { get; set; }

        public string OcrCode3 { get; set; }

        public string OcrCode4 { get; set; }

        public string OcrCode5 { get; set; }

    }
}
