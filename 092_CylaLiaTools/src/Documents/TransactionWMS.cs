using System.ComponentModel;

namespace CylaLia.Tools.Documents
{
    /// <summary>
    /// No explicit numbers, so each member's value is its position; inserting or reordering members
    /// shifts every value after it.
    /// </summary>
    public enum TransactionWMS
    {
        [Description("Goods Receipt PO")]
        GRPO,

        [Description("Stock Transfer")]
        InventoryTransfer,

        [Description("Goods Issue")]
        GoodsIssue,

        [Description("Delivery")]
        Delivery,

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

        [Description("Goods Receipt")]
        GoodsReceipt,

        /// <summary>
        /// Empty sits in the middle, so its value is not zero.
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

        [Description("Serialization Input Document")]
        SerializationInputDoc,

        [Description("Serialization Verification Document")]
        SerializationVerificationDoc,

        [Description("Serialization Receipt Document")]
        SerializationReceiptDoc,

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
        
        [Description("Delivery: SU")]
        DeliverySU,
        
        [Description("Goods Receipt PO: SU")]
        GRPOSU,

        [Description("Serialization Info")]
        SerializationInfo,

        /// <summary>
        /// New transactions belong after this member so earlier values stay the same.
        /// </summary>
        [Description("Packaging")]
        Packaging,

        InventoryCounting,

        StorageUnitRootCWValidation,

        StorageUnitCreateRootCWValidation,

        StorageUnitValidateRootCW,

        StorageUnitRootCreateCWValidation,

        StorageUnitPutawayRootCWValidation,

        StorageUnitPickRootCreateCWValidation,

        StorageUnitHuToHuMoveCW

    }
}
