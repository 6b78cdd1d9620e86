/*
 * Builds the definitions of named lookup lists as CustomQueryModel objects, in two groups:
 * receiving and picking lists, and dispatch-control lists. Each of the two methods creates a new
 * model, adds the shared base parameters, and then switches on the requested query type. A matched
 * case sets the transaction, query type, required result columns, bind column, field count,
 * parameter list and resource name. It also fills FilterParameters and SQLValue by reading saved
 * configuration through CustomQueryConfigReader.Manager, keyed by connection, transaction and
 * query type. The methods share no state with each other, and a query type without a case comes
 * back with only the base parameters.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.Tools.CustomQuery;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.ExtraFieldSQL;
using CylaLia.Tools.Documents;
using CylaLia.Connection;

namespace CylaLia.Base.CustomQuery.Configuration
{
    public partial class QueryTypeCreator
    {
        /// <summary>
        /// Builds the lookup-list definition for one receiving or picking query type. Every case
        /// here files its filter parameters and stored SQL under TransactionWMS.PurchavingDocument.
        /// Any query type without a case returns a model that holds only the base parameters, with
        /// no SQL, required fields or resource name.
        /// </summary>
        public CustomQueryModel SUQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // A fresh model is made on every call. The cases below only set its properties and add
            // to its RequiredFields and AvailableParameters collections, so what a caller gets
            // depends only on queryType and on the saved configuration behind conn.
            var model = new CustomQueryModel();
            // Base parameters are added before the switch, so each case's AvailableParameters come
            // after them, in the order they are added.
            AddBaseParameters(model);

            // Each matched case follows the same steps: transaction, query type, required columns,
            // bind column, field count, saved filter settings, extra parameters, saved SQL,
            // resource name. When adding a new case, keep TransactionWMS as the first step,
            // because both configuration reads use it.
            switch (queryType)
            {
                case QueryTypeEnum.SU:
                    {
                        // This must be set before the two configuration reads below, because both
                        // pass model.TransactionWMS as part of the lookup key. If it were set
                        // after them, they would read under the model's default transaction value.
                        model.TransactionWMS = TransactionWMS.PurchavingDocument;
                        // The query type is set from a literal that matches the case label, so it
                        // always equals the queryType argument. This means copying a case to a new
                        // label also needs this literal changed.
                        model.QueryTypeEnum = QueryTypeEnum.SU;
                        // Each required field is a pair: the key is the column name the stored SQL
                        // is expected to return, and the value is the descriptive label shown with
                        // it.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                        // In every case that sets it, BindField names one of the keys just added
                        // to RequiredFields, so renaming a required column means changing the bind
                        // field too.
                        model.BindField = "Cde";

                        // Field counts vary between cases: 6 for the two SU lists and the delivery
                        // list, 4 for most other lists, 2 for SULocationsList, and 1 for the three
                        // first-location queries.
                        model.CountAvailableFields = 6;
                        // Saved filter settings are looked up by transaction and query type, so SU
                        // and SUForPickOrder keep separate settings even though their definitions
                        // are otherwise the same.
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, queryType);
                        // These four parameters, DocumentSeries, WhsCode, ItemCode and BinCode,
                        // are the same ones SULocationsList adds, in the same order. They come
                        // after the base parameters, so the SU list offers the base set plus four.
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.ItemCode);
                        model.AvailableParameters.Add(Parameters.BinCode);
                        // The SQL read takes only the connection, the transaction and the query
                        // type, and not the parameter list. Its position after the parameter
                        // additions is therefore not required; only the TransactionWMS assignment
                        // has to come before it.
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);

                        // ResourceName is the only thing, apart from the query type, that sets
                        // this case apart from SUForPickOrder.
                        model.ResourceName = "SUList";

                        break;
                    }

                // This case repeats SU line for line: the same transaction, required column, bind
                // column, field count and four parameters. Its different query type gives it its
                // own saved filter settings and SQL.
                case QueryTypeEnum.SUForPickOrder:
                    {
                        model.TransactionWMS = TransactionWMS.PurchavingDocument;
                        model.QueryTypeEnum = QueryTypeEnum.SUForPickOrder;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                        model.BindField = "Cde";

                        model.CountAvailableFields = 6;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, queryType);
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.ItemCode);
                        model.AvailableParameters.Add(Parameters.BinCode);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);

                        // A separate resource name keeps this list's resources apart from the
                        // plain SU list, even though both lists bind on the same Cde column.
                        model.ResourceName = "SUListForPickOrder";

                        break;
                    }

                #region AddNewSalesItemList

                // The two AddNewSalesItemList variants add five parameters: DocumentSeries,
                // CardCode, BaseDocEntry, PickAbsEntry and WhsCode. Unlike the serial and batch
                // lists, they offer no BaseDocLineNum or PickLineNum, so their SQL cannot filter
                // by document line.
                case QueryTypeEnum.AddNewSalesItemListPF:
                    {
                        model.TransactionWMS = TransactionWMS.PurchavingDocument;
                        model.QueryTypeEnum = QueryTypeEnum.AddNewSalesItemListPF;
                        // The label "ItemCode from OITM" is the same one ItemsListWithQuantities
                        // uses for its ItemCode column.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                        model.BindField = "ItemCode";

                        // Four fields here, down from the six used by the SU lists.
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, queryType);
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.CardCode);
                        model.AvailableParameters.Add(Parameters.BaseDocEntry);
                        model.AvailableParameters.Add(Parameters.PickAbsEntry);
                        model.AvailableParameters.Add(Parameters.WhsCode);

                        // Same saved-SQL lookup as the other cases. Because the query type is part
                        // of the key, the PF and SAP variants can hold different SQL even though
                        // their parameter lists are the same.
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);

                        model.ResourceName = "AddNewSalesItemListPF";

                        break;
                    }

                // This is the same definition as AddNewSalesItemListPF, except for the query type
                // and resource name. Any change to required fields or parameters should be made in
                // both cases.
                case QueryTypeEnum.AddNewSalesItemListSAP:
                    {
                        model.TransactionWMS = TransactionWMS.PurchavingDocument;
                        model.QueryTypeEnum = QueryTypeEnum.AddNewSalesItemListSAP;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                        model.BindField = "ItemCode";

                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, queryType);
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.CardCode);
                        model.AvailableParameters.Add(Parameters.BaseDocEntry);
                        model.AvailableParameters.Add(Parameters.PickAbsEntry);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);

                        model.ResourceName = "AddNewSalesItemListSAP";

                        break;
                    }
                #endregion

                // WarehouseList adds the fewest parameters of the receiving cases: only
                // DocumentSeries on top of the base set. Its SQL can therefore be filtered only by
                // the base parameters and the document series.
                case QueryTypeEnum.WarehouseList:
                    {
                        model.TransactionWMS = TransactionWMS.PurchavingDocument;
                        model.QueryTypeEnum = QueryTypeEnum.WarehouseList;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                        model.BindField = "WhsCode";

                        // Four fields are shown, and WhsCode is both the single required column
                        // and the bound value.
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, queryType);
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);

                        model.ResourceName = "WarehouseList";

                        break;
                    }

                // This bin list adds five parameters: DocumentSeries, BaseDocEntry,
                // BaseDocLineNum, WhsCode and ItemCode. It has a line-number parameter but none of
                // CardCode, PickAbsEntry or PickLineNum.
                case QueryTypeEnum.BinLocationListForWarehouse:
                    {
                        model.TransactionWMS = TransactionWMS.PurchavingDocument;
                        model.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouse;
                        // A row of this list must return all three columns. BinCode is the bound
                        // value, while AbsEntry and OnHandQty are carried with it.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry","AbsEntry Bin Location"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                        model.BindField = "BinCode";

                        // The field count stays at 4 even though the list carries three required
                        // columns.
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, queryType);
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        // BaseDocEntry and BaseDocLineNum are added together here, as they are in
                        // the serial and batch lists, so the stored SQL can refer to both.
                        model.AvailableParameters.Add(Parameters.BaseDocEntry);
                        model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.ItemCode);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);

                        model.ResourceName = "BinLocationListForWarehouse";

                        break;
                    }

                // This is the only receiving or picking case that does not add DocumentSeries.
                // Beyond the base parameters, it offers just WhsCode and BinAbsEntry.
                case QueryTypeEnum.ItemsListWithQuantities:
                    {
                        model.TransactionWMS = TransactionWMS.PurchavingDocument;
                        model.QueryTypeEnum = QueryTypeEnum.ItemsListWithQuantities;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                        model.BindField = "ItemCode";

                        // Four fields are shown; ItemCode is the only required column and the
                        // bound value.
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, queryType);
                        // The bin is passed here as BinAbsEntry, not as the BinCode parameter that
                        // the SU lists use. A query written for one will not receive the other.
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.BinAbsEntry);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);

                        model.ResourceName = "ItemsListWithQuantities";

                        break;
                    }

                // SerialList and SerialListSAP share the same required columns and the same nine
                // parameters, in the same order. They differ only in the query type and the
                // resource name.
                case QueryTypeEnum.SerialList:
                    {
                        model.TransactionWMS = TransactionWMS.PurchavingDocument;
                        model.QueryTypeEnum = QueryTypeEnum.SerialList;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                        model.BindField = "DistNumber";

                        // Worked count: the base parameters come first, followed by the nine added
                        // below. A serial list therefore offers the base set plus nine, and
                        // ItemCode comes just before BinAbsEntry at the end.
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, queryType );
                        // DocumentSeries, CardCode, the two base-document parameters and the two
                        // pick parameters are added in pairs. After them come WhsCode, ItemCode
                        // and BinAbsEntry.
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.CardCode);
                        model.AvailableParameters.Add(Parameters.BaseDocEntry);
                        model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                        model.AvailableParameters.Add(Parameters.PickAbsEntry);
                        model.AvailableParameters.Add(Parameters.PickLineNum);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.ItemCode);
                        model.AvailableParameters.Add(Parameters.BinAbsEntry);
                        // Read after the nine parameters, using the same transaction and
                        // query-type key as the filter settings read above.
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);

                        // The resource name here does not match the enum name, so anything keyed
                        // by the resource name must use "SerialListForWhsAndItemPF".
                        model.ResourceName = "SerialListForWhsAndItemPF";

                        break;
                    }

                case QueryTypeEnum.SerialListSAP:
                    {
                        model.TransactionWMS = TransactionWMS.PurchavingDocument;
                        model.QueryTypeEnum = QueryTypeEnum.SerialListSAP;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                        model.BindField = "DistNumber";

                        // Same field count, bind column and required columns as SerialList, so a
                        // row from either serial query has the shape DistNumber, AbsEntry,
                        // OnHandQty.
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, queryType);
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.CardCode);
                        model.AvailableParameters.Add(Parameters.BaseDocEntry);
                        model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                        model.AvailableParameters.Add(Parameters.PickAbsEntry);
                        model.AvailableParameters.Add(Parameters.PickLineNum);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.ItemCode);
                        model.AvailableParameters.Add(Parameters.BinAbsEntry);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);

                        // As with SerialList, this resource name does not match the enum name, so
                        // resources for this list are found under "SerialListForWhsAndItemSAP".
                        model.ResourceName = "SerialListForWhsAndItemSAP";

                        break;
                    }

                // Batch lists need a fourth column, Loc, which holds either a bin code or a
                // warehouse code. This lets one query cover both bin-managed and non-bin-managed
                // warehouses.
                case QueryTypeEnum.BatchListSAP:
                    {
                        // Worked count: a batch list adds eleven parameters after the base set.
                        // These are the nine used by the serial lists, with BinAbsEntry before
                        // ItemCode, followed by WMSSettingQueueByBatch and
                        // StatusBatchForTransaction.
                        model.TransactionWMS = TransactionWMS.PurchavingDocument;
                        model.QueryTypeEnum = QueryTypeEnum.BatchListSAP;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                        model.BindField = "DistNumber";

                        // Four fields are shown, and the four required columns are DistNumber,
                        // AbsEntry, OnHandQty and Loc.
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS,queryType);
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.CardCode);
                        model.AvailableParameters.Add(Parameters.BaseDocEntry);
                        model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                        model.AvailableParameters.Add(Parameters.PickAbsEntry);
                        model.AvailableParameters.Add(Parameters.PickLineNum);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.BinAbsEntry);
                        model.AvailableParameters.Add(Parameters.ItemCode);
                        // Only the two batch lists offer the queue-by-batch setting and the
                        // batch-status parameter.
                        model.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                        model.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);

                        model.ResourceName = "BatchListForWhsAndItemSAP";

                        break;
                    }

                // This has the same definition as BatchListSAP, apart from the query type and
                // resource name. Note that here BinAbsEntry is added before ItemCode, which is the
                // reverse of the serial lists.
                case QueryTypeEnum.BatchListPF:
                    {
                        // The transaction is set first here as well, because both configuration
                        // reads below use it as part of their key.
                        model.TransactionWMS = TransactionWMS.PurchavingDocument;
                        model.QueryTypeEnum = QueryTypeEnum.BatchListPF;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                        model.BindField = "DistNumber";

                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS , queryType );
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.CardCode);
                        model.AvailableParameters.Add(Parameters.BaseDocEntry);
                        model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                        model.AvailableParameters.Add(Parameters.PickAbsEntry);
                        model.AvailableParameters.Add(Parameters.PickLineNum);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.BinAbsEntry);
                        model.AvailableParameters.Add(Parameters.ItemCode);
                        model.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                        model.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS , queryType );

                        // The batch resource names follow the serial naming pattern, ForWhsAndItem
                        // plus the variant suffix, rather than the enum names.
                        model.ResourceName = "BatchListForWhsAndItemPF";

                        break;
                    }

                case QueryTypeEnum.SULocationsList:
                    {
                        model.TransactionWMS = TransactionWMS.PurchavingDocument;
                        model.QueryTypeEnum = QueryTypeEnum.SULocationsList;
                        // This is the only list in this method that shows two available fields. It
                        // binds on the Location column.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("Location", "Bin Location"));

                        model.BindField = "Location";
                        model.CountAvailableFields = 2;
                        // The saved filter settings are read before any parameters are added, just
                        // as in every other case.
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS,queryType);
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.ItemCode);
                        model.AvailableParameters.Add(Parameters.BinCode);

                        // The saved SQL for SULocationsList must return a Location column, because
                        // that is the bound value.
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);
                        model.ResourceName = "SULocationsList";
                        break;
                    }

                // An unknown query type falls through with no TransactionWMS, so the model
                // returned here keeps its default transaction value.
                default:
                    break;

            }
            // The default case does not throw. For an unmatched type, the model comes back with
            // only what the constructor and AddBaseParameters gave it.
            return model;
        }

        // DISPATCH CONTROLL

        public CustomQueryModel GetDispatchControlQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // The same pattern as SUQueryTypeModel: a new model is created and the base parameters
            // are added before the switch, so any case parameters follow them.
            var model = new CustomQueryModel();
            AddBaseParameters(model);

            // These cases have no braces, and each ends with its own break. All of them use
            // TransactionWMS.DispachControl, so their saved filter settings and SQL are stored
            // under a different transaction from the receiving and picking lists.
            switch (queryType)
            {
           
                // This delivery list adds no parameters of its own. It offers only the base
                // parameters added above.
                case QueryTypeEnum.DeliveryListDispachControl:
                    // The transaction is set before the two reads below for the same reason as in
                    // the SU case: both reads use model.TransactionWMS as part of their key.
                    model.TransactionWMS = TransactionWMS.DispachControl;
                    model.QueryTypeEnum =  QueryTypeEnum.DeliveryListDispachControl;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from ODLN"));
                    model.BindField = "DocEntry";
                    // Six fields, the same count as the SU lists, with DocEntry as the only
                    // required column and the bound value.
                    model.CountAvailableFields = 6;
                    // Because this case adds no parameters of its own, its saved filter settings
                    // and SQL can rely only on the base parameters.
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, queryType);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);
                    model.ResourceName = "DeliveryListDispachControl";

                    break;

                // The three first-location cases never assign BindField, so it keeps whatever
                // value the model has after construction and AddBaseParameters.
                case QueryTypeEnum.FirstLocationForNonManagedItem:

                    // The three first-location cases share their transaction, their single
                    // required BinCode column, a field count of 1, and the WhsCode and ItemCode
                    // parameters. Only the batch-managed variant adds more parameters.
                    model.TransactionWMS = TransactionWMS.DispachControl;
                    model.QueryTypeEnum =  QueryTypeEnum.FirstLocationForNonManagedItem;
                    
                    // BinCode is required here but is not set as the bind field, unlike the bin
                    // list in SUQueryTypeModel, which binds on BinCode.
                    model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    // Only one field is shown for each first-location query: the bin code of the
                    // location the item is picked from.
                    model.CountAvailableFields = 1;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, queryType);
                    // WhsCode and ItemCode come right after the base parameters, in the same order
                    // in all three first-location cases.
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);
                    model.ResourceName = "FirstLocationForNonManagedItem";
                    break;

                // Worked count: the batch-managed variant adds five parameters after the base set:
                // WhsCode, ItemCode, AllocUse, AdditionalColsInQuery and OrderByQueryBatch. The
                // other two first-location cases add two.
                case QueryTypeEnum.FirstLocationForBatchManagedItem:
                    model.TransactionWMS = TransactionWMS.DispachControl;
                    model.QueryTypeEnum =  QueryTypeEnum.FirstLocationForBatchManagedItem;
            
                    model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    model.CountAvailableFields = 1;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, queryType);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    // Only the batch-managed variant offers allocation use, extra query columns
                    // and a batch sort order.
                    model.AvailableParameters.Add(Parameters.AllocUse);
                    model.AvailableParameters.Add(Parameters.AdditionalColsInQuery);
                    model.AvailableParameters.Add(Parameters.OrderByQueryBatch);

                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);
                    model.ResourceName = "FirstLocationForBatchManagedItem";
                    break;

                // The serial-managed variant matches the non-managed one in every step except its
                // query type and resource name. Its saved SQL is still stored separately under its
                // own query type.
                case QueryTypeEnum.FirstLocationForSerialManagedItem:

                    model.TransactionWMS = TransactionWMS.DispachControl;
                    model.QueryTypeEnum = QueryTypeEnum.FirstLocationForSerialManagedItem;
            
                    model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    model.CountAvailableFields = 1;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, queryType);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, queryType);
                    model.ResourceName = "FirstLocationForSerialManagedItem";

                    break;

                // Any query type without a dispatch-control case returns only the base parameters,
                // with no SQL.
                default:
                    break;
            }

            // As in SUQueryTypeModel, an unmatched query type still returns a model rather than
            // failing. That model holds only what the constructor and AddBaseParameters gave it.
            return model;
        }

    }
}
