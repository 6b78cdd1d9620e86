/*
 * Pairs each query kind, a QueryTypeEnum value, with a human-readable label, storing them as
 * public static read-only KeyValuePair fields. The fields are grouped by workflow area:
 * warehouses, bins, batches, serials, purchasing, sales, returns, pick lists, storage units,
 * production, info screens, serialization and stock counting. The class has no methods and no
 * mutable state, so callers read the fields directly in any order. Field names do not always match
 * the enum member they wrap, several labels repeat, and one enum value appears in two fields, so
 * neither a field name nor a label alone identifies a query kind.
 */
using CylaLia.Tools.CustomQuery.Configuration;
using System.Collections.Generic;

namespace CylaLia.Tools.CustomQuery
{
    /// <summary>
    /// Static fields are set once when the type is first used. KeyValuePair is a struct whose Key
    /// and Value cannot be reassigned, and readonly stops the field from being replaced, so each
    /// pair stays fixed for the life of the process.
    /// </summary>
    public class QueryType
    {
        /// <summary>
        /// Three warehouse lookups of widening detail: all warehouses, warehouses holding a given
        /// item, and the same list with quantities.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> WarehouseList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.WarehouseList, "Warehouses");
        public static readonly KeyValuePair<QueryTypeEnum, string> WarehouseListForItem = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.WarehouseListForItem, "Warehouses for Item");
        public static readonly KeyValuePair<QueryTypeEnum, string> WarehouseListForItemWithQty = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.WarehouseListForItemWithQty, "Warehouses for Item with quantity");

        public static readonly KeyValuePair<QueryTypeEnum, string> InventoryTransferRequestList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.InventoryTransferRequestList, "Inventory Transfer Requests");

        /// <summary>
        /// From here on, a PF suffix gets a label with "with PF" and a SAP suffix gets "without
        /// PF". The same pattern runs through the bin, batch, serial, return and sales groups
        /// below.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> AddNewInventoryItemListPF = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.AddNewInventoryItemListPF, "New items with PF");
        public static readonly KeyValuePair<QueryTypeEnum, string> AddNewInventoryItemListSAP = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.AddNewInventoryItemListSAP, "New items without PF");
        

        /// <summary>
        /// Bin-location lookups are split by how the item is tracked: batch or serial, each in a PF
        /// and a SAP form, plus a None entry labelled "none" for items tracked by neither.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> BinLocationListForWarehouseAndItemBatchPF = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BinLocationListForWarehouseAndItemBatchPF, "Bin locations for warehouse and item: batches with PF");
        public static readonly KeyValuePair<QueryTypeEnum, string> BinLocationListForWarehouseAndItemBatchSAP = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP, "Bin locations for warehouse and item: batches without PF");
        public static readonly KeyValuePair<QueryTypeEnum, string> BinLocationListForWarehouseAndItemSerialPF = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPF, "Bin locations for warehouse and item: serials with PF");
        public static readonly KeyValuePair<QueryTypeEnum, string> BinLocationListForWarehouseAndItemSerialSAP = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP, "Bin locations for warehouse and item: serials without PF");
        public static readonly KeyValuePair<QueryTypeEnum, string> BinLocationListForWarehouseAndItemNone = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BinLocationListForWarehouseAndItemNone, "Bin locations for warehouse and item: none");

        /// <summary>
        /// The labels of this pair write ProcessForce in full rather than PF. The enum keys still
        /// follow the same PF/SAP suffix pattern.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> BatchListForWhsAndItemPF = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BatchListForWhsAndItemPF, "Batches for warehouse and item with ProcessForce");
        public static readonly KeyValuePair<QueryTypeEnum, string> BatchListForWhsAndItemSAP = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BatchListForWhsAndItemSAP, "Batches for warehouse and item without ProcessForce");

        /// <summary>
        /// The backslash-escaped quotes make the label itself contain quote marks around Next bin,
        /// so the workflow name shows quoted wherever the label is displayed.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> BatchNextBinListForWhsAndItemPF = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BatchNextBinListForWhsAndItemPF, "Batches for warehouse and item with PF for workflow \"Next bin\"");
        public static readonly KeyValuePair<QueryTypeEnum, string> BatchNextBinListForWhsAndItemSAP = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BatchNextBinListForWhsAndItemSAP, "Batches for warehouse and item without PF for workflow \"Next bin\"");

        /// <summary>
        /// This pair lists SAP before PF, unlike its neighbours. No initializer reads another
        /// field, so the textual order in which static fields are set has no effect.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> BatchWithBinListForWhsAndItemSAP = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BatchWithBinListForWhsAndItemSAP, "Batches with bin locations for warehouse and item without PF");
        public static readonly KeyValuePair<QueryTypeEnum, string> BatchWithBinListForWhsAndItemPF = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BatchWithBinListForWhsAndItemPF, "Batches with bin locations for warehouse and item with PF");

        public static readonly KeyValuePair<QueryTypeEnum, string> SerialListForWhsAndItemSAP = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SerialListForWhsAndItemSAP, "Serials for warehouse and item without PF");
        public static readonly KeyValuePair<QueryTypeEnum, string> SerialListForWhsAndItemPF = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SerialListForWhsAndItemPF, "Serials for warehouse and item with PF");

        /// <summary>
        /// Bins for the destination warehouse of a transfer, as opposed to the source-side lookups
        /// above that also filter by item.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> BinLocationListForToWarehouse = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BinLocationListForToWarehouse, "Bin locations for destination warehouse");

        /// <summary>
        /// Purchasing group. The PurchaseOrderList label "Purchase Orders" is reused by
        /// SerializationPurchaseOrderList further down.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> DraftList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.DraftList, "Drafts");
        public static readonly KeyValuePair<QueryTypeEnum, string> SupplierList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SupplierList, "Suppliers");
        public static readonly KeyValuePair<QueryTypeEnum, string> PurchaseOrderList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.PurchaseOrderList, "Purchase Orders");
        public static readonly KeyValuePair<QueryTypeEnum, string> APReserveInvoiceList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.APReserveInvoiceList, "A/P Reserve Invoices");
        public static readonly KeyValuePair<QueryTypeEnum, string> AddNewPurchaseItemList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.AddNewPurchaseItemList, "New purchase items");

        /// <summary>
        /// Bins for a warehouse with no item filter. SUBinLocationListForWarehouse below is a
        /// separate key for the storage-unit screens.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> BinLocationListForWarehouse = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BinLocationListForWarehouse, "Bin locations for warehouse");

        /// <summary>
        /// The "Deliveries" label is shared with DeliveryListDispachControl and
        /// SerializationDeliveryList, which carry different keys.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> DeliveryList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.DeliveryList, "Deliveries");
        public static readonly KeyValuePair<QueryTypeEnum, string> CustomerList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.CustomerList, "Customers");
        public static readonly KeyValuePair<QueryTypeEnum, string> AddNewSalesItemListPF = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.AddNewSalesItemListPF, "New sales items with PF");
        public static readonly KeyValuePair<QueryTypeEnum, string> AddNewSalesItemListSAP = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.AddNewSalesItemListSAP, "New sales items without PF");

        /// <summary>
        /// Return lookups for batches and serials; unlike the non-return groups, these have no
        /// PF/SAP split.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> ReturnBatchListForWhsAndItem = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ReturnBatchListForWhsAndItem, "Batches for return for warehouse and item");
        public static readonly KeyValuePair<QueryTypeEnum, string> ReturnSerialListForWhsAndItem = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ReturnSerialListForWhsAndItem, "Serials for return for warehouse and item");
        /// <summary>
        /// The field name drops the List suffix of the enum member it wraps. Its label "Requests"
        /// is identical to that of ReturnPORequest, so only the Key tells the two apart.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> ReturnDeliveryRequest = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ReturnDeliveryRequestList, "Requests");

        /// <summary>
        /// Goods-receipt returns group. The serial entry has one form, while the batch entry is
        /// split into PF and SAP variants.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> GRPOList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.GRPOList, "Goods receipts");
        public static readonly KeyValuePair<QueryTypeEnum, string> ReturnBinLocationListForWarehouseAndItemBatch = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ReturnBinLocationListForWarehouseAndItemBatch, "Bin locations for return for warehouse and item managed by batches");
        public static readonly KeyValuePair<QueryTypeEnum, string> ReturnBinLocationListForWarehouseAndItemSerial = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ReturnBinLocationListForWarehouseAndItemSerial, "Bin locations for return for warehouse and item managed by serials");
        public static readonly KeyValuePair<QueryTypeEnum, string> ReturnPOSerialListForWhsAndItem = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ReturnPOSerialListForWhsAndItem, "Serials for return from GRPO");
        public static readonly KeyValuePair<QueryTypeEnum, string> ReturnPOBatchListForWhsAndItemPF = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ReturnPOBatchListForWhsAndItemPF, "Batches for return from GRPO with PF");
        public static readonly KeyValuePair<QueryTypeEnum, string> ReturnPOBatchListForWhsAndItemSAP = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ReturnPOBatchListForWhsAndItemSAP, "Batches for return from GRPO without PF");
        /// <summary>
        /// Like ReturnDeliveryRequest, this wraps the List-suffixed enum member and uses the shared
        /// label "Requests".
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> ReturnPORequest = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ReturnPORequestList, "Requests");

        /// <summary>
        /// Sales-side documents. The AR label has no slash, unlike "A/P Reserve Invoices" in the
        /// purchasing group.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> SalesOrderList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SalesOrderList, "Sales Orders");
        public static readonly KeyValuePair<QueryTypeEnum, string> ARReserveInvoiceList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ARReserveInvoiceList, "AR Reserve Invoices");


        /// <summary>
        /// Both pick-list entries are labelled "Pick lists". The Key is the only difference between
        /// the delivery flow and the pick-and-pack flow.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> PickListDelivery = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.PickListDelivery, "Pick lists");
        public static readonly KeyValuePair<QueryTypeEnum, string> PickListPickAndPack = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.PickListPickAndPack, "Pick lists");
        /// <summary>
        /// The two "Date first" entries embed quoted workflow names the same way as the "Next bin"
        /// labels.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> DatesPickList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.DatesPickList, "Pick lists for \"Date first\" workflow");
        public static readonly KeyValuePair<QueryTypeEnum, string> CustomerListForDatePickList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.CustomerListForDatePickList, "Customers for \"Date first\" workflow");

        /// <summary>
        /// PF-prefixed production and storage-unit group. PFMorList's label "Manufacturing Orders"
        /// is also used by both SAP production order entries.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> PFPickOrderList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.PFPickOrderList, "Pick Orders");
        public static readonly KeyValuePair<QueryTypeEnum, string> PFPickReceiptList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.PFPickReceiptList, "Pick Receipts");
        public static readonly KeyValuePair<QueryTypeEnum, string> PFMorList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.PFMorList, "Manufacturing Orders");
        public static readonly KeyValuePair<QueryTypeEnum, string> PFPickOrderMorList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.PFPickOrderMorList, "Manufacturing Orders for add");
        /// <summary>
        /// The field name says PickOrderSubstitutesList, but the enum member it wraps is
        /// PFSubstitutesItem.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> PFPickOrderSubstitutesList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.PFSubstitutesItem, "Substitutes");
        public static readonly KeyValuePair<QueryTypeEnum, string> SUList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SUList, "Storage Units");
        public static readonly KeyValuePair<QueryTypeEnum, string> SUListForBaseDoc = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SUListForBaseDoc, "Storage Units from Base Document ");
        /// <summary>
        /// These two fields carry a PF prefix, but they wrap ExistingSUList and
        /// ExistingSUListSingleItem, which have none.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> PFExistingSUList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ExistingSUList, "Existing Storage Units");
        public static readonly KeyValuePair<QueryTypeEnum, string> PFExistingSUListSingleItem = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ExistingSUListSingleItem, "Existing Storage Units for single item");
        public static readonly KeyValuePair<QueryTypeEnum, string> SUListForPickOrder = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SUListForPickOrder, "Storage Units for Pick Order");
        public static readonly KeyValuePair<QueryTypeEnum, string> SULocationsList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SULocationsList, "Storage Units Locations");
        

        /// <summary>
        /// The spelling Dispach is the enum member's own name. The label duplicates "Deliveries"
        /// from DeliveryList.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> DeliveryListDispachControl = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.DeliveryListDispachControl, "Deliveries");

        /// <summary>
        /// Issue and receipt production orders share the label "Manufacturing Orders" with each
        /// other and with PFMorList, so screens showing only the label cannot distinguish them.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> SAPProductionOrderIssueList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SAPProductionOrderIssueList, "Manufacturing Orders");
        public static readonly KeyValuePair<QueryTypeEnum, string> SAPProductionOrderReceiptList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SAPProductionOrderReceiptList, "Manufacturing Orders");

        /// <summary>
        /// Project lookup and an item list with quantities. Neither has a PF/SAP variant.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> ProjectList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ProjectList, "Projects");
        public static readonly KeyValuePair<QueryTypeEnum, string> ItemsListWithQuantities = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ItemsListWithQuantities, "items with quantities");


        /// <summary>
        /// Warehouse-info and batch-info lookups. The batch locations come in two forms, a short
        /// list and a full list, which the serial-info group mirrors.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> WhsInfoBatchList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.WhsInfoBatchList, "Batches for warehouse info");
        public static readonly KeyValuePair<QueryTypeEnum, string> BatchInfoDetailsList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BatchInfoDetailsList, "Batch details");
        public static readonly KeyValuePair<QueryTypeEnum, string> BatchInfoShortLocationsQuery = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BatchInfoShortLocationsQuery, "Short locations for batch info");
        public static readonly KeyValuePair<QueryTypeEnum, string> BatchInfoLocationsQuery = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BatchInfoLocationsQuery, "Locations for batch info");
        public static readonly KeyValuePair<QueryTypeEnum, string> WhsInfoSerialList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.WhsInfoSerialList, "Serials for warehouse info");
        public static readonly KeyValuePair<QueryTypeEnum, string> BatchAndSerialInfoList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BatchAndSerialInfoList, "Batches and serials");
        /// <summary>
        /// Catch-weight box lookup keyed by batch number; it has no serial counterpart.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> BatchInfoCatchWeightBox = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BatchInfoCatchWeightBox, "Catch Weight Box for Batch Number");


        /// <summary>
        /// Serial-info counterparts of the batch details, short locations and full locations
        /// entries.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> SerialInfoDetailsList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SerialInfoDetailsList, "Serial details");
        public static readonly KeyValuePair<QueryTypeEnum, string> SerialInfoShortLocationsQuery = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SerialInfoShortLocationsQuery, "Serial info short locations");
        public static readonly KeyValuePair<QueryTypeEnum, string> SerialInfoLocationsQuery = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SerialInfoLocationsQuery, "Serial info locations");

        /// <summary>
        /// Item lookup for the batch-info screen and per-location quantities for the item-info
        /// screen.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> BatchInfoItemList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.BatchInfoItemList, "Items for batch info");
        public static readonly KeyValuePair<QueryTypeEnum, string> ItemInfoLocationsListWithQty = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.ItemInfoLocationsListWithQty, "Locations for item info");

        /// <summary>
        /// Serialization group. Its purchase order and delivery labels repeat those of
        /// PurchaseOrderList and DeliveryList, so only the Key marks them as serialization queries.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> SerializationPurchaseOrderList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SerializationPurchaseOrderList, "Purchase Orders");
        public static readonly KeyValuePair<QueryTypeEnum, string> SerializationDeliveryList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SerializationDeliveryList, "Deliveries");
        /// <summary>
        /// Serialization input documents come as three keys for three stages: open, verification
        /// and receipt.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> SerializationInputDocListOpen = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SerializationInputDocListOpen, "Serialization Input documents");
        public static readonly KeyValuePair<QueryTypeEnum, string> SerializationInputDocListVeryfication = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SerializationInputDocListVeryfication, "Serialization input documents for verification");
        public static readonly KeyValuePair<QueryTypeEnum, string> SerializationInputDocListReceipt = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SerializationInputDocListReceipt, "Serialiation input documents on receipt");
        public static readonly KeyValuePair<QueryTypeEnum, string> SerializationInfoList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SerializationInfoList, "Serialiation info data");
        public static readonly KeyValuePair<QueryTypeEnum, string> SerializationDataForBatch = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SerializationDataForBatch, "Serialiation data for batch");
        public static readonly KeyValuePair<QueryTypeEnum, string> SerializationDataDetails = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SerializationDataDetails, "Serialization data details");
        /// <summary>
        /// The field and enum name refer to internal batches, but the label reads "Put away items".
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> SerializationInternalBatches = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SerializationInternalBatches, "Put away items");
        public static readonly KeyValuePair<QueryTypeEnum, string> AddNewBatchSerializationItemList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.AddNewBatchSerializationItemList, "New items managed by batches");
        /// <summary>
        /// Revisions, then the warehouse and bin lookups used when creating a new storage unit.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> RevisionList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.RevisionList, "Revisions");
        public static readonly KeyValuePair<QueryTypeEnum, string> NewSUWarehouseList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.NewSUWarehouseList, "New SU Warehouse List");
        public static readonly KeyValuePair<QueryTypeEnum, string> SUBinLocationListForWarehouse = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SUBinLocationListForWarehouse, "New SU bin location");

        /// <summary>
        /// The GRPO prefix appears only on the field names. The enum members are the plain SUWizard
        /// ones.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> GRPOSUWizardWarehouseList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SUWizardWarehouseList, "SU Wizard Warehouse List");
        public static readonly KeyValuePair<QueryTypeEnum, string> GRPOSUWizardBinLocationListForWarehouse = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SUWizardBinLocationListForWarehouse, "SU Wizard bin location");
        /// <summary>
        /// This field reuses the same key as GRPOSUWizardBinLocationListForWarehouse,
        /// SUWizardBinLocationListForWarehouse, but takes the label of
        /// SUBinLocationListForWarehouse, whose key is different. Matching by Key groups it with
        /// the wizard entry, while matching by label groups it with the new-SU entry.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> DeliveryNewSUBinLocationListForWarehouse = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.SUWizardBinLocationListForWarehouse, "New SU bin location");
        /// <summary>
        /// The StockTaking field names wrap StockCounting enum members. The WMS entry is labelled
        /// as the new list.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> StockTakingList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.StockCountingList, "Stock taking list");
        public static readonly KeyValuePair<QueryTypeEnum, string> StockTakingWMSList = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.StockCountingWmsList, "New stock taking list");
        /// <summary>
        /// Document series lookup; it stands alone with no variants.
        /// </summary>
        public static readonly KeyValuePair<QueryTypeEnum, string> DocumentSeries = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.DocumentSeries, "Document Series");
        public static readonly KeyValuePair<QueryTypeEnum, string> FIrstLocationForNonManagedItem = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.FirstLocationForNonManagedItem, "First Location For Non Item");
        public static readonly KeyValuePair<QueryTypeEnum, string> FirstLocationForBatchManagedItem = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.FirstLocationForBatchManagedItem, "First Location For Batch Item");
        public static readonly KeyValuePair<QueryTypeEnum, string> FirstLocationForSerialManagedItem = new KeyValuePair<QueryTypeEnum, string>(QueryTypeEnum.FirstLocationForSerialManagedItem, "First Location For Serial Item");
    }
}
