/*
 * Builds a CustomQueryModel that describes one configurable SQL query for the goods receipt PO
 * transaction, chosen by a QueryTypeEnum value. The single method creates the model and lets
 * AddBaseParameters seed it. It then fills the model from one switch case per supported query
 * type. Each case records the columns the query must return, the bound column, an available-field
 * count, the parameters its SQL may use and a resource name. It also reads the stored filter
 * parameters and SQL text through CustomQueryConfigReader.Manager using the caller's connection.
 */
using CylaLia.Connection;
using CylaLia.Tools;
using CylaLia.Tools.CustomQuery;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;
using System.Collections.Generic;
using System.Linq;
using ExtraFieldSQL = CylaLia.Tools.ExtraFieldSQL;

namespace CylaLia.Base.CustomQuery.Configuration
{
    public partial class QueryTypeCreator
    {
        #region MANAGER
        #endregion

        #region GET

        /// <summary>
        /// Returns a new model on every call; nothing is cached or kept between calls. conn is used
        /// only by the two configuration reads in the matched case, and queryType alone chooses the
        /// case. A value with no matching case is not rejected: the method returns the model as
        /// AddBaseParameters left it, with no SQL, bind field or resource name set here.
        /// </summary>
        public CustomQueryModel GetGoodsReceiptPOQueryTypeModel(WMSConnection conn, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum queryType)
        {
            // The model is created here and filled in place by each later step; this same instance
            // is the one returned at the end.
            CustomQueryModel data = new CustomQueryModel();
            // Runs before the switch, so whatever it sets is already on the model. The cases below
            // only call Add on AvailableParameters and RequiredFields and never reassign those
            // members, so they extend any entries already present rather than replacing them.
            AddBaseParameters(data);
            // Each case follows the same order: tag the transaction and query type, declare
            // required columns and the bound column, set the field count, read filter parameters,
            // append parameters, read the SQL and name the resource. Every case tags the model
            // with TransactionWMS.GoodsReceiptPO and passes that same transaction to both reader
            // calls. This includes the cases whose enum names mention goods issue or stock
            // transfer, so their configuration is looked up under the goods receipt PO
            // transaction.
            switch (queryType)
            {
                // Warehouse picker: a single required column, WhsCode, which is also the bound
                // value, and DocumentSeries as the only parameter appended here.
                case QueryTypeEnum.GoodsReceiptPO_WAREHOUSE_COMBOBOX:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    // QueryTypeEnum is set to the same value the switch matched, so the returned
                    // model records which query type it describes.
                    data.QueryTypeEnum = QueryTypeEnum.GoodsReceiptPO_WAREHOUSE_COMBOBOX;
                    // Each RequiredFields entry pairs a column name the SQL must return with a
                    // readable description of that column.
                    data.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    // BindField names the column taken as the selected value; in every case that
                    // sets it, it equals the key of one of that case's required fields.
                    data.BindField = "WhsCode";
                    // The count differs by case: 4 here and in the other pickers and bin location
                    // lists, 6 for both SU lists, 2 for the series list and 1 for the three
                    // first-location queries.
                    data.CountAvailableFields = 4;
                    // Filter parameters and the SQL text are read with the same transaction and
                    // query type pair; changing the key in one call but not the other would pair
                    // the filters of one query type with the SQL of another.
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceiptPO_WAREHOUSE_COMBOBOX);
                    // Parameters are appended in the order written; wherever DocumentSeries
                    // appears, it is the first parameter the case adds.
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    // The reader receives only the connection and the key, not the model, so the
                    // SQL returned does not depend on the parameters appended above.
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceiptPO_WAREHOUSE_COMBOBOX);
                    // WarehouseList is reused unchanged by the goods issue and stock transfer
                    // warehouse cases.
                    data.ResourceName = "WarehouseList";
                    break;
                // Draft picker: binds DocEntry and is the only case that adds SemaphorEnabled and
                // BaseDocumentType, both appended after DocumentSeries.
                case QueryTypeEnum.GoodsReceiptPO_DRAFT_COMBOBOX:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.GoodsReceiptPO_DRAFT_COMBOBOX;
                    // The description contains escaped quotes, so the stored text includes literal
                    // quotation marks around the table name.
                    data.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "Doc Entry from \"ODRF\""));
                    data.BindField = "DocEntry";
                    data.CountAvailableFields = 4;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceiptPO_DRAFT_COMBOBOX);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.SemaphorEnabled);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.BaseDocumentType);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceiptPO_DRAFT_COMBOBOX);
                    data.ResourceName = "DraftList";
                    break;
                // Supplier picker: binds CardCode and appends WhsCode after DocumentSeries, so its
                // SQL may reference the warehouse code as well as the document series.
                case QueryTypeEnum.GoodsReceiptPO_SUPPLIER_COMBOBOX:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.GoodsReceiptPO_SUPPLIER_COMBOBOX;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("CardCode", "CardCode from OCRD"));
                    data.BindField = "CardCode";
                    data.CountAvailableFields = 4;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceiptPO_SUPPLIER_COMBOBOX);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceiptPO_SUPPLIER_COMBOBOX);
                    data.ResourceName = "SupplierList";
                    break;
                // Purchase order picker: same parameter set as the supplier case, with DocEntry as
                // both the required and the bound column.
                case QueryTypeEnum.GoodsReceiptPO_PURCHASE_ORDER_COMBOBOX:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.GoodsReceiptPO_PURCHASE_ORDER_COMBOBOX;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from OPOR"));
                    data.BindField = "DocEntry";
                    data.CountAvailableFields = 4;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceiptPO_PURCHASE_ORDER_COMBOBOX);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceiptPO_PURCHASE_ORDER_COMBOBOX);
                    data.ResourceName = "PurchaseOrderList";
                    break;
                // Reserve invoice picker: same parameter set as the purchase order case; only the
                // query type key, the required-field description and ResourceName
                // APReserveInvoiceList differ.
                case QueryTypeEnum.GoodsReceiptPO_RESERVE_INVOICE_COMBOBOX:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.GoodsReceiptPO_RESERVE_INVOICE_COMBOBOX;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from OPCH"));
                    data.BindField = "DocEntry";
                    data.CountAvailableFields = 4;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceiptPO_RESERVE_INVOICE_COMBOBOX);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceiptPO_RESERVE_INVOICE_COMBOBOX);
                    data.ResourceName = "APReserveInvoiceList";
                    break;
                // Item picker: binds ItemCode and appends DocumentSeries, WhsCode and then
                // BaseDocEntry, three parameters in that order.
                case QueryTypeEnum.GoodsReceiptPO_ADD_ITEM_COMBOBOX:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.GoodsReceiptPO_ADD_ITEM_COMBOBOX;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    data.BindField = "ItemCode";
                    data.CountAvailableFields = 4;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceiptPO_ADD_ITEM_COMBOBOX);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceiptPO_ADD_ITEM_COMBOBOX);
                    data.ResourceName = "AddNewPurchaseItemList";
                    break;
                // First of three bin location cases that share required fields, bind column, field
                // count, parameters and ResourceName BinLocationListForWarehouse. They differ only
                // in the query type used to tag the model and to read configuration.
                case QueryTypeEnum.GoodsReceipt_BIN_LOCATION_FOR_WAREHOUSE:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.GoodsReceipt_BIN_LOCATION_FOR_WAREHOUSE;
                    // Three required columns: AbsEntry, BinCode and OnHandQty. Only BinCode is
                    // bound, while AbsEntry and OnHandQty stay required columns of the query.
                    data.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    data.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    data.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    data.BindField = "BinCode";
                    data.CountAvailableFields = 4;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceipt_BIN_LOCATION_FOR_WAREHOUSE);
                    // Five parameters in this order: DocumentSeries, BaseDocEntry, BaseDocLineNum,
                    // WhsCode, ItemCode.
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceipt_BIN_LOCATION_FOR_WAREHOUSE);
                    data.ResourceName = "BinLocationListForWarehouse";
                    break;
                // Project picker: binds PrjCode and appends BaseDocEntry before WhsCode, the
                // reverse of the order the item picker uses for those two parameters.
                case QueryTypeEnum.STOCK_TRANSFER_PROJECT_COMBOBOX:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.STOCK_TRANSFER_PROJECT_COMBOBOX;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("PrjCode", "Project Code"));
                    data.BindField = "PrjCode";
                    data.CountAvailableFields = 4;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.STOCK_TRANSFER_PROJECT_COMBOBOX);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.STOCK_TRANSFER_PROJECT_COMBOBOX);
                    data.ResourceName = "ProjectList";
                    break;
                // Same settings as the goods receipt warehouse case apart from the query type key,
                // so its filters and SQL are read under their own key while ResourceName stays
                // WarehouseList.
                case QueryTypeEnum.GOOD_ISSUE_WAREHOUSE_COMBOBOX:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.GOOD_ISSUE_WAREHOUSE_COMBOBOX;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    data.BindField = "WhsCode";
                    data.CountAvailableFields = 4;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GOOD_ISSUE_WAREHOUSE_COMBOBOX);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GOOD_ISSUE_WAREHOUSE_COMBOBOX);
                    data.ResourceName = "WarehouseList";
                    break;
                // Second of the three bin location cases, with the same fields and five parameters
                // as the goods receipt bin location case, keyed by its own query type.
                case QueryTypeEnum.GOODS_ISSUE_BIN_LOCATION_FOR_WAREHOUSE:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.GOODS_ISSUE_BIN_LOCATION_FOR_WAREHOUSE;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    data.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    data.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    data.BindField = "BinCode";
                    data.CountAvailableFields = 4;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GOODS_ISSUE_BIN_LOCATION_FOR_WAREHOUSE);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GOODS_ISSUE_BIN_LOCATION_FOR_WAREHOUSE);
                    data.ResourceName = "BinLocationListForWarehouse";
                    break;
                // Third warehouse picker, again matching the other two in everything except the
                // query type key.
                case QueryTypeEnum.STOCK_TRANSFER_WAREHOUSE_COMBOBOX:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.STOCK_TRANSFER_WAREHOUSE_COMBOBOX;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    data.BindField = "WhsCode";
                    data.CountAvailableFields = 4;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.STOCK_TRANSFER_WAREHOUSE_COMBOBOX);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.STOCK_TRANSFER_WAREHOUSE_COMBOBOX);
                    data.ResourceName = "WarehouseList";
                    break;
                // Third bin location case, keyed by the stock transfer query type.
                case QueryTypeEnum.STOCK_TRANSFER_BIN_LOCATION_FOR_WAREHOUSE:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.STOCK_TRANSFER_BIN_LOCATION_FOR_WAREHOUSE;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    data.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    data.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    data.BindField = "BinCode";
                    data.CountAvailableFields = 4;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.STOCK_TRANSFER_BIN_LOCATION_FOR_WAREHOUSE);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.STOCK_TRANSFER_BIN_LOCATION_FOR_WAREHOUSE);
                    data.ResourceName = "BinLocationListForWarehouse";
                    break;
                // SU list case: binds Cde and appends six parameters, the most of any case. They
                // are DocumentSeries, WhsCode, ItemCode, BinCode, BaseDocEntry and BaseDocLineNum.
                case QueryTypeEnum.GoodsReceipt_SU_LIST_FOR_ITEM_WHSE:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.GoodsReceipt_SU_LIST_FOR_ITEM_WHSE;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                    data.BindField = "Cde";
                    // Six available fields, against four for the pickers and bin location lists.
                    data.CountAvailableFields = 6;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceipt_SU_LIST_FOR_ITEM_WHSE);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.BinCode);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceipt_SU_LIST_FOR_ITEM_WHSE);
                    data.ResourceName = "SUList";
                    break;
                // Existing SU list: same required field, bind column and field count as the
                // previous case. It adds no DocumentSeries and no base document parameters; only
                // WhsCode, ItemCode and BinCode are appended.
                case QueryTypeEnum.GoodsReceipt_EXISTING_SU_LIST:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.GoodsReceipt_EXISTING_SU_LIST;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                    data.BindField = "Cde";
                    data.CountAvailableFields = 6;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceipt_EXISTING_SU_LIST);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.BinCode);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GoodsReceipt_EXISTING_SU_LIST);
                    data.ResourceName = "ExistingSUList";
                    break;
                // Series list: two required columns, Series and SeriesName, with Series bound and
                // a field count of 2. It is the only case that appends SeriesObjectCode, placed
                // after DocumentSeries.
                case QueryTypeEnum.GOODS_ISSUE_SERIES_LIST_FOR_WHSE:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.GOODS_ISSUE_SERIES_LIST_FOR_WHSE;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("Series", "Series Code"));
                    data.RequiredFields.Add(new KeyValuePair<string, string>("SeriesName", "Series Name"));
                    data.BindField = "Series";
                    data.CountAvailableFields = 2;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GOODS_ISSUE_SERIES_LIST_FOR_WHSE);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.DocumentSeries);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.SeriesObjectCode);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GOODS_ISSUE_SERIES_LIST_FOR_WHSE);
                    data.ResourceName = "DocumentSeries";
                    break;
                // First-location case for non-managed items. None of the three first-location
                // cases sets BindField, so it keeps whatever value the model had after
                // construction and AddBaseParameters. Each declares BinCode as its one required
                // column with a field count of 1.
                case QueryTypeEnum.GOODSISSUE_FIRST_LOCATION_FOR_NON_MANAGED_ITEM:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.GOODSISSUE_FIRST_LOCATION_FOR_NON_MANAGED_ITEM;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    data.CountAvailableFields = 1;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GOODSISSUE_FIRST_LOCATION_FOR_NON_MANAGED_ITEM);
                    // Only WhsCode and ItemCode are appended; like the other first-location cases,
                    // no DocumentSeries is added.
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GOODSISSUE_FIRST_LOCATION_FOR_NON_MANAGED_ITEM);
                    data.ResourceName = "FirstLocationForNonManagedItem";
                    break;
                // Batch-managed variant: same BinCode field and count as the non-managed case. It
                // appends three parameters no other case uses, AllocUse, AdditionalColsInQuery and
                // OrderByQueryBatch, after WhsCode and ItemCode.
                case QueryTypeEnum.GOODSISSUE_FIRST_LOCATION_FOR_BATCH_MANAGED_ITEM:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.GOODSISSUE_FIRST_LOCATION_FOR_BATCH_MANAGED_ITEM;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    data.CountAvailableFields = 1;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GOODSISSUE_FIRST_LOCATION_FOR_BATCH_MANAGED_ITEM);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.AllocUse);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.AdditionalColsInQuery);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.OrderByQueryBatch);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GOODSISSUE_FIRST_LOCATION_FOR_BATCH_MANAGED_ITEM);
                    data.ResourceName = "FirstLocationForBatchManagedItem";
                    break;
                // Serial-managed variant: its parameter set is identical to the non-managed case;
                // only the query type key and ResourceName differ.
                case QueryTypeEnum.GOODSISSUE_FIRST_LOCATION_FOR_SERIAL_MANAGED_ITEM:
                    data.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                    data.QueryTypeEnum = QueryTypeEnum.GOODSISSUE_FIRST_LOCATION_FOR_SERIAL_MANAGED_ITEM;
                    data.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    data.CountAvailableFields = 1;
                    data.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GOODSISSUE_FIRST_LOCATION_FOR_SERIAL_MANAGED_ITEM);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.WhsCode);
                    data.AvailableParameters.Add(ExtraFieldSQL.Parameters.ItemCode);
                    data.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceiptPO, QueryTypeEnum.GOODSISSUE_FIRST_LOCATION_FOR_SERIAL_MANAGED_ITEM);
                    data.ResourceName = "FirstLocationForSerialManagedItem";
                    break;
            }
            // Reached whether or not a case matched, so an unlisted query type yields the partly
            // filled model rather than null or an exception.
            return data;
        }
        #endregion
    }
}
