using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Line kind for production and BOM lines; values 0 to 2 in declaration order.
    /// </summary>
    public enum ProductionItemType
    {
        pit_Item,
        pit_Resource,
        pit_Text
    }

    /// <summary>
    /// Component line cursor of a production order. IssuedQuantity and RequiredDays are get-only.
    /// StageID links the line to ProductionOrders_Stages. Delete acts on the line chosen by
    /// SetCurrentLine.
    /// </summary>
    [SAP]
    public interface ProductionOrders_Lines : IBaseSap, IDisposable
    {
        #region Properties
        /// <summary>
        /// Count
        /// </summary>
        int Count { get; }

        /// <summary>
        /// UserFields
        /// </summary>
        UserFields UserFields { get; }

        /// <summary>
        /// DocumentAbsoluteEntry
        /// </summary>
        int DocumentAbsoluteEntry { get; }

        /// <summary>
        /// LineNumber
        /// </summary>
        int LineNumber { get; }

        /// <summary>
        /// ItemNo
        /// </summary>
        string ItemNo { get; set; }

        /// <summary>
        /// BaseQuantity
        /// </summary>
        double BaseQuantity { get; set; }

        /// <summary>
        /// PlannedQuantity
        /// </summary>
        double PlannedQuantity { get; set; }

        /// <summary>
        /// IssuedQuantity
        /// </summary>
        double IssuedQuantity { get; }

        /// <summary>
        /// ProductionOrderIssueType
        /// </summary>
        BoIssueMethod ProductionOrderIssueType { get; set; }

        /// <summary>
        /// Warehouse
        /// </summary>
        string Warehouse { get; set; }

        /// <summary>
        /// VisualOrder
        /// </summary>
        int VisualOrder { get; }

        /// <summary>
        /// DistributionRule
        /// </summary>
        string DistributionRule { get; set; }

        /// <summary>
        /// LocationCode
        /// </summary>
        int LocationCode { get; set; }

        /// <summary>
        /// Project
        /// </summary>
        string Project { get; set; }

        /// <summary>
        /// DistributionRule2
        /// </summary>
        string DistributionRule2 { get; set; }

        /// <summary>
        /// DistributionRule3
        /// </summary>
        string DistributionRule3 { get; set; }

        /// <summary>
        /// DistributionRule4
        /// </summary>
        string DistributionRule4 { get; set; }

        /// <summary>
        /// DistributionRule5
        /// </summary>
        string DistributionRule5 { get; set; }

        /// <summary>
        /// UoMEntry
        /// </summary>
        int UoMEntry { get; }

        /// <summary>
        /// UoMCode
        /// </summary>
        string UoMCode { get; }

        /// <summary>
        /// WipAccount
        /// </summary>
        string WipAccount { get; set; }

        /// <summary>
        /// ItemType
        /// </summary>
        ProductionItemType ItemType { get; set; }

        /// <summary>
        /// LineText
        /// </summary>
        string LineText { get; set; }

        /// <summary>
        /// AdditionalQuantity
        /// </summary>
        double AdditionalQuantity { get; set; }

        /// <summary>
        /// SerialNumbers
        /// </summary>
        SerialNumbers SerialNumbers { get; }

        /// <summary>
        /// BatchNumbers
        /// </summary>
        BatchNumbers BatchNumbers { get; }

        /// <summary>
        /// StartDate
        /// </summary>
        System.DateTime StartDate { get; set; }

        /// <summary>
        /// EndDate
        /// </summary>
        System.DateTime EndDate { get; set; }

        /// <summary>
        /// ResourceAllocation
        /// </summary>
        ResourceAllocationEnum ResourceAllocation { get; set; }

        /// <summary>
        /// StageID
        /// </summary>
        int StageID { get; set; }

        /// <summary>
        /// RequiredDays
        /// </summary>
        double RequiredDays { get; }
        #endregion
        #region Methods
        /// <summary>
        /// Method Add
        /// </summary>
        void Add();

        /// <summary>
        /// Method SetCurrentLine
        /// </summary>
        void SetCurrentLine(int LineNum);

        /// <summary>
        /// Method Delete
        /// </summary>
        void Delete();
        #endregion
    }
}
