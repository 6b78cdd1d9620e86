using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Production order header. AbsoluteEntry, DocumentNumber, the completed and rejected
    /// quantities, ReleaseDate and TransactionNumber are get-only, so they are set by the ERP and
    /// not by the caller. GetByKey takes the int absolute entry, not the document number. Add,
    /// Update and Cancel return an int result code.
    /// </summary>
    [SAP]
    public interface ProductionOrders : System.IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// Browser
        /// </summary>
        DataBrowser Browser { get; }

        /// <summary>
        /// UserFields
        /// </summary>
        UserFields UserFields { get; }

        /// <summary>
        /// AbsoluteEntry
        /// </summary>
        int AbsoluteEntry { get; }

        /// <summary>
        /// DocumentNumber
        /// </summary>
        int DocumentNumber { get; }

        /// <summary>
        /// Series
        /// </summary>
        int Series { get; set; }

        /// <summary>
        /// ItemNo
        /// </summary>
        string ItemNo { get; set; }

        /// <summary>
        /// ProductionOrderStatus
        /// </summary>
        BoProductionOrderStatusEnum ProductionOrderStatus { get; set; }

        /// <summary>
        /// ProductionOrderType
        /// </summary>
        BoProductionOrderTypeEnum ProductionOrderType { get; set; }

        /// <summary>
        /// PlannedQuantity
        /// </summary>
        double PlannedQuantity { get; set; }

        /// <summary>
        /// CompletedQuantity
        /// </summary>
        double CompletedQuantity { get; }

        /// <summary>
        /// RejectedQuantity
        /// </summary>
        double RejectedQuantity { get; }

        /// <summary>
        /// PostingDate
        /// </summary>
        System.DateTime PostingDate { get; set; }

        /// <summary>
        /// DueDate
        /// </summary>
        System.DateTime DueDate { get; set; }

        /// <summary>
        /// ProductionOrderOriginEntry
        /// </summary>
        int ProductionOrderOriginEntry { get; set; }

        /// <summary>
        /// ProductionOrderOriginNumber
        /// </summary>
        int ProductionOrderOriginNumber { get; }

        /// <summary>
        /// ProductionOrderOrigin
        /// </summary>
        BoProductionOrderOriginEnum ProductionOrderOrigin { get; set; }

        /// <summary>
        /// UserSignature
        /// </summary>
        int UserSignature { get; }

        /// <summary>
        /// Remarks
        /// </summary>
        string Remarks { get; set; }

        /// <summary>
        /// ClosingDate
        /// </summary>
        System.DateTime ClosingDate { get; set; }

        /// <summary>
        /// ReleaseDate
        /// </summary>
        System.DateTime ReleaseDate { get; }

        /// <summary>
        /// CustomerCode
        /// </summary>
        string CustomerCode { get; set; }

        /// <summary>
        /// Warehouse
        /// </summary>
        string Warehouse { get; set; }

        /// <summary>
        /// InventoryUOM
        /// </summary>
        string InventoryUOM { get; }

        /// <summary>
        /// JournalRemarks
        /// </summary>
        string JournalRemarks { get; set; }

        /// <summary>
        /// TransactionNumber
        /// </summary>
        int TransactionNumber { get; }

        /// <summary>
        /// CreationDate
        /// </summary>
        System.DateTime CreationDate { get; }

        /// <summary>
        /// Lines
        /// </summary>
        ProductionOrders_Lines Lines { get; }

        /// <summary>
        /// Printed
        /// </summary>
        BoYesNoEnum Printed { get; }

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
        /// SalesOrderLines
        /// </summary>
        ProductionOrders_SalesOrderLines SalesOrderLines { get; }

        /// <summary>
        /// UoMEntry
        /// </summary>
        int UoMEntry { get; }

        /// <summary>
        /// StartDate
        /// </summary>
        System.DateTime StartDate { get; set; }

        /// <summary>
        /// ProductDescription
        /// </summary>
        string ProductDescription { get; set; }

        /// <summary>
        /// Stages
        /// </summary>
        ProductionOrders_Stages Stages { get; }

        /// <summary>
        /// Priority
        /// </summary>
        int Priority { get; set; }

        /// <summary>
        /// RoutingDateCalculation
        /// </summary>
        ResourceAllocationEnum RoutingDateCalculation { get; set; }

        /// <summary>
        /// UpdateAllocation
        /// </summary>
        BoUpdateAllocationEnum UpdateAllocation { get; set; }

        /// <summary>
        /// SAPPassport
        /// </summary>
        string SAPPassport { get; }

        /// <summary>
        /// Attachment entry of the production order
        /// </summary>
        int AttachmentEntry { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Method SaveToFile
        /// </summary>
        void SaveToFile(string bstrFileName);

        /// <summary>
        /// Method SaveXML
        /// </summary>
        void SaveXML(ref string pbstrFileName);

        /// <summary>
        /// Method GetAsXML
        /// </summary>
        string GetAsXML();

        /// <summary>
        /// Method GetByKey
        /// </summary>
        bool GetByKey(int lAbsEntry);

        /// <summary>
        /// Method Add
        /// </summary>
        int Add();

        /// <summary>
        /// Method Update
        /// </summary>
        int Update();

        /// <summary>
        /// Method Cancel
        /// </summary>
        int Cancel();

        #endregion
    }
}
