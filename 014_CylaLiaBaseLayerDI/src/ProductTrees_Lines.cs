using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Line cursor of a bill of materials: the fields act on the line chosen by SetCurrentLine. Add
    /// appends a line and Delete removes the current one, so indexes after the deleted line may
    /// shift. ChildNum, VisualOrder and InventoryUOM are get-only. StageID ties the line to an
    /// entry in ProductTrees_Stages.
    /// </summary>
    [SAP]
    public interface ProductTrees_Lines : System.IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// ItemCode
        /// </summary>
        string ItemCode { get; set; }

        /// <summary>
        /// Quantity
        /// </summary>
        double Quantity { get; set; }

        /// <summary>
        /// Warehouse
        /// </summary>
        string Warehouse { get; set; }

        /// <summary>
        /// Price
        /// </summary>
        double Price { get; set; }

        /// <summary>
        /// Currency
        /// </summary>
        string Currency { get; set; }

        /// <summary>
        /// Count
        /// </summary>
        int Count { get; }

        /// <summary>
        /// UserFields
        /// </summary>
        UserFields UserFields { get; }

        /// <summary>
        /// IssueMethod
        /// </summary>
        BoIssueMethod IssueMethod { get; set; }

        /// <summary>
        /// InventoryUOM
        /// </summary>
        string InventoryUOM { get; }

        /// <summary>
        /// Comment
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// ParentItem
        /// </summary>
        string ParentItem { get; set; }

        /// <summary>
        /// PriceList
        /// </summary>
        int PriceList { get; set; }

        /// <summary>
        /// DistributionRule
        /// </summary>
        string DistributionRule { get; set; }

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
        /// StageID
        /// </summary>
        int StageID { get; set; }

        /// <summary>
        /// ChildNum
        /// </summary>
        int ChildNum { get; }

        /// <summary>
        /// VisualOrder
        /// </summary>
        int VisualOrder { get; }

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
