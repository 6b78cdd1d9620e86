namespace CylaLia.Tools.CustomQuery.Configuration
{
    /// <summary>
    /// Values are stored by number, so existing numbers must not change; new entries take an unused
    /// number, which is why the numbers are not in order.
    /// </summary>
    public enum QueryTypeEnum
    {
        /// <summary>
        /// Zero is the default for an unset field.
        /// </summary>
        Empty = 0,
        WarehouseList = 1,
        
        BinLocationListForWarehouse = 2,
        BinLocationListForToWarehouse = 3,
        /// <summary>
        /// PF and SAP variants of the same list carry separate numbers, here 83 and 4.
        /// </summary>
        BinLocationListForWarehouseAndItemBatchPF = 83,
        BinLocationListForWarehouseAndItemBatchSAP = 4,
        BinLocationListForWarehouseAndItemSerialPF = 84,
        BinLocationListForWarehouseAndItemSerialSAP = 5,
        BinLocationListForWarehouseAndItemNone = 6,
        InventoryTransferRequestList = 7,
        
        AddNewInventoryItemListPF = 8,
        AddNewInventoryItemListSAP = 86,

        SerialListForWhsAndItemSAP = 9,
        SerialListForWhsAndItemPF = 82,

        BatchListForWhsAndItemPF = 10,
        BatchListForWhsAndItemSAP = 11,
        
        BatchNextBinListForWhsAndItemPF = 12,
        BatchNextBinListForWhsAndItemSAP = 13,
        
        BatchWithBinListForWhsAndItemPF = 14,
        BatchWithBinListForWhsAndItemSAP = 15,
        
        SupplierList = 16,
        PurchaseOrderList = 17,
        APReserveInvoiceList = 18,
        AddNewPurchaseItemList = 19,
        DraftList = 20,
        DeliveryList = 21,
        CustomerList = 22,
        AddNewSalesItemListSAP = 23,
        AddNewSalesItemListPF = 85,

        ReturnBatchListForWhsAndItem = 24,
        ReturnSerialListForWhsAndItem = 25,
        GRPOList = 26,

        ReturnBinLocationListForWarehouseAndItemBatch = 27,
        ReturnBinLocationListForWarehouseAndItemSerial = 28,

        // List orders for RP Orders
        ReturnPOSerialListForWhsAndItem = 29,
        ReturnPOBatchListForWhsAndItemPF = 30,
        ReturnPOBatchListForWhsAndItemSAP = 31,
        SalesOrderList = 32,
        ARReserveInvoiceList = 33,

        /// <summary>
        /// 34 and 40 are not used by any entry.
        /// </summary>
        DatesPickList = 35,
        CustomerListForDatePickList = 36,

        PFPickOrderList = 37,
        PFPickReceiptList = 38,
        PFMorList = 39,
        DeliveryListDispachControl = 41,
        SAPProductionOrderReceiptList = 42,
        SAPProductionOrderIssueList = 43,

        // SU
        SUList = 44,
        SUListForBaseDoc = 95,
        ExistingSUList = 93,
        ExistingSUListSingleItem = 94,
        SUListForPickOrder = 68,

        // SU -> wizard
        NewSUWarehouseList = 69,
        SUBinLocationListForWarehouse = 70,
        SUWizardWarehouseList = 71,
        SUWizardBinLocationListForWarehouse = 72,

        /// <summary>
        /// 79 sits between the wizard entries at 72 and the project list at 45.
        /// </summary>
        SULocationsList=79,

        ProjectList = 45,

        // Info->Items with quantities
        ItemsListWithQuantities = 46,

        // Info->Whs with quantities -> Batch
        WhsInfoBatchList = 47,
        BatchInfoDetailsList = 48,
        BatchInfoShortLocationsQuery = 49,
        BatchInfoLocationsQuery = 50,

        // Info->Whs with quantities -> Serial
        WhsInfoSerialList = 51,
        BatchAndSerialInfoList = 52,
        SerialInfoDetailsList = 53,
        SerialInfoShortLocationsQuery = 54,
        SerialInfoLocationsQuery = 55,
        BatchInfoItemList=56,
        ItemInfoLocationsListWithQty =57,

        PFPickOrderMorList=58,
        PFSubstitutesItem = 80,

        PickListPickAndPack = 59,
        PickListDelivery = 60,

        SerializationPurchaseOrderList = 61,
        SerializationDeliveryList = 62,
        SerializationInputDocListOpen = 63,
        SerializationInputDocListVeryfication = 64,
        SerializationInputDocListReceipt = 65,
        AddNewBatchSerializationItemList = 66,
        RevisionList = 67,
        StockCountingList = 73,
        SerializationInfoList = 74,
        SerializationDataForBatch = 75,
        SerializationDataDetails = 76,
        SerialInfoItemList = 77,
        SerializationInternalBatches = 92,

        WarehouseListForItemWithQty = 78,
        WarehouseListForItem = 81,
        BatchInfoCatchWeightBox= 87, 
        ReturnPORequestList = 88,
        ReturnDeliveryRequestList = 89,
        EmployeeList = 90,
        StockCountingWmsList = 91,
        DocumentSeries = 96,

        //Non-Managed Items
        FirstLocationForNonManagedItem = 97,
        FirstLocationForBatchManagedItem = 98,
        FirstLocationForSerialManagedItem = 99
    }
}
