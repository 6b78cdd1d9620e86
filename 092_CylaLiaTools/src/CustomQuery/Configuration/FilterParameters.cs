/*
 * Maps each kind of list query to the column references that query's rows can be filtered by,
 * returned as an array of alias-qualified, double-quoted SQL identifiers such as T0."WhsCode". A
 * single shared instance is reached through Manager, which creates it on first use. The class
 * holds no other state, so GetFilterParameters returns the same column list every time it is given
 * the same query type. Query types with no case in the switch get an empty array rather than an
 * error, so callers receive no filter columns for them.
 */
using CylaLia.Tools.Documents;

namespace CylaLia.Tools.CustomQuery.Configuration
{
    public class FilterParameters
    {
        /// <summary>
        /// Backing store for the shared instance; it stays null until Manager is first read.
        /// </summary>
        private static FilterParameters _manager { get; set; }

        /// <summary>
        /// Returns the one shared instance, creating it on the first read and reusing it
        /// afterwards, so every caller sees the same object.
        /// </summary>
        public static FilterParameters Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new FilterParameters();
                }
                return _manager;
            }
        }

        /// <summary>
        /// Picks the column list by the query type in the switch. Each call builds a new array, so
        /// a caller can change the result without affecting later lookups. Several enum values
        /// share one case group and therefore one list; for example, WarehouseList and
        /// WarehouseListForItem both yield WhsCode and WhsName.
        /// </summary>
        public string[] GetFilterParameters(TransactionWMS transactionWMS, QueryTypeEnum queryTypeEnum)
        {
            // Default for any query type not matched below: an empty array, never null.
            string[] tmp = new string[] { };

            switch (queryTypeEnum)
            {
                case QueryTypeEnum.WarehouseList:
                case QueryTypeEnum.NewSUWarehouseList:
                case QueryTypeEnum.SUWizardWarehouseList:
                case QueryTypeEnum.WarehouseListForItem:
                    // Warehouse lists filter by warehouse code and name, both taken from alias T0.
                    tmp = new string[] { @"T0.""WhsCode""", @"T0.""WhsName""" };
                    break;
                case QueryTypeEnum.AddNewInventoryItemListPF:
                case QueryTypeEnum.AddNewPurchaseItemList:
                case QueryTypeEnum.AddNewSalesItemListSAP:
                case QueryTypeEnum.ItemsListWithQuantities:
                case QueryTypeEnum.AddNewBatchSerializationItemList:
                case QueryTypeEnum.AddNewSalesItemListPF:
                case QueryTypeEnum.AddNewInventoryItemListSAP:
                    tmp = new string[] { @"T0.""ItemCode""", @"T0.""ItemName"" " };
                    break;
                case QueryTypeEnum.InventoryTransferRequestList:
                    // Transfer request lists mix header columns on T0 with bin columns on T1, so
                    // the query must define both aliases for these references to resolve.
                    tmp = new string[] { @"T0.""Filler""", @"T0.""ToWhsCode""", @"T0.""DocEntry""", @"T0.""DocNum""", @"T1.""U_ToBinCode""", @"T1.""U_FromBinCode""" };
                    break;
                case QueryTypeEnum.BinLocationListForWarehouse:
                case QueryTypeEnum.BinLocationListForToWarehouse:
                case QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP:
                case QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP:
                case QueryTypeEnum.BinLocationListForWarehouseAndItemNone:
                case QueryTypeEnum.ReturnBinLocationListForWarehouseAndItemBatch:
                case QueryTypeEnum.ReturnBinLocationListForWarehouseAndItemSerial:
                case QueryTypeEnum.SUWizardBinLocationListForWarehouse:
                case QueryTypeEnum.BinLocationListForWarehouseAndItemBatchPF:
                case QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPF:
                    // Every bin location variant filters only by bin code, whatever its batch,
                    // serial or source suffix.
                    tmp = new string[] { @"T0.""BinCode""" };
                    break;
                case QueryTypeEnum.SerialListForWhsAndItemSAP:
                case QueryTypeEnum.BatchListForWhsAndItemPF:
                case QueryTypeEnum.BatchListForWhsAndItemSAP:
                case QueryTypeEnum.BatchNextBinListForWhsAndItemPF:
                case QueryTypeEnum.BatchNextBinListForWhsAndItemSAP:
                case QueryTypeEnum.ReturnPOSerialListForWhsAndItem:
                case QueryTypeEnum.ReturnPOBatchListForWhsAndItemPF:
                case QueryTypeEnum.ReturnPOBatchListForWhsAndItemSAP:
                case QueryTypeEnum.WhsInfoBatchList:
                case QueryTypeEnum.BatchInfoDetailsList:
                case QueryTypeEnum.WhsInfoSerialList:
                case QueryTypeEnum.SerialListForWhsAndItemPF:

                    // Batch and serial lookups filter by the distribution number on T0.
                    tmp = new string[] { @"T0.""DistNumber""" };
                    break;
                case QueryTypeEnum.BatchWithBinListForWhsAndItemPF:
                case QueryTypeEnum.BatchWithBinListForWhsAndItemSAP:
                    tmp = new string[] { @"T0.""DistNumber""", @"T0.""Loc""" };
                    break;
                case QueryTypeEnum.ReturnBatchListForWhsAndItem:
                case QueryTypeEnum.ReturnSerialListForWhsAndItem:
                    // Return batch and serial lists read the distribution number from T2 rather
                    // than T0.
                    tmp = new string[] { @"T2.""DistNumber""" };
                    break;
               
                case QueryTypeEnum.SupplierList:
                case QueryTypeEnum.CustomerList:
                    tmp = new string[] { @"T0.""CardCode""", @"T0.""CardName""" };
                    break;
                case QueryTypeEnum.PurchaseOrderList:
                case QueryTypeEnum.APReserveInvoiceList:
                case QueryTypeEnum.SalesOrderList:
                case QueryTypeEnum.ARReserveInvoiceList:
                    // Order and reserve invoice lists add the item code from T1 to the header
                    // fields, so a filter can test item codes as well as header values.
                    tmp = new string[] { @"T0.""DocNum""", @"T0.""DocDueDate""", @"T0.""CardCode""", @"T1.""ItemCode""" };
                    break;
                case QueryTypeEnum.DraftList:
                case QueryTypeEnum.DeliveryList:
                case QueryTypeEnum.GRPOList:
                case QueryTypeEnum.DeliveryListDispachControl:
                    {
                        tmp = new string[] { @"T0.""DocEntry""", @"T0.""DocNum""", @"T0.""DocDueDate""", @"T0.""CardCode""" };
                    }
                    break;
                case QueryTypeEnum.PickListPickAndPack:
                case QueryTypeEnum.PickListDelivery:
                    // Pick lists filter by card code from two aliases, T2 and T4, so the query
                    // must define both.
                    tmp = new[] { @"T0.""AbsEntry""", @"T0.""PickDate""", @"T2.""CardCode""", @"T4.""CardCode""" };
                    break;
                case QueryTypeEnum.DatesPickList:
                    tmp = new[] { @"T0.""PickDate""" };
                    break;
                case QueryTypeEnum.CustomerListForDatePickList:
                    tmp = new[] { @"T2.""CardCode""", @"T4.""CardCode""" };
                    break;
                case QueryTypeEnum.PFPickOrderList:
                case QueryTypeEnum.PFPickReceiptList:
                    // From here on, entries use ordinary escaped strings instead of verbatim ones.
                    // The resulting text has the same form, for example T0."DocNum".
                    tmp = new string[] { "T0.\"DocNum\"", "T0.\"U_Date\"", "T2.\"U_Description\"" };
                    break;
                case QueryTypeEnum.PFMorList:
                case QueryTypeEnum.PFPickOrderMorList:
                    tmp = new string[] { "T0.\"DocNum\"", "T0.\"U_Description\"" };
                    break;
                case QueryTypeEnum.SUList:
                case QueryTypeEnum.SULocationsList:
                case QueryTypeEnum.SUListForBaseDoc:
                    // SU lists combine header fields from T0 with the item code and distribution
                    // number from T1. The ExistingSUList group below drops the distribution
                    // number.
                    tmp = new string[] { "T0.\"U_WhsCode\"", "T0.\"U_BinCode\"", "T0.\"U_SSCC\"", "T0.\"U_Code\"", "T1.\"U_ItemCode\"", "T1.\"U_DistNumber\"" };
                    break;

                case QueryTypeEnum.ExistingSUList:
                case QueryTypeEnum.ExistingSUListSingleItem:
                    tmp = new string[] { "T0.\"U_WhsCode\"", "T0.\"U_BinCode\"", "T0.\"U_SSCC\"", "T0.\"U_Code\"", "T1.\"U_ItemCode\"" };
                    break;
                case QueryTypeEnum.SUListForPickOrder:
                    // Gives the same six columns as the SUList group above.
                    tmp = new string[] { "T0.\"U_WhsCode\"", "T0.\"U_BinCode\"", "T0.\"U_SSCC\"", "T0.\"U_Code\"", "T1.\"U_ItemCode\"", "T1.\"U_DistNumber\"" };
                    break;
                case QueryTypeEnum.SAPProductionOrderReceiptList:
                    // Production order receipts filter by document number plus item code and name
                    // from alias T4.
                    tmp = new string[] { "T0.\"DocNum\"", "T4.\"ItemCode\"", "T4.\"ItemName\"" };
                    break;
                case QueryTypeEnum.SAPProductionOrderIssueList:
                    // Issue lists expose item code and name from both T2 and T3, so a filter can
                    // match either alias.
                    tmp = new string[] { "T0.\"DocNum\"", "T2.\"ItemCode\"", "T2.\"ItemName\"", "T3.\"ItemCode\"", "T3.\"ItemName\"" };
                    break;
                case QueryTypeEnum.ProjectList:
                    tmp = new string[] { "T0.\"PrjCode\"", "T0.\"PrjName\"" };
                    break;

                case QueryTypeEnum.BatchAndSerialInfoList:
                case QueryTypeEnum.BatchInfoItemList:
                    tmp = new string[] { "T0.\"ItemCode\"", "T0.\"DistNumber\"" };
                    break;
                case QueryTypeEnum.RevisionList:
                    tmp = new string[] { "T0.\"U_Code\"", "T0.\"U_Description\"" };
                    break;
                case QueryTypeEnum.SerializationInputDocListOpen:
                case QueryTypeEnum.SerializationInputDocListVeryfication:
                case QueryTypeEnum.SerializationInputDocListReceipt:
                    // Serialization input document lists filter only by document entry.
                    tmp = new string[] { "T0.\"DocEntry\"" };
                    break;
                case QueryTypeEnum.SerializationInternalBatches:
                    tmp = new string[] { "T0.\"U_DistNumber\"" };
                    break;

                case QueryTypeEnum.PFSubstitutesItem:
                    // Substitute items take their columns from alias TMP rather than T0.
                    tmp = new string[] { "TMP.\"U_SItemCode\"", "TMP.\"SubstituteRevision\"" };
                    break;

                case QueryTypeEnum.EmployeeList:
                    tmp = new string[] { "T0.\"EmpID\"", "T0.\"FirstName\"", "T0.\"LastName\"", "T0.\"JobTitle\"" };
                    break;

            case QueryTypeEnum.StockCountingWmsList:
                // Stock counting lists take their column from alias H.
                tmp = new string[] { "H.\"Name\"" };
                break;

                case QueryTypeEnum.ReturnPORequestList:
                case QueryTypeEnum.ReturnDeliveryRequestList:
                    // Return request lists filter by header fields only and include CardName,
                    // where order lists use the item code from T1.
                    tmp = new string[] { "T0.\"DocNum\"", "T0.\"DocDueDate\"", "T0.\"CardCode\"", "T0.\"CardName\"" };
                    break;
            }
            return tmp;
        }
    }
}
