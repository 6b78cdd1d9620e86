/*
 * Enumerates the transaction kinds the tools work with, from receipts, issues and transfers to SU
 * operations, serialization and A/P and A/R documents. Values are implicit and follow member order
 * (GRPO 0, Packaging 35, PickList 36, through wStock 192), so a member's position is its stored
 * number. Description attributes carry display text, but many members lack one and several share
 * the same text, so text cannot stand in for a member in either direction.
 */
using System.ComponentModel;

namespace CylaLia.Tools.Documents
{
    public enum TransactionWMS
    {
        /// <summary>
        /// Value 0, so default(TransactionWMS), and therefore an unassigned
        /// BatchManagerTransactionModel.TransactionType, reads as GRPO rather than None or
        /// Undefined.
        /// </summary>
        [Description("Goods Receipt PO")]
        GRPO,

        /// <summary>
        /// Value 1. BatchManagerSupported lists it as Inventory Transfer, while this text, Stock
        /// Transfer, is shared with StockTransfer (55) and IMDocument (76).
        /// </summary>
        [Description("Stock Transfer")]
        InventoryTransfer,

        /// <summary>
        /// Value 2; the Goods Issue text also appears on InventoryExit (119).
        /// </summary>
        [Description("Goods Issue")]
        GoodsIssue,

        [Description("Delivery")]
        Delivery,

        /// <summary>
        /// Value 4. The text here is Pick and Pack, whereas BatchManagerSupported shows Pick And
        /// Pack, and shows SAP Issue For Production for SAPIssueForProduction (8).
        /// </summary>
        [Description("Pick and Pack")]
        PickAndPack,

        [Description("PF Pick Order")]
        PFPickOrder,

        [Description("PF Pick Receipt")]
        PFPickReceipt,

        [Description("SAP Receipt from Production")]
        SAPReceiptFromProduction,

        [Description("SAP Issue for Production")]
        SAPIssueForProduction,

        [Description("Stock Counting")]
        StockCounting,

        [Description("Dispatch Control")]
        DispatchControl,

        [Description("Inventory Transfer Request")]
        InventoryTransferRequest,

        /// <summary>
        /// Value 12. InventoryTransferRequestFromMOR (65) differs only in letter case, so ToString
        /// and case-sensitive Enum.Parse keep the two apart, but a case-insensitive parse resolves
        /// both spellings to a single member.
        /// </summary>
        [Description("Inventory Transfer Request From Mor")]
        InventoryTransferRequestFromMor,

        [Description("Batch Or Serial Info Details")]
        BatchOrSerialInfoDetails,

        [Description("Return")]
        Return,

        [Description("Return PO")]
        ReturnPO,

        [Description("Draft")]
        Draft,

        /// <summary>
        /// Value 17; the Goods Receipt text also appears on InventoryEntry (118).
        /// </summary>
        [Description("Goods Receipt")]
        GoodsReceipt,

        /// <summary>
        /// Value 18. Empty, TW_None (42), None (57) and Undefined (124) are four separate values,
        /// and none of them is zero, the default.
        /// </summary>
        [Description("Empty")]
        Empty,

        [Description("SUInfo")]
        SUInfo,

        [Description("Warehouse Info")]
        WarehouseInfo,

        [Description("Batch Serial Info")]
        BatchSerialInfo,

        [Description("Item Info")]
        ItemInfo,

        /// <summary>
        /// Values 23 to 25. Each text recurs on a later member: GetSerializationInputDoc (74),
        /// SerializationVeryfication (94) and SerializationReceipt (45).
        /// </summary>
        [Description("Serialization Input Document")]
        SerializationInputDoc,

        [Description("Serialization Verification Document")]
        SerializationVerificationDoc,

        [Description("Serialization Receipt Document")]
        SerializationReceiptDoc,

        /// <summary>
        /// Values 26 to 31. The New SU, SU wizard and SU Close texts recur on SUNew (89),
        /// SUWizardSU (91) and SUCloseSU (85), while the Master members carry SU Master Data text.
        /// </summary>
        [Description("SU Operations: New SU")]
        SUNewSU,

        [Description("SU Operations: SU disassembly")]
        SUDisassembly,

        [Description("SU Operations: SU wizard")]
        SUWizard,

        [Description("SU Operations: SU Close")]
        SUClose,

        [Description("SU Operations: SU Creation")]
        SUCreator,

        [Description("SU Operations: SU Pick and Pack")]
        SUPickAndPack,
        
        /// <summary>
        /// Value 32; same text as Delivery_SU (68).
        /// </summary>
        [Description("Delivery: SU")]
        DeliverySU,
        
        /// <summary>
        /// Value 33; same text as GRPODocument_SU (72) and GoodsReceiptPOSU (75).
        /// </summary>
        [Description("Goods Receipt PO: SU")]
        GRPOSU,

        [Description("Serialization Info")]
        SerializationInfo,

        [Description("Packaging")]
        Packaging,

        // Members named by the server code (custom queries, check-point validation, dimensions,
        // signatures, SU and serialization tools), after the existing ones so that no value above
        // changes. Each keeps its own name: the custom-query configuration keys are built from the
        // member name (CustomQueryConfigReader), so two spellings of one transaction are two keys.
        PickList,

        /// <summary>
        /// Value 37. Together with GRPO (0) and GRPODocument (71), three members show Goods Receipt
        /// PO, so a lookup by that text must pick one of them.
        /// </summary>
        [Description("Goods Receipt PO")]
        GoodsReceiptPO,

        /// <summary>
        /// Value 38; NewSU, SUNewSU (26), SUNew (89) and SUNewSUMaster (90) are four distinct
        /// values.
        /// </summary>
        NewSU,

        PF_PickOrderCompletion,

        PickAndPack_Pick,

        GoodsReturnPO,

        TW_None,

        wmsGoodsReceipt,

        InventoryTransferPickingInput,

        [Description("Serialization Receipt Document")]
        SerializationReceipt,

        Common,

        SelectSUInDocument,

        GoodsReceiptStorageUnit,

        StockCount,

        /// <summary>
        /// Value 50; StockCounting (9), StockCount (49) and StockTaking (95) are separate members.
        /// </summary>
        [Description("Inventory Counting")]
        InventoryCounting,

        WMSDOCK_TAKEOVER,

        PurchavingDocument,

        ProductionReceipt,

        PickAndPack_Issue,

        [Description("Stock Transfer")]
        StockTransfer,

        tWMSWarehouseInfo,

        None,

        Serialization,

        GRPOWithInspection,

        GRSO,

        ItemInfoList,

        SAP_IssueForProductionPicking,

        SpecificUnitCreate,

        tWMSSAPReceiptFromProduction,

        /// <summary>
        /// Value 65; see InventoryTransferRequestFromMor (12) for the case-only difference.
        /// </summary>
        InventoryTransferRequestFromMOR,

        [Description("A/R Return")]
        ARReturn,

        [Description("Batch and Serial Info")]
        BatchAndSerialInfo,

        [Description("Delivery: SU")]
        Delivery_SU,

        /// <summary>
        /// Value 69, separate from DispatchControl (10); unlike that member, this one has no
        /// Description.
        /// </summary>
        DispachControl,

        [Description("Dispatch Control: Freight")]
        DispatchControlFT,

        [Description("Goods Receipt PO")]
        GRPODocument,

        [Description("Goods Receipt PO: SU")]
        GRPODocument_SU,

        [Description("Goods Receipt PO: SU wizard")]
        GRPODocument_SU_WIZARD,

        [Description("Serialization Input Document")]
        GetSerializationInputDoc,

        [Description("Goods Receipt PO: SU")]
        GoodsReceiptPOSU,

        [Description("Stock Transfer")]
        IMDocument,

        [Description("Stock Transfer: SU")]
        IMDocument_SU,

        [Description("Inventory Transfer Request: Manufacturing Order")]
        InventoryTransferRequestManufacturingDocument,

        [Description("Inventory Transfer Request: PF")]
        InventoryTransferRequestPF,

        [Description("Inventory Transfer Request: SAP Issue for Production")]
        InventoryTransferRequestSAPIssueFromProduction,

        [Description("Inventory Transfer Request: SAP Receipt from Production")]
        InventoryTransferSAPReceiptFromProductionRequest,

        PickReceipt,

        [Description("Receipt from Production")]
        ReceiptFromProduction,

        SAP_IssueForProduction,

        [Description("SU Operations: SU Close")]
        SUCloseSU,

        [Description("SU Master Data: SU Close")]
        SUCloseSUMaster,

        [Description("SU Operations: SU Delivery")]
        SUDelivery,

        [Description("SU Master Data: SU Info")]
        SUInfoMaster,

        [Description("SU Operations: New SU")]
        SUNew,

        [Description("SU Master Data: New SU")]
        SUNewSUMaster,

        [Description("SU Operations: SU wizard")]
        SUWizardSU,

        [Description("SU Master Data: SU wizard")]
        SUWizardSUMaster,

        [Description("Serialization Issue Document")]
        SerializationIssue,

        [Description("Serialization Verification Document")]
        SerializationVeryfication,

        [Description("Stock Taking")]
        StockTaking,

        [Description("Warehouse Info: Batch and Serial Details")]
        WarehouseInfoWithBatchAndSerialDetails,

        Issue,

        PF_PickOrder,

        PF_PickReceipt,

        RemovingSUFrom,

        SAP_ReceiptForProduction,

        /// <summary>
        /// Value 102; SALES_ORDER (172) is a separate member.
        /// </summary>
        [Description("Sales Order")]
        SalesOrder,

        SuInPackageManagment,

        [Description("A/P Correction Invoice")]
        APCorrectionInvoice,

        [Description("A/P Correction Invoice Reversal")]
        APCorrectionInvoiceReversal,

        [Description("A/P Credit Memo")]
        APCreditNote,

        [Description("A/P Invoice")]
        APInvoice,

        [Description("A/R Correction Invoice")]
        ARCorrectionInvoice,

        [Description("A/R Correction Invoice Reversal")]
        ARCorrectionInvoiceReversal,

        [Description("A/R Credit Memo")]
        ARCreditmemo,

        [Description("A/R Down Payment")]
        ARDownpayment,

        /// <summary>
        /// Value 112; ARInvoices (113) is a separate member and has no Description.
        /// </summary>
        [Description("A/R Invoice")]
        ARInvoice,

        ARInvoices,

        [Description("A/R Reserve Invoice")]
        ARReserveInvoice,

        [Description("Deliveries")]
        Deliveries,

        [Description("Goods Return")]
        GoodsReturn,

        IncomingTransfer,

        /// <summary>
        /// Values 118 and 119 share their text with GoodsReceipt (17) and GoodsIssue (2).
        /// </summary>
        [Description("Goods Receipt")]
        InventoryEntry,

        [Description("Goods Issue")]
        InventoryExit,

        /// <summary>
        /// Value 120. This member and every one after it, through wStock (192), has no Description
        /// attribute, so code that reads that attribute finds none for these 73 members.
        /// </summary>
        IssueForProduction,

        PickExecution,

        ReturnDeliveryDocuments,

        Transfer,

        Undefined,

        WarehouseTransfer,

        BatchProcessing,

        DocumentInventoryCount,

        GoodsIssueForAssemblyOrder,

        GoodsIssueForBatch,

        GoodsIssueForBatch_PickAndPack,

        GoodsIssueForConsumption,

        GoodsIssueForDelivery,

        GoodsIssueForDocumentProduction,

        GoodsIssueForReceipt,

        GoodsIssueForSaleOrder,

        GoodsIssueForSales,

        GoodsIssueForScrap,

        GoodsIssueForTransferOrder,

        GoodsIssueFromBatch,

        GoodsIssueFromSerial,

        GoodsIssueReturn,

        GoodsReceiptForBatch,

        GoodsReceiptForBatchAndPick,

        GoodsReceiptForDelivery,

        GoodsReceiptForOrder,

        GoodsReceiptForProduction,

        GoodsReceiptFromProductionOrder,

        GoodsReceiptFromPurchaseOrder,

        InventoryTransferRequestFromSO,

        IssueNegativeProductionRecivcing,

        IssueWMSTransaction,

        LaborTransaction,

        OutgoingDelivery,

        Pack,

        PickForOtherDocumentType,

        PickForProduction,

        PickForSaleOrder,

        PickForTransferOrder,

        Precount,

        Production,

        ProductionIssue,

        ProductionReceiptWMSTransaction,

        ProductivePicking,

        PurchaseDelivery,

        PurchaseRetuns,

        PurchaseReturnsRequest,

        PutAway,

        Receipt,

        ReceiptWMSTransaction,

        RelocationAndConsolidation,

        /// <summary>
        /// Values 171, 172 and 174 are separate from SalesDelivery (176), SalesOrder (102) and
        /// StockTransfer (55); the underscores keep them apart even under case-insensitive name
        /// matching.
        /// </summary>
        SALES_DELIVERY,

        SALES_ORDER,

        SAP_RetailDelivery,

        STOCK_TRANSFER,

        Sales,

        SalesDelivery,

        StockCountingAndReconciliation,

        StockReturn,

        StockUnits,

        StorageUnitCreateRootCWValidation,

        StorageUnitCreation,

        StorageUnitHuToHuMoveCW,

        StorageUnitPickRootCreateCWValidation,

        StorageUnitPutawayRootCWValidation,

        StorageUnitRootCWValidation,

        StorageUnitRootCreateCWValidation,

        StorageUnitValidateRootCW,

        SystemStockTransfer,

        TransferRequest,

        TransferringSU,

        Transfers,

        /// <summary>
        /// Value 192, the last of 193 members. Casting a larger number to this type still succeeds
        /// but gives an unnamed value for which Enum.IsDefined returns false.
        /// </summary>
        wStock

    }
}
