/*
 * Reports which warehouse transactions support custom queries, which query types each one accepts,
 * and which builder produces the model for a chosen transaction and query type. Callers reach it
 * through the lazily created Manager instance. GetListSupportedTransactions returns 29
 * transactions with their descriptions and probes the database once per call; it appends four
 * serialization transactions only when one specific table is found. GetQueryListType then lists
 * the query types for one transaction from a fixed switch, and GetViewModel passes the connection
 * and query type to the matching QueryTypeCreator.Manager method. The three lists are kept in step
 * by hand, so an unmatched transaction gives an empty list or a blank model.
 */
using CylaLia.Connection;
using CylaLia.Tools;
using CylaLia.Tools.CustomQuery;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;
using System;
using System.Collections.Generic;

namespace CylaLia.Base.CustomQuery.Configuration
{
    /// <summary>
    /// The class holds no instance fields, so the single shared instance can serve every caller.
    /// GetListSupportedTransactions and GetQueryListType build a new list on each call, so a caller
    /// can change its copy without affecting later results. Adding a transaction means touching
    /// three places: the list of supported transactions, a case in GetQueryListType and a case in
    /// GetViewModel. If one of them is missed, the transaction still shows up but gets no query
    /// types or only a default model.
    /// </summary>
    public class CustomQuerySupported
    {
        /// <summary>
        /// Backing store for the shared instance. It stays null until Manager is first read, and
        /// nothing in this class resets it, so one object is kept for the life of the process.
        /// </summary>
        private static CustomQuerySupported _manager { get; set; }
        /// <summary>
        /// Lazy accessor: the first read creates the instance and every later read returns that
        /// same object. The class also has the compiler-supplied public constructor, so new still
        /// works, but the rest of the shown code reaches the class only through Manager.
        /// </summary>
        public static CustomQuerySupported Manager
        {
            get
            {
                // The null check runs on every read. Only the first read finds null and creates
                // the instance; after that the stored object is returned unchanged.
                if (_manager == null)
                {
                    _manager = new CustomQuerySupported();
                }
                return _manager;
            }
        }

        /// <summary>
        /// Decides whether the serialization feature's table exists in the connected database by
        /// counting catalog rows with that table name, in the SQL dialect of the current
        /// connection. It returns true only when the count is exactly one. If no row matches, the
        /// query fails, or the exception handler returns normally, the result is false.
        /// GetListSupportedTransactions uses this result to decide whether to offer the four
        /// serialization transactions.
        /// </summary>
        private bool SerializationInstalled(WMSConnection conn)
        {
            // The try covers both dialect branches, so a failed count on either SQL Server or HANA
            // is handled the same way below.
            try
            {
                // In this T-SQL text, @CT_SR_OSMD sits inside an N'...' string literal, so it is a
                // literal table name rather than a query parameter. The query matches on table
                // name only, with no schema filter. It counts matching tables visible through the
                // INFORMATION_SCHEMA views of the connection's current database.
                string sqlQuery = @"SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'@CT_SR_OSMD'";
                // The HANA form reads the system TABLES view and narrows the count to one schema.
                // The {0} placeholder is filled by string.Format with the company database name,
                // so a company whose schema lacks the table counts zero, even if another schema on
                // the same server has it.
                const string hanaSqlQuery = @"SELECT COUNT(*) FROM ""PUBLIC"".""TABLES"" T0 WHERE T0.""SCHEMA_NAME"" = '{0}' AND T0.""TABLE_NAME"" = '@CT_SR_OSMD'";
                // Starts at zero. Exactly one of the two branches below overwrites it with the
                // count the database returns.
                var table = 0;
                // IsHana selects the dialect. Only the HANA branch needs the company name, because
                // SQL Server's INFORMATION_SCHEMA is already scoped to the current database.
                if (conn.IsHana)
                {
                    // A null CompanyDB becomes the empty string, which matches no schema and so
                    // yields a count of zero. Each single quote is doubled so the name stays
                    // inside the SQL literal. For example, a company database named AB'C is sent
                    // as 'AB''C'.
                    table = conn.ExecuteScalar<int>(string.Format(hanaSqlQuery, (conn.Company.CompanyDB ?? string.Empty).Replace("'", "''")));
                }
                else
                {
                    // The SQL Server text has no placeholders and is sent exactly as written.
                    table = conn.ExecuteScalar<int>(sqlQuery);
                }

                // Only a count of exactly one returns true. Zero, or more than one match, returns
                // false.
                return table == 1;
            }
            catch (Exception ex)
            {
                // Any failure from the count goes to the connection exception check with the same
                // connection. Whatever that check does, if it returns instead of throwing, control
                // falls through to the false below.
                ExceptionConnectionManager.Manager.CheckException_HRESULT(conn, ex);
            }
            // Reached only when an exception was caught and the handler returned. The
            // serialization transactions are then left out.
            return false;
        }
        /// <summary>
        /// Returns every transaction that can carry custom queries, each paired with the display
        /// text from EnumUtils.GetDescription. Entries appear in the order they are added here.
        /// Every call queries the database once, through SerializationInstalled, to decide on the
        /// last four entries. A typical caller shows this list first, then passes the chosen key to
        /// GetQueryListType and GetViewModel.
        /// </summary>
        public List<KeyValuePair<TransactionWMS, string>> GetListSupportedTransactions(WMSConnection conn)
        {
            // A new list on every call, so the serialization check is re-run each time rather than
            // cached.
            List<KeyValuePair<TransactionWMS, string>> transactions = new List<KeyValuePair<TransactionWMS, string>>();

            // In each pair the key is the enum value and the value is its description. Key and
            // value always come from the same enum member, so the text shown to a user matches the
            // transaction passed on later.
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.GRPODocument, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.GRPODocument)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.GRPODocument_SU_WIZARD, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.GRPODocument_SU_WIZARD)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.GRPODocument_SU, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.GRPODocument_SU)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.Return, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.Return)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.ReturnPO, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.ReturnPO)));

            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.IMDocument, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.IMDocument)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.IMDocument_SU, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.IMDocument_SU)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.Delivery, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.Delivery)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.Delivery_SU, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.Delivery_SU)));

            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.PickAndPack, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.PickAndPack)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.PFPickOrder, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.PFPickOrder)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.PFPickReceipt, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.PFPickReceipt)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.InventoryTransferSAPReceiptFromProductionRequest, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.InventoryTransferSAPReceiptFromProductionRequest)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.InventoryTransferRequestSAPIssueFromProduction, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.InventoryTransferRequestSAPIssueFromProduction)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.DispatchControl, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.DispatchControl)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.InventoryTransferRequestPF, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.InventoryTransferRequestPF)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.InventoryTransferRequestManufacturingDocument, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.InventoryTransferRequestManufacturingDocument)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.StockTaking, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.StockTaking)));

            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SUWizard, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SUWizard)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.WarehouseInfoWithBatchAndSerialDetails, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.WarehouseInfoWithBatchAndSerialDetails)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.BatchAndSerialInfo, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.BatchAndSerialInfo)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.ItemInfo, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.ItemInfo)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SUClose, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SUClose)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SUDisassembly, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SUDisassembly)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SUNew, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SUNew)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SUCreator, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SUCreator)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SUDelivery, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SUDelivery)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SUPickAndPack, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SUPickAndPack)));
            transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SalesOrder, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SalesOrder)));

            // The four serialization transactions are appended last, and only when the table check
            // returns true. A failed or negative check leaves the list at its 29 fixed entries.
            if (SerializationInstalled(conn))
            {
                // These four transactions still have cases in GetQueryListType and GetViewModel.
                // Those methods do not repeat the table check, so a caller passing one of these
                // values directly still gets its query types and builder.
                transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SerializationIssue, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SerializationIssue)));
                transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SerializationVeryfication, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SerializationVeryfication)));
                transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SerializationReceipt, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SerializationReceipt)));
                transactions.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SerializationInfo, EnumUtils<TransactionWMS>.GetDescription(TransactionWMS.SerializationInfo)));
            }

            // The list is returned to the caller as built. This class keeps no reference to it.
            return transactions;
        }

        /// <summary>
        /// Maps one transaction to the query types that may be customised for it, using a fixed
        /// switch with no database access. Each QueryType member is already a key and description
        /// pair of the list's element type. Entries come back in the order added, with no sorting
        /// or removal of duplicates. A transaction with no case returns an empty list.
        /// </summary>
        public List<KeyValuePair<QueryTypeEnum, string>> GetQueryListType(TransactionWMS transaction)
        {
            // A new list per call. It stays empty when the switch below has no matching case.
            List<KeyValuePair<QueryTypeEnum, string>> queryListTypes = new List<KeyValuePair<QueryTypeEnum, string>>();

            // The switch has no default branch. Any transaction not listed falls through and
            // returns the empty list.
            switch (transaction)
            {
                // Ten query types for this transaction. Warehouse, draft, supplier and order lists
                // come first, followed by bins, projects, document series and existing units.
                case TransactionWMS.GRPODocument:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.DraftList);
                    queryListTypes.Add(QueryType.SupplierList);
                    queryListTypes.Add(QueryType.PurchaseOrderList);
                    queryListTypes.Add(QueryType.APReserveInvoiceList);
                    queryListTypes.Add(QueryType.AddNewPurchaseItemList);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.ProjectList);
                    queryListTypes.Add(QueryType.DocumentSeries);
                    queryListTypes.Add(QueryType.PFExistingSUList);
                    break;
                // Twenty-seven entries, second only to Delivery's twenty-eight. Most item-level
                // lists come as a PF and SAP pair added side by side, for example
                // BatchListForWhsAndItemPF followed by BatchListForWhsAndItemSAP.
                case TransactionWMS.IMDocument:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.WarehouseListForItem);
                    queryListTypes.Add(QueryType.InventoryTransferRequestList);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListPF);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemBatchPF);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemBatchSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemSerialPF);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemSerialSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemNone);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.BatchNextBinListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchNextBinListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.BatchWithBinListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchWithBinListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.BinLocationListForToWarehouse);
                    queryListTypes.Add(QueryType.ProjectList);
                    queryListTypes.Add(QueryType.SUList);
                    queryListTypes.Add(QueryType.PickListPickAndPack);
                    queryListTypes.Add(QueryType.DocumentSeries);
                    queryListTypes.Add(QueryType.PFExistingSUList);
                    // The three first-location query types are always added together, here and in
                    // every other case that has any of them. That covers IMDocument,
                    // IMDocument_SU, Delivery, PFPickOrder, PFPickReceipt, the two production
                    // transfers, SerializationReceipt, SUClose and SUPickAndPack.
                    queryListTypes.Add(QueryType.FIrstLocationForNonManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForBatchManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForSerialManagedItem);
                    break;
                // Eleven entries. The batch and serial lists for this transaction are the
                // Return-specific ones, not the PF and SAP pairs used by the transfer cases.
                case TransactionWMS.Return:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.DraftList);
                    queryListTypes.Add(QueryType.DeliveryList);
                    queryListTypes.Add(QueryType.CustomerList);
                    queryListTypes.Add(QueryType.ReturnDeliveryRequest);
                    queryListTypes.Add(QueryType.AddNewSalesItemListPF);
                    queryListTypes.Add(QueryType.AddNewSalesItemListSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.ReturnBatchListForWhsAndItem);
                    queryListTypes.Add(QueryType.ReturnSerialListForWhsAndItem);
                    queryListTypes.Add(QueryType.DocumentSeries);
                    break;
                // Twelve entries. Only the batch list here comes as a PF and SAP pair; the serial
                // and bin lists have a single return-specific variant each.
                case TransactionWMS.ReturnPO:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.DraftList);
                    queryListTypes.Add(QueryType.GRPOList);
                    queryListTypes.Add(QueryType.SupplierList);
                    queryListTypes.Add(QueryType.ReturnPORequest);
                    queryListTypes.Add(QueryType.AddNewPurchaseItemList);
                    queryListTypes.Add(QueryType.ReturnBinLocationListForWarehouseAndItemBatch);
                    queryListTypes.Add(QueryType.ReturnPOSerialListForWhsAndItem);
                    queryListTypes.Add(QueryType.ReturnPOBatchListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.ReturnPOBatchListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SUListForBaseDoc);
                    queryListTypes.Add(QueryType.DocumentSeries);
                    break;
                // Twenty-three entries. This case repeats the IMDocument bin, batch and serial
                // pairs, but has no WarehouseListForItem, transfer request or pick list entries,
                // and it adds SULocationsList.
                case TransactionWMS.IMDocument_SU:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListPF);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemBatchPF);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemBatchSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemSerialPF);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemSerialSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemNone);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.BatchNextBinListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchNextBinListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.BatchWithBinListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchWithBinListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.ProjectList);
                    queryListTypes.Add(QueryType.SUList);
                    queryListTypes.Add(QueryType.SULocationsList);
                    queryListTypes.Add(QueryType.DocumentSeries);
                    queryListTypes.Add(QueryType.FIrstLocationForNonManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForBatchManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForSerialManagedItem);
                    break;
                // Twenty-eight entries, the longest list in this switch. Besides the shared bin,
                // batch and serial pairs, it has pick-list, date and new-unit lists.
                case TransactionWMS.Delivery:
                    queryListTypes.Add(QueryType.DraftList);
                    queryListTypes.Add(QueryType.SalesOrderList);
                    queryListTypes.Add(QueryType.ARReserveInvoiceList);
                    queryListTypes.Add(QueryType.PickListDelivery);
                    queryListTypes.Add(QueryType.DatesPickList);
                    queryListTypes.Add(QueryType.CustomerListForDatePickList);
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.CustomerList);
                    queryListTypes.Add(QueryType.AddNewSalesItemListPF);
                    queryListTypes.Add(QueryType.AddNewSalesItemListSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemBatchPF);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemBatchSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemSerialPF);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemSerialSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemNone);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.ProjectList);
                    queryListTypes.Add(QueryType.NewSUWarehouseList);
                    queryListTypes.Add(QueryType.DeliveryNewSUBinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.SUList);
                    queryListTypes.Add(QueryType.PFExistingSUList);
                    queryListTypes.Add(QueryType.DocumentSeries);
                    queryListTypes.Add(QueryType.FIrstLocationForNonManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForBatchManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForSerialManagedItem);
                    break;
                // Fourteen entries. This is one of the few cases without WarehouseList or
                // DocumentSeries.
                case TransactionWMS.PickAndPack:
                    queryListTypes.Add(QueryType.PickListPickAndPack);
                    queryListTypes.Add(QueryType.DatesPickList);
                    queryListTypes.Add(QueryType.CustomerListForDatePickList);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemBatchPF);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemBatchSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemSerialPF);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemSerialSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemNone);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.PFExistingSUList);
                    queryListTypes.Add(QueryType.PFExistingSUListSingleItem);
                    break;
                // Twenty-one entries. It has the full set of bin, batch, batch-with-bin and serial
                // PF and SAP pairs, plus pick-order unit and substitute lists.
                case TransactionWMS.PFPickOrder:
                    queryListTypes.Add(QueryType.PFPickOrderList);
                    queryListTypes.Add(QueryType.PFPickOrderMorList);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemBatchPF);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemBatchSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemSerialPF);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemSerialSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemNone);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.BatchNextBinListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchNextBinListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.BatchWithBinListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchWithBinListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SUListForPickOrder);
                    queryListTypes.Add(QueryType.PFPickOrderSubstitutesList);
                    queryListTypes.Add(QueryType.DocumentSeries);
                    queryListTypes.Add(QueryType.FIrstLocationForNonManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForBatchManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForSerialManagedItem);
                    break;
                // Seven entries: two document lists, a bin list, document series and the
                // first-location trio.
                case TransactionWMS.PFPickReceipt:
                    queryListTypes.Add(QueryType.PFPickReceiptList);
                    queryListTypes.Add(QueryType.PFMorList);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.DocumentSeries);
                    queryListTypes.Add(QueryType.FIrstLocationForNonManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForBatchManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForSerialManagedItem);
                    break;
                // Nine entries, with batch and serial lists in PF and SAP pairs.
                case TransactionWMS.SUWizard:
                    queryListTypes.Add(QueryType.SUList);
                    queryListTypes.Add(QueryType.SULocationsList);
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.ItemsListWithQuantities);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemSAP);
                    break;
                // A single query type. Like the other one-entry cases, it gives the configuration
                // only one choice.
                case TransactionWMS.DispatchControl:
                    queryListTypes.Add(QueryType.DeliveryListDispachControl);
                    break;
                // Four entries, with no bin, batch or serial lists.
                case TransactionWMS.InventoryTransferRequestPF:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListPF);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListSAP);
                    queryListTypes.Add(QueryType.DocumentSeries);
                    break;
                // Six entries, including both SAPProductionOrderReceiptList and PFMorList.
                case TransactionWMS.InventoryTransferRequestManufacturingDocument:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.SAPProductionOrderReceiptList);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListPF);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListSAP);
                    queryListTypes.Add(QueryType.PFMorList);
                    queryListTypes.Add(QueryType.DocumentSeries);
                    break;
                // Seven entries. The item list here is the inventory PF and SAP pair.
                case TransactionWMS.GRPODocument_SU:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.DraftList);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListPF);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.ProjectList);
                    queryListTypes.Add(QueryType.DocumentSeries);
                    break;
                // Fifteen entries. The bin lists come in PF and SAP pairs, but the batch,
                // batch-with-bin and serial lists are added only in their SAP variants.
                case TransactionWMS.InventoryTransferRequestSAPIssueFromProduction:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.SAPProductionOrderIssueList);
                    queryListTypes.Add(QueryType.WarehouseListForItemWithQty);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemBatchPF);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemBatchSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemSerialPF);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemSerialSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemNone);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.BatchWithBinListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SUList);
                    queryListTypes.Add(QueryType.FIrstLocationForNonManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForBatchManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForSerialManagedItem);
                    break;
                // Five entries: the production receipt list, a bin list and the first-location
                // trio.
                case TransactionWMS.InventoryTransferSAPReceiptFromProductionRequest:
                    queryListTypes.Add(QueryType.SAPProductionOrderReceiptList);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.FIrstLocationForNonManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForBatchManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForSerialManagedItem);
                    break;
                // Nine entries of warehouse, item, batch and serial information lists. There are
                // no PF and SAP pairs in this case.
                case TransactionWMS.WarehouseInfoWithBatchAndSerialDetails:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.ItemsListWithQuantities);
                    queryListTypes.Add(QueryType.WhsInfoBatchList);
                    queryListTypes.Add(QueryType.BatchInfoDetailsList);
                    queryListTypes.Add(QueryType.BatchInfoShortLocationsQuery);
                    queryListTypes.Add(QueryType.BatchInfoLocationsQuery);
                    queryListTypes.Add(QueryType.BatchInfoCatchWeightBox);
                    queryListTypes.Add(QueryType.WhsInfoSerialList);
                    break;
                // Eleven entries covering batch and serial details and locations. It ends with two
                // serialization data lists, which are listed here whether or not the serialization
                // table exists.
                case TransactionWMS.BatchAndSerialInfo:
                    queryListTypes.Add(QueryType.BatchAndSerialInfoList);
                    queryListTypes.Add(QueryType.BatchInfoDetailsList);
                    queryListTypes.Add(QueryType.BatchInfoItemList);
                    queryListTypes.Add(QueryType.BatchInfoShortLocationsQuery);
                    queryListTypes.Add(QueryType.BatchInfoLocationsQuery);
                    queryListTypes.Add(QueryType.BatchInfoCatchWeightBox);
                    queryListTypes.Add(QueryType.SerialInfoDetailsList);
                    queryListTypes.Add(QueryType.SerialInfoShortLocationsQuery);
                    queryListTypes.Add(QueryType.SerialInfoLocationsQuery);
                    queryListTypes.Add(QueryType.SerializationDataForBatch);
                    queryListTypes.Add(QueryType.SerializationDataDetails);
                    break;
                // Two entries: an item list with quantities and the item's locations with
                // quantities.
                case TransactionWMS.ItemInfo:
                    queryListTypes.Add(QueryType.ItemsListWithQuantities);
                    queryListTypes.Add(QueryType.ItemInfoLocationsListWithQty);
                    break;
                // The serialization cases are kept even when SerializationInstalled is false.
                // Whether they are reachable then depends only on whether the caller offers the
                // transaction.
                case TransactionWMS.SerializationIssue:
                    queryListTypes.Add(QueryType.SerializationPurchaseOrderList);
                    queryListTypes.Add(QueryType.SerializationDeliveryList);
                    queryListTypes.Add(QueryType.SerializationInputDocListOpen);
                    queryListTypes.Add(QueryType.AddNewBatchSerializationItemList);
                    queryListTypes.Add(QueryType.RevisionList);
                    break;
                // A single verification document list.
                case TransactionWMS.SerializationVeryfication:
                    queryListTypes.Add(QueryType.SerializationInputDocListVeryfication);
                    break;
                // Eight entries, including the first-location trio.
                case TransactionWMS.SerializationReceipt:
                    queryListTypes.Add(QueryType.SerializationInputDocListReceipt);
                    queryListTypes.Add(QueryType.SupplierList);
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.SerializationInternalBatches);
                    queryListTypes.Add(QueryType.FIrstLocationForNonManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForBatchManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForSerialManagedItem);
                    break;
                // Nineteen entries: warehouse and customer lists, the shared bin, batch and serial
                // pairs, unit lists and the first-location trio.
                case TransactionWMS.SUClose:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.CustomerList);
                    queryListTypes.Add(QueryType.AddNewSalesItemListPF);
                    queryListTypes.Add(QueryType.AddNewSalesItemListSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemBatchPF);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemBatchSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemSerialPF);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemSerialSAP);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouseAndItemNone);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SUList);
                    queryListTypes.Add(QueryType.SULocationsList);
                    queryListTypes.Add(QueryType.FIrstLocationForNonManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForBatchManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForSerialManagedItem);
                    break;

                // Two entries: a warehouse list and a unit list.
                case TransactionWMS.SUDisassembly:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.SUList);
                    break;
                // Eight entries: warehouse, bin, the inventory item pair, and the batch and serial
                // pairs.
                case TransactionWMS.SUNew:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListPF);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListSAP);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemSAP);
                    break;
                // A single unit list.
                case TransactionWMS.SUCreator:
                    queryListTypes.Add(QueryType.SUList);
                    break;
                // The same eight query types as SUNew, in the same order.
                case TransactionWMS.SUDelivery:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListPF);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListSAP);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemSAP);
                    break;
                // Eighteen entries. Both the inventory and sales item pairs are listed, along with
                // sales order and transfer request lists.
                case TransactionWMS.SUPickAndPack:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.CustomerList);
                    queryListTypes.Add(QueryType.SUList);
                    queryListTypes.Add(QueryType.SULocationsList);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListPF);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListSAP);
                    queryListTypes.Add(QueryType.AddNewSalesItemListPF);
                    queryListTypes.Add(QueryType.AddNewSalesItemListSAP);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SalesOrderList);
                    queryListTypes.Add(QueryType.InventoryTransferRequestList);
                    queryListTypes.Add(QueryType.FIrstLocationForNonManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForBatchManagedItem);
                    queryListTypes.Add(QueryType.FirstLocationForSerialManagedItem);
                    break;
                // Twelve entries, mixing a purchase item list with the sales item PF and SAP pair.
                case TransactionWMS.Delivery_SU:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.AddNewPurchaseItemList);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.BatchListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemPF);
                    queryListTypes.Add(QueryType.SerialListForWhsAndItemSAP);
                    queryListTypes.Add(QueryType.SUList);
                    queryListTypes.Add(QueryType.SULocationsList);
                    queryListTypes.Add(QueryType.AddNewSalesItemListPF);
                    queryListTypes.Add(QueryType.AddNewSalesItemListSAP);
                    queryListTypes.Add(QueryType.DocumentSeries);
                    break;
                // Six entries: two stock-taking lists, warehouse and bin lists, and the inventory
                // item pair.
                case TransactionWMS.StockTaking:
                    queryListTypes.Add(QueryType.StockTakingList);
                    queryListTypes.Add(QueryType.StockTakingWMSList);
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.BinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListPF);
                    queryListTypes.Add(QueryType.AddNewInventoryItemListSAP);
                    break;

                // Six entries. The wizard adds its own warehouse and bin lists next to
                // WarehouseList and SUBinLocationListForWarehouse.
                case TransactionWMS.GRPODocument_SU_WIZARD:
                    queryListTypes.Add(QueryType.WarehouseList);
                    queryListTypes.Add(QueryType.SUBinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.GRPOSUWizardWarehouseList);
                    queryListTypes.Add(QueryType.GRPOSUWizardBinLocationListForWarehouse);
                    queryListTypes.Add(QueryType.AddNewPurchaseItemList);
                    queryListTypes.Add(QueryType.DocumentSeries);
                    break;
                // Two entries. SerializationDataDetails also appears under BatchAndSerialInfo.
                case TransactionWMS.SerializationInfo:
                    queryListTypes.Add(QueryType.SerializationInfoList);
                    queryListTypes.Add(QueryType.SerializationDataDetails);
                    break;
                // A single entry. SalesOrderList also appears under Delivery and SUPickAndPack.
                case TransactionWMS.SalesOrder:
                    queryListTypes.Add(QueryType.SalesOrderList);
                    break;
            }
            // An empty list here means the transaction had no case above.
            return queryListTypes;
        }

        /// <summary>
        /// Routes a transaction to one QueryTypeCreator.Manager builder, passing the connection and
        /// query type through unchanged. Nothing here checks that queryType is one of those
        /// GetQueryListType lists for the transaction; that pairing is left to the caller and the
        /// builder. A transaction with no case returns a new, default CustomQueryModel instead of
        /// null.
        /// </summary>
        public CustomQueryModel GetViewModel(WMSConnection conn, TransactionWMS transaction, QueryTypeEnum queryType)
        {
            // This default is what comes back when no case matches. Each matching case replaces it
            // with the builder's result.
            CustomQueryModel viewModel = new CustomQueryModel();

            // Like the query-type switch, this one has no default branch. It covers the same 33
            // transactions.
            switch (transaction)
            {
                // Each case makes exactly one builder call, and the builder alone decides the
                // model's content for the given query type.
                case TransactionWMS.GRPODocument:
                    viewModel = QueryTypeCreator.Manager.GetGoodsReceiptPOQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.IMDocument:
                    viewModel = QueryTypeCreator.Manager.GetInventoryTransferQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.Return:
                    viewModel = QueryTypeCreator.Manager.GetReturnQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.ReturnPO:
                    viewModel = QueryTypeCreator.Manager.GetReturnPOQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.IMDocument_SU:
                    viewModel = QueryTypeCreator.Manager.GetGoodsIssueQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.Delivery:
                    viewModel = QueryTypeCreator.Manager.GetDeliveryQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.PickAndPack:
                    viewModel = QueryTypeCreator.Manager.GetPickAndPackQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.PFPickOrder:
                    viewModel = QueryTypeCreator.Manager.GetPFPickOrderQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.PFPickReceipt:
                    viewModel = QueryTypeCreator.Manager.GetPFPickReceiptQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.SUWizard:
                    viewModel = QueryTypeCreator.Manager.SUQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.DispatchControl:
                    viewModel = QueryTypeCreator.Manager.GetDispatchControlQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.InventoryTransferRequestPF:
                    viewModel = QueryTypeCreator.Manager.GetInventoryTransferRequestQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.InventoryTransferRequestManufacturingDocument:
                    viewModel = QueryTypeCreator.Manager.GetInventoryTransferRequestFromMorQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.GRPODocument_SU:
                    viewModel = QueryTypeCreator.Manager.GetGoodsReceiptQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.InventoryTransferRequestSAPIssueFromProduction:
                    viewModel = QueryTypeCreator.Manager.GetSAPIssueForProductionQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.InventoryTransferSAPReceiptFromProductionRequest:
                    viewModel = QueryTypeCreator.Manager.GetSAPReceiptFromProductionQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.WarehouseInfoWithBatchAndSerialDetails:
                    viewModel = QueryTypeCreator.Manager.GetWarehouseInfoQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.BatchAndSerialInfo:
                    viewModel = QueryTypeCreator.Manager.GetBatchSerialInfoQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.ItemInfo:
                    viewModel = QueryTypeCreator.Manager.GetItemInfoQueryTypeModel(conn, queryType);
                    break;
                // The serialization builders are called without repeating the table check. A
                // caller that passes one of these transactions reaches its builder even when
                // SerializationInstalled would return false.
                case TransactionWMS.SerializationIssue:
                    viewModel = QueryTypeCreator.Manager.GetSerializationInputDocQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.SerializationVeryfication:
                    viewModel = QueryTypeCreator.Manager.GetSerializationVerificationDocQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.SerializationReceipt:
                    viewModel = QueryTypeCreator.Manager.GetSerializationReceiptDocQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.SUClose:
                    viewModel = QueryTypeCreator.Manager.GetSuNewSUQueryTypeModel(conn, queryType);
                    break;

                case TransactionWMS.SUDisassembly:
                    viewModel = QueryTypeCreator.Manager.SUDisassemblyQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.SUNew:
                    viewModel = QueryTypeCreator.Manager.GetSuWizardQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.SUCreator:
                    viewModel = QueryTypeCreator.Manager.SUCloseQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.SUDelivery:
                    viewModel = QueryTypeCreator.Manager.GetSUCreatorQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.SUPickAndPack:
                    viewModel = QueryTypeCreator.Manager.GetSuPickAndPackQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.Delivery_SU:
                    viewModel = QueryTypeCreator.Manager.GetDeliverySUQueryTypeModel(conn, queryType);
                    break;

                case TransactionWMS.StockTaking:
                    viewModel = QueryTypeCreator.Manager.GetStockTakingQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.GRPODocument_SU_WIZARD:
                    viewModel = QueryTypeCreator.Manager.GetGRPOSUQueryTypeModel(conn, queryType);
                    break;
                case TransactionWMS.SerializationInfo:
                    viewModel = QueryTypeCreator.Manager.GetSerializationInfoQueryTypeModel(conn, queryType);
                    break;
                // SalesOrderList, the only query type listed for SalesOrder, is also among the
                // Delivery query types, which use the same builder.
                case TransactionWMS.SalesOrder:
                    // The sales order list is built by the delivery builder, which holds its case.
                    viewModel = QueryTypeCreator.Manager.GetDeliveryQueryTypeModel(conn, queryType);
                    break;
            }

            // The returned model is either the builder's result or the default from the top of the
            // method.
            return viewModel;
        }
    }
}
