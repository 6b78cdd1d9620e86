/*
 * Data shapes the MRP engine works with: status, source and direction enums, forecast consumption
 * records, demand-to-supply links, result references, recommendations with links back to their
 * sources, and warehouse settings. A link pairs an IDocLine demand with an IDocLine supply, a
 * quantity and the entities on each side. Forecast records nest: a forecast document lists
 * consumed forecast lines, and each of those lists the demand elements that consumed it. Several
 * members are typed to concrete classes such as ConsumedForecastLine and RecomendationsLink rather
 * than to the interfaces declared here.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    /// <summary>
    /// Correct is 0, so an unset status reads as Correct.
    /// </summary>
    public enum LineStatus
    {
        Correct,
        Delayed
    }

    /// <summary>
    /// Document is pinned to 0, so an unset Source reads as Document rather than MRP (1).
    /// </summary>
    public enum Source
    {
        Document = 0,
        MRP
    }

    /// <summary>
    /// In is 0 and Out is 1; IMRPResultReference and IDocLine both expose this value.
    /// </summary>
    public enum Direction
    {
        In = 0,
        Out
    }

    /// <summary>
    /// Consumption of one forecast demand line, with planned and consumed quantities and a percent,
    /// broken down into the demand elements that took part of it.
    /// </summary>
    public interface IConsumedForecastLine
    {
        MRPResultReference ForecastDemandLine { get; set; }
        decimal PlannedQty { get; set; }
        decimal ConsumedQty { get; set; }
        decimal Percent { get; set; }
        string ItemCode { get; set; }
        string ItemName { get; set; }
        string Revision { get; set; }
        DateTime DemandDate { get; set; }
        List<ConsumedForecastLineElem> ConsumedForecastLineElemements { get; set; }
    }

    public interface IConsumedForecastLineElem
    {
        MRPResultReference DemandLine { get; set; }
        decimal ConsumedQty { get; set; }
        decimal Percent { get; set; }
    }

    /// <summary>
    /// Totals for one forecast: SumForecastLinesQty beside ConsumedQty and Percent, with per-line
    /// detail in ConsumedForecastLines.
    /// </summary>
    public interface IForecastDoc
    {
        string Code { get; set; }
        string ForecastCode { get; set; }
        string ForecastName { get; set; }
        decimal Percent { get; set; }
        decimal ConsumedQty { get; set; }
        decimal SumForecastLinesQty { get; set; }
        List<ConsumedForecastLine> ConsumedForecastLines { get; set; }
    }

    public interface IInputRestrictions
    {
        int DocEntry { get; }
        string ObjType { get; set; }
        string Code { get; }
    }

    /// <summary>
    /// One demand-to-supply allocation of Quantity: both document lines, one demand entity, a list
    /// of supply entities, and the path item owning each side.
    /// </summary>
    public interface ILink
    {
        IDocLine Supply { get; set; }
        IDocLine Demand { get; set; }
        decimal Quantity { get; set; }

        IMRPEntity DemandEntity { get; set; }
        List<IMRPEntity> SupplyEntities { get; set; }

        IPathItem DemandOwner { get; set; }
        IPathItem SupplyOwner { get; set; }
        bool IsBroken { get; set; }
        /// <summary>
        /// Set when the link is made, so the demand date kept at link time stays fixed when the demand is moved.
        /// </summary>
        DateTime OriginalDemandDate { get; set; }
        string FromWhs { get; set; }
        bool IsFromPlannedStock { get; set; }
    }

    /// <summary>
    /// Refers from an MRP result to a document by Key; LineNum is nullable, so a reference can
    /// carry no line number.
    /// </summary>
    public interface IMRPResultReference
    {
        string KeyName { get; set; }
        DateTime DueDate { get; set; }
        DateTime RecomendationDate { get; set; }
        string DocType { get; set; }
        Direction Direction { get; set; }
        string Key { get; set; }
        int? LineNum { get; set; }
        string Remarks { get; set; }
        string WhsCode { get; set; }
        string ToWhsCode { get; set; }
        decimal Quantity { get; set; }

        LineStatus Status { get; set; }
        bool IsDelayedSupply { get; set; }
        string ItemCode { get; set; }
        string Revision { get; set; }
    }

    /// <summary>
    /// A recommended document: release and due dates, item and warehouse, quantities in inventory
    /// and purchase units, price and currency, and links to its sources.
    /// </summary>
    public interface IRecomendations
    {
        string Key { get; set; }
        string CardCode { get; set; }
        string CardName { get; set; }
        string DocType { get; set; }
        DateTime ReleaseDate { get; set; }
        DateTime DueDate { get; set; }
        string ItemCode { get; set; }
        string ItemName { get; set; }
        string Revision { get; set; }
        string RevisionName { get; set; }
        string WhsCode { get; set; }
        string InvUOM { get; set; }
        string PurchaseOUM { get; set; }
        /// <summary>
        /// Item Quantity in Inventory UOM (From what entity is going to be converted)
        /// </summary>
        decimal InventoryQty { get; set; }
        /// <summary>
        /// Item Quantity in Purchase UOM (In what entity is going to be converted)
        /// </summary>
        decimal PurchaseQty { get; set; }

        decimal Price { get; set; }
        string Currency { get; set; }
        string ToWhsCode { get; set; }
        DateTime InternalLeadDate { get; set; }
        List<RecomendationsLink> Links { get; set; }
        /// <summary>
        /// Get-only here, unlike IMRPResultReference.Remarks, which can be set.
        /// </summary>
        string Remarks { get; }
        int U_DocSeries { get; set; }
        bool IsExtraRecommendation { get; set; }
        bool IsExtraRecommendationBOM { get; set; }
        string InvntUoMCode { get; set; }
        string InvntUoMGroupName { get; set; }
        bool IsFromPlannedStock { get; set; }
        bool IsDelayedSupply { get; set; }
        /// <summary>
        /// The same seven dimension members appear on IRecomendationsLink and IDocLine.
        /// </summary>
        string Classification { get; set; }
        string Project { get; set; }
        string OcrCode { get; set; }
        string OcrCode2 { get; set; }
        string OcrCode3 { get; set; }
        string OcrCode4 { get; set; }
        string OcrCode5 { get; set; }
    }

    /// <summary>
    /// Ties a recommendation to one source document line by DocEntry and LineNum, with an inventory
    /// quantity.
    /// </summary>
    public interface IRecomendationsLink
    {
        int DocEntry { get; set; }
        string IdentifierName { get; set; }
        string U_SourceRecCode { get; set; }
        decimal InverntoryQty { get; set; }
        int LineNum { get; set; }
        string DocType { get; set; }
        string ItemCode { get; set; }
        string RevisionCode { get; set; }
        string Classification { get; set; }
        string Project { get; set; }
        string OcrCode { get; set; }
        string OcrCode2 { get; set; }
        string OcrCode3 { get; set; }
        string OcrCode4 { get; set; }
        string OcrCode5 { get; set; }
    }

    public interface IWarehousesData
    {
        List<WhsInfo> Warehouses { get; set; }
        List<Branch> Branches { get; set; }
        bool BranchEnabled { get; set; }
        string DfltWhs { get; set; }
    }

    /// <summary>
    /// Per-warehouse switches for including supply and demand and for batch states, with an expiry
    /// window paired with BatchByExpiryDate.
    /// </summary>
    public interface IWhsConfiguration
    {
        string WhsCode { get; set; }
        bool IncludeSupply { get; set; }
        bool IncludeDemand { get; set; }
        bool BatchReleased { get; set; }
        bool BatchNotAccessible { get; set; }
        bool BatchLocked { get; set; }
        bool BatchByExpiryDate { get; set; }
        DateTime BatchExpiryFrom { get; set; }
        DateTime BatchExpiryTo { get; set; }
    }
}
