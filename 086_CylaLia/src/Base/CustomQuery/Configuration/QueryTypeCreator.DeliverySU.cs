/*
 * Builds the custom-query configuration model for one query type used by the WMSDOCK_TAKEOVER
 * transaction. It starts from a fresh model and adds base parameters. A switch on the requested
 * type then fills in the required result columns, the bind column, the field count, the extra
 * parameters and the resource name. It also loads the stored filter parameters and SQL text for
 * that transaction and type through the shared CustomQueryConfigReader.Manager. The connection is
 * used only for those two reads, and nothing is kept between calls, so each call returns an
 * independent model.
 */
using System.Collections.Generic;
using CylaLia.Connection;
using CylaLia.Tools;
using CylaLia.Tools.CustomQuery;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;
using CylaLia.Tools.ExtraFieldSQL;

namespace CylaLia.Base.CustomQuery.Configuration
{
    public partial class QueryTypeCreator
    {

        /// <summary>
        /// Returns a new model on every call. If queryType matches no case, the switch does
        /// nothing, so no configuration read is made through conn. The caller then gets a model
        /// holding only what AddBaseParameters set, with TransactionWMS, BindField and ResourceName
        /// left at their defaults.
        /// </summary>
        public CustomQueryModel GetDeliverySUQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // A new model is built per call, so adding to its RequiredFields and
            // AvailableParameters lists cannot leak into models returned earlier.
            CustomQueryModel model = new CustomQueryModel();
            // Runs before the switch, so every case builds on the base parameters. The per-case
            // AvailableParameters.Add calls come after whatever this step put in.
            AddBaseParameters(model);
            // Every case below sets TransactionWMS to WMSDOCK_TAKEOVER. Cases differ only in their
            // column lists, parameter lists, field count and resource name.
            switch (queryType)
            {
                    // This case adds no AvailableParameters, so the model offers only the base
                    // parameters. That is the single difference from
                    // WarehouseListWithoutWMSSettings apart from the enum value.
                    case QueryTypeEnum.WarehouseList:
                        model.TransactionWMS = TransactionWMS.WMSDOCK_TAKEOVER;
                        model.QueryTypeEnum = QueryTypeEnum.WarehouseList;
                        // Each RequiredFields entry pairs a result column name (key) with a
                        // human-readable description (value). BindField below always names one of
                        // these keys.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                        model.BindField = "WhsCode";
                        // CountAvailableFields is 4 for most cases here. The exceptions are SUList
                        // (6) and SULocationsList (2).
                        model.CountAvailableFields = 4;
                        // The reader is keyed by model.TransactionWMS and model.QueryTypeEnum.
                        // Both must be assigned above before this call, or the lookup would use
                        // the model's defaults instead of this case's values.
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                        // The SQL text comes from stored configuration for the same transaction
                        // and type pair. This method supplies no default query when nothing is
                        // stored.
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        // This resource name is shared with WarehouseListWithoutWMSSettings, so
                        // both query types resolve to the same "WarehouseList" resource.
                        model.ResourceName = "WarehouseList";
                        break;
                    // Same columns, bind field and field count as WarehouseList. The only
                    // additions are DocumentSeries as a parameter and its own enum value for the
                    // config lookup.
                    case QueryTypeEnum.WarehouseListWithoutWMSSettings:
                        model.TransactionWMS = TransactionWMS.WMSDOCK_TAKEOVER;
                        model.QueryTypeEnum = QueryTypeEnum.WarehouseListWithoutWMSSettings;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                        model.BindField = "WhsCode";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                        // This parameter is added after the filter parameters are read, so the
                        // order of these two steps does not affect the reader call.
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "WarehouseList";
                        break;
                    // The only case here with two required columns where the bind column is a
                    // numeric-looking entry key rather than a code.
                    case QueryTypeEnum.BinLocationListForWMSWarehouse:
                        model.TransactionWMS = TransactionWMS.WMSDOCK_TAKEOVER;
                        model.QueryTypeEnum = QueryTypeEnum.BinLocationListForWMSWarehouse;
                        // Two columns are required. AbsEntry is bound, and BinCode is also
                        // expected in the result.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                        model.BindField = "AbsEntry";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                        // WhsCode is the only extra parameter for this type.
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        // The resource name differs from the enum name
                        // ("BinLocationListForWarehouse" vs "BinLocationListForWMSWarehouse").
                        // Lookups by resource must use this string.
                        model.ResourceName = "BinLocationListForWarehouse";
                        break;

                    // The PF and SAP item-list variants are configured identically. They differ
                    // only in the enum value, which selects separate stored filters and SQL, and
                    // in the resource name.
                    case QueryTypeEnum.AddNewInventoryItemListPF:
                        model.TransactionWMS = TransactionWMS.WMSDOCK_TAKEOVER;
                        model.QueryTypeEnum = QueryTypeEnum.AddNewInventoryItemListPF;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                        model.BindField = "ItemCode";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                        // Three parameters, in this order: DocumentSeries, BaseDocEntry, WhsCode.
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.BaseDocEntry);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "AddNewInventoryItemListPF";
                        break;
                    // Mirror of AddNewInventoryItemListPF, with the same column and the same three
                    // parameters in the same order.
                    case QueryTypeEnum.AddNewInventoryItemListSAP:
                        model.TransactionWMS = TransactionWMS.WMSDOCK_TAKEOVER;
                        model.QueryTypeEnum = QueryTypeEnum.AddNewInventoryItemListSAP;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                        model.BindField = "ItemCode";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.BaseDocEntry);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "AddNewInventoryItemListSAP";
                        break;
                    // The serial-list cases are wrapped in braces, which only scopes the block.
                    // Their behaviour matches the unbraced cases.
                    case QueryTypeEnum.SerialListForWhsAndItemPF:
                        {
                            model.TransactionWMS = TransactionWMS.WMSDOCK_TAKEOVER;
                            model.QueryTypeEnum = QueryTypeEnum.SerialListForWhsAndItemPF;
                            // Three columns are required: DistNumber (bound), AbsEntry and
                            // OnHandQty.
                            model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                            model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                            model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                            model.BindField = "DistNumber";
                            model.CountAvailableFields = 4;
                            model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                            // Nine parameters are added. The serial cases list ItemCode before
                            // BinAbsEntry, while the batch cases below list BinAbsEntry before
                            // ItemCode.
                            model.AvailableParameters.Add(Parameters.DocumentSeries);
                            model.AvailableParameters.Add(Parameters.CardCode);
                            model.AvailableParameters.Add(Parameters.BaseDocEntry);
                            model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                            model.AvailableParameters.Add(Parameters.PickAbsEntry);
                            model.AvailableParameters.Add(Parameters.PickLineNum);
                            model.AvailableParameters.Add(Parameters.WhsCode);
                            model.AvailableParameters.Add(Parameters.ItemCode);
                            model.AvailableParameters.Add(Parameters.BinAbsEntry);
                            model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                            model.ResourceName = "SerialListForWhsAndItemPF";
                            break;
                        }
                    // Same columns and the same nine parameters in the same order as
                    // SerialListForWhsAndItemPF. Only the enum value and resource name change.
                    case QueryTypeEnum.SerialListForWhsAndItemSAP:
                        {
                            model.TransactionWMS = TransactionWMS.WMSDOCK_TAKEOVER;
                            model.QueryTypeEnum = QueryTypeEnum.SerialListForWhsAndItemSAP;
                            model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                            model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                            model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                            model.BindField = "DistNumber";
                            model.CountAvailableFields = 4;
                            model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                            model.AvailableParameters.Add(Parameters.DocumentSeries);
                            model.AvailableParameters.Add(Parameters.CardCode);
                            model.AvailableParameters.Add(Parameters.BaseDocEntry);
                            model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                            model.AvailableParameters.Add(Parameters.PickAbsEntry);
                            model.AvailableParameters.Add(Parameters.PickLineNum);
                            model.AvailableParameters.Add(Parameters.WhsCode);
                            model.AvailableParameters.Add(Parameters.ItemCode);
                            model.AvailableParameters.Add(Parameters.BinAbsEntry);
                            model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                            model.ResourceName = "SerialListForWhsAndItemSAP";
                            break;
                        }
                    // The batch lists extend the serial setup. They add a fourth required column,
                    // Loc, and two more parameters, WMSSettingQueueByBatch and
                    // StatusBatchForTransaction, for eleven parameters in total.
                    case QueryTypeEnum.BatchListForWhsAndItemSAP:
                        {
                            model.TransactionWMS = TransactionWMS.WMSDOCK_TAKEOVER;
                            model.QueryTypeEnum = QueryTypeEnum.BatchListForWhsAndItemSAP;
                            model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                            model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                            model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                            // The description says Loc carries either a bin code or a warehouse
                            // code, so a single column serves both cases.
                            model.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                            model.BindField = "DistNumber";
                            model.CountAvailableFields = 4;
                            model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                            model.AvailableParameters.Add(Parameters.DocumentSeries);
                            model.AvailableParameters.Add(Parameters.CardCode);
                            model.AvailableParameters.Add(Parameters.BaseDocEntry);
                            model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                            model.AvailableParameters.Add(Parameters.PickAbsEntry);
                            model.AvailableParameters.Add(Parameters.PickLineNum);
                            model.AvailableParameters.Add(Parameters.WhsCode);
                            model.AvailableParameters.Add(Parameters.BinAbsEntry);
                            model.AvailableParameters.Add(Parameters.ItemCode);
                            // These two parameters appear only in the batch cases of this method.
                            model.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                            model.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                            model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                            model.ResourceName = "BatchListForWhsAndItemSAP";
                            break;
                        }
                    // Mirror of BatchListForWhsAndItemSAP, with the same four columns and eleven
                    // parameters in the same order.
                    case QueryTypeEnum.BatchListForWhsAndItemPF:
                        {
                            model.TransactionWMS = TransactionWMS.WMSDOCK_TAKEOVER;
                            model.QueryTypeEnum = QueryTypeEnum.BatchListForWhsAndItemPF;
                            model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                            model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                            model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                            model.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                            model.BindField = "DistNumber";
                            model.CountAvailableFields = 4;
                            model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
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
                            model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                            model.ResourceName = "BatchListForWhsAndItemPF";
                            break;
                        }

                    // Unlike the item lists above, this case has no PF/SAP pair. Its three
                    // parameters come in a different order: DocumentSeries, WhsCode, BaseDocEntry.
                    case QueryTypeEnum.AddNewPurchaseItemList:
                        model.TransactionWMS = TransactionWMS.WMSDOCK_TAKEOVER;
                        model.QueryTypeEnum = QueryTypeEnum.AddNewPurchaseItemList;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                        model.BindField = "ItemCode";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.BaseDocEntry);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "AddNewPurchaseItemList";
                        break;

                    // The bind column here is "Cde", not a longer code name. Result sets for this
                    // type must expose exactly that column name.
                    case QueryTypeEnum.SUList:
                        model.TransactionWMS = TransactionWMS.WMSDOCK_TAKEOVER;
                        model.QueryTypeEnum = QueryTypeEnum.SUList;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                        model.BindField = "Cde";
                        // The highest field count in this method, 6, against 4 for most other
                        // types.
                        model.CountAvailableFields = 6;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                        // The four parameters are DocumentSeries, WhsCode, ItemCode and BinCode.
                        // SULocationsList uses the same four in the same order.
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.ItemCode);
                        model.AvailableParameters.Add(Parameters.BinCode);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "SUList";

                        break;
                    // The sales item lists add CardCode and PickAbsEntry to the item-list
                    // parameters. They do not include BaseDocLineNum or PickLineNum.
                    case QueryTypeEnum.AddNewSalesItemListPF:
                        model.TransactionWMS = TransactionWMS.WMSDOCK_TAKEOVER;
                        model.QueryTypeEnum = QueryTypeEnum.AddNewSalesItemListPF;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                        model.BindField = "ItemCode";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.CardCode);
                        model.AvailableParameters.Add(Parameters.BaseDocEntry);
                        model.AvailableParameters.Add(Parameters.PickAbsEntry);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "AddNewSalesItemListPF";
                        break;
                    // Mirror of AddNewSalesItemListPF, with the same column and the same five
                    // parameters in the same order.
                    case QueryTypeEnum.AddNewSalesItemListSAP:
                        model.TransactionWMS = TransactionWMS.WMSDOCK_TAKEOVER;
                        model.QueryTypeEnum = QueryTypeEnum.AddNewSalesItemListSAP;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                        model.BindField = "ItemCode";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.CardCode);
                        model.AvailableParameters.Add(Parameters.BaseDocEntry);
                        model.AvailableParameters.Add(Parameters.PickAbsEntry);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "AddNewSalesItemListSAP";
                        break;
                    // Shares its parameter list with SUList but binds on a single "Location"
                    // column.
                    case QueryTypeEnum.SULocationsList:
                        model.TransactionWMS = TransactionWMS.WMSDOCK_TAKEOVER;
                        model.QueryTypeEnum = QueryTypeEnum.SULocationsList;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("Location", "Bin Location"));
                        model.BindField = "Location";
                        // The lowest field count in this method, 2.
                        model.CountAvailableFields = 2;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.ItemCode);
                        model.AvailableParameters.Add(Parameters.BinCode);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "SULocationsList";
                        break;
            }
            // The model is returned whether or not a case matched. Callers that need the SQL must
            // check SQLValue themselves, because no error is raised for an unknown type.
            return model;
        }
    }
}
