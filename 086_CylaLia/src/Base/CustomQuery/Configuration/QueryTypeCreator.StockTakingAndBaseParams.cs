/*
 * Builds the custom-query descriptions for stock counting, item, serial, batch, storage-unit and
 * serialization lookups as part of the partial QueryTypeCreator class. Both builder methods follow
 * the same path. They create an empty CustomQueryModel, call AddBaseParameters so the six shared
 * parameters come first, then use a switch on the query type to set the transaction, required
 * columns, bind column, field count and resource name. They also append any extra parameters and
 * fetch the stored filter parameters and SQL through CustomQueryConfigReader.Manager. No state is
 * kept between calls, and each call returns a new model.
 */
using CylaLia.Connection;
using CylaLia.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Tools.Documents;
using CylaLia.Tools.ExtraFieldSQL;
using CylaLia.Tools.CustomQuery;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Base.CustomQuery.Configuration;

namespace CylaLia.Base.CustomQuery.Configuration
{
    public partial class QueryTypeCreator
    {

        /// <summary>
        /// Returns a model for the stock-count, warehouse, bin, item, serial, batch, storage-unit
        /// and sales-item query types. A query type with no case here gets no default branch. It
        /// comes back with only the six base parameters and whatever defaults CustomQueryModel
        /// gives its other members, so adding a new type means adding a case.
        /// </summary>
        public CustomQueryModel GetStockTakingQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            CustomQueryModel model = new CustomQueryModel();
            // Runs before the switch so the base parameters always sit at the front of
            // AvailableParameters, with case-specific ones appended after. For example,
            // BinLocationListForWarehouse ends with six base entries plus WhsCode, seven in total.
            AddBaseParameters(model);

            // Each case sets the same group of members. The transaction passed to both config
            // reads is the same value assigned to model.TransactionWMS, so the stored filter and
            // SQL are looked up under that pair of transaction and query type.
            switch (queryType) 
            {
                // Lists stock counts keyed by DocEntry, with no parameters beyond the base six.
                case QueryTypeEnum.StockCountList:
                    model.TransactionWMS = TransactionWMS.StockCount;
                    model.QueryTypeEnum = QueryTypeEnum.StockCountList;
                    // RequiredFields pairs a column name (key) with a readable label (value). Here
                    // both are DocEntry, and BindField names the same column.
                    model.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry"));
                    model.BindField = "DocEntry";
                    model.CountAvailableFields = 4;
                    // FilterParameters and SQLValue come from two separate reads on the same
                    // connection with identical transaction and query-type arguments. Both must
                    // exist in stored configuration under StockCount and StockCountList for this
                    // type to be usable.
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.StockCount, QueryTypeEnum.StockCountList);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.StockCount, QueryTypeEnum.StockCountList);
                    // The resource name does not match the enum name here: StockCountList maps to
                    // StockCountingList. The next case likewise maps StockCountListWms to
                    // StockCountingWmsList.
                    model.ResourceName = "StockCountingList";
                    break;

                // Same shape as the previous case, but rows are identified by Code rather than
                // DocEntry, and the config is read under StockCountListWms.
                case QueryTypeEnum.StockCountListWms:
                    model.TransactionWMS = TransactionWMS.StockCount;
                    model.QueryTypeEnum = QueryTypeEnum.StockCountListWms;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("Code", "Code"));
                    model.BindField = "Code";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.StockCount, QueryTypeEnum.StockCountListWms);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.StockCount, QueryTypeEnum.StockCountListWms);
                    model.ResourceName = "StockCountingWmsList";
                    break;

                // Warehouse lookup bound to WhsCode; the label Warehouse Code is only the
                // descriptive value of the required-field pair.
                case QueryTypeEnum.WarehouseList:
                    model.TransactionWMS = TransactionWMS.StockCount;
                    model.QueryTypeEnum = QueryTypeEnum.WarehouseList;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    model.BindField = "WhsCode";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.StockCount, QueryTypeEnum.WarehouseList);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.StockCount, QueryTypeEnum.WarehouseList);
                    model.ResourceName = "WarehouseList";
                    break;

                // The only stock-count case with two required columns: AbsEntry is the bind
                // column, and BinCode is also required in the result.
                case QueryTypeEnum.BinLocationListForWarehouse:
                    model.TransactionWMS = TransactionWMS.StockCount;
                    model.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouse;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    model.BindField = "AbsEntry";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.StockCount, QueryTypeEnum.BinLocationListForWarehouse);
                    // Appended after the filter read, so WhsCode is the seventh parameter,
                    // following the six base ones.
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.StockCount, QueryTypeEnum.BinLocationListForWarehouse);
                    model.ResourceName = "BinLocationListForWarehouse";
                    break;

                // Item list bound to ItemCode, offering document series, base document entry and
                // warehouse. That gives nine available parameters in total.
                case QueryTypeEnum.AddNewInventoryItemListPF:
                    model.TransactionWMS = TransactionWMS.StockCount;
                    model.QueryTypeEnum = QueryTypeEnum.AddNewInventoryItemListPF;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    model.BindField = "ItemCode";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.StockCount, QueryTypeEnum.AddNewInventoryItemListPF);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.StockCount, QueryTypeEnum.AddNewInventoryItemListPF);
                    model.ResourceName = "AddNewInventoryItemListPF";
                    break;

                // Identical to the PF case except for the enum value used as config key and the
                // resource name. The same holds for each PF/SAP pair below.
                case QueryTypeEnum.AddNewInventoryItemListSAP:
                    model.TransactionWMS = TransactionWMS.StockCount;
                    model.QueryTypeEnum = QueryTypeEnum.AddNewInventoryItemListSAP;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    model.BindField = "ItemCode";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.StockCount, QueryTypeEnum.AddNewInventoryItemListSAP);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.StockCount, QueryTypeEnum.AddNewInventoryItemListSAP);
                    model.ResourceName = "AddNewInventoryItemListSAP";
                    break;

                // Although built by the stock-taking method, this and the remaining cases in this
                // switch use TransactionWMS.GoodsReceipt. That value is used both on the model and
                // as the key for reading its filter and SQL.
                case QueryTypeEnum.SerialListForWhsAndItemPF:
                    model.TransactionWMS = TransactionWMS.GoodsReceipt;
                    model.QueryTypeEnum = QueryTypeEnum.SerialListForWhsAndItemPF;
                    // Three required columns are set. DistNumber is the bind column, and AbsEntry
                    // and OnHandQty must also come back from the stored SQL.
                    model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    model.BindField = "DistNumber";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.SerialListForWhsAndItemPF);
                    // Nine extra parameters on top of the base six give fifteen in total. The last
                    // three are added in the order WhsCode, ItemCode, BinAbsEntry.
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.CardCode);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    model.AvailableParameters.Add(Parameters.PickAbsEntry);
                    model.AvailableParameters.Add(Parameters.PickLineNum);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.AvailableParameters.Add(Parameters.BinAbsEntry);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.SerialListForWhsAndItemPF);
                    model.ResourceName = "SerialListForWhsAndItemPF";
                    break;

                // Same configuration as SerialListForWhsAndItemPF, read under the SAP query type
                // and resource name.
                case QueryTypeEnum.SerialListForWhsAndItemSAP:
                    model.TransactionWMS = TransactionWMS.GoodsReceipt;
                    model.QueryTypeEnum = QueryTypeEnum.SerialListForWhsAndItemSAP;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    model.BindField = "DistNumber";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.SerialListForWhsAndItemSAP);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.CardCode);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    model.AvailableParameters.Add(Parameters.PickAbsEntry);
                    model.AvailableParameters.Add(Parameters.PickLineNum);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.AvailableParameters.Add(Parameters.BinAbsEntry);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.SerialListForWhsAndItemSAP);
                    model.ResourceName = "SerialListForWhsAndItemSAP";
                    break;

                // Batch variant of the serial lookup. It adds a fourth required column, Loc,
                // labelled as holding a bin code or warehouse code.
                case QueryTypeEnum.BatchListForWhsAndItemSAP:
                    model.TransactionWMS = TransactionWMS.GoodsReceipt;
                    model.QueryTypeEnum = QueryTypeEnum.BatchListForWhsAndItemSAP;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    // Loc is required alongside DistNumber, AbsEntry and OnHandQty; DistNumber
                    // stays the bind column.
                    model.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                    model.BindField = "DistNumber";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.BatchListForWhsAndItemSAP);
                    // Unlike the serial cases, BinAbsEntry is added before ItemCode here. The two
                    // batch-specific parameters follow.
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.CardCode);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    model.AvailableParameters.Add(Parameters.PickAbsEntry);
                    model.AvailableParameters.Add(Parameters.PickLineNum);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.BinAbsEntry);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    
                    // These two parameters appear only in the batch cases. With them the list
                    // holds 6 base plus 11 extra, seventeen parameters in total.
                    model.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    model.AvailableParameters.Add(Parameters.StatusBatchForTransaction);


                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.BatchListForWhsAndItemSAP);
                    model.ResourceName = "BatchListForWhsAndItemSAP";
                    break;

                // Mirror of BatchListForWhsAndItemSAP with the same required columns and the same
                // parameter order, keyed by the PF query type.
                case QueryTypeEnum.BatchListForWhsAndItemPF:
                    model.TransactionWMS = TransactionWMS.GoodsReceipt;
                    model.QueryTypeEnum = QueryTypeEnum.BatchListForWhsAndItemPF;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                    model.BindField = "DistNumber";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.BatchListForWhsAndItemPF);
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


                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.BatchListForWhsAndItemPF);
                    model.ResourceName = "BatchListForWhsAndItemPF";
                    break;

                // Purchase item list bound to ItemCode. Its three extra parameters are added as
                // DocumentSeries, WhsCode, BaseDocEntry, a different order from the inventory item
                // lists.
                case QueryTypeEnum.AddNewPurchaseItemList:
                    model.TransactionWMS = TransactionWMS.GoodsReceipt;
                    model.QueryTypeEnum = QueryTypeEnum.AddNewPurchaseItemList;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    model.BindField = "ItemCode";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.AddNewPurchaseItemList);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.AddNewPurchaseItemList);
                    model.ResourceName = "AddNewPurchaseItemList";
                    break;

                // Storage-unit list bound to the column Cde. Its parameters include BinCode, which
                // no other case in this file adds.
                case QueryTypeEnum.SUList:
                    model.TransactionWMS = TransactionWMS.GoodsReceipt;
                    model.QueryTypeEnum = QueryTypeEnum.SUList;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                    model.BindField = "Cde";
                    // The only case in this method with CountAvailableFields set to 6; every other
                    // case here uses 4.
                    model.CountAvailableFields = 6;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.SUList);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.AvailableParameters.Add(Parameters.BinCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.SUList);
                    model.ResourceName = "SUList";
                    break;

                // Sales item list that adds CardCode and PickAbsEntry next to series, base entry
                // and warehouse, for eleven parameters in total.
                case QueryTypeEnum.AddNewSalesItemListPF:
                    model.TransactionWMS = TransactionWMS.GoodsReceipt;
                    model.QueryTypeEnum = QueryTypeEnum.AddNewSalesItemListPF;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    model.BindField = "ItemCode";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.AddNewSalesItemListPF);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.CardCode);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.PickAbsEntry);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.AddNewSalesItemListPF);
                    model.ResourceName = "AddNewSalesItemListPF";
                    break;

                // Same configuration as AddNewSalesItemListPF, keyed and named by the SAP query
                // type.
                case QueryTypeEnum.AddNewSalesItemListSAP:
                    model.TransactionWMS = TransactionWMS.GoodsReceipt;
                    model.QueryTypeEnum = QueryTypeEnum.AddNewSalesItemListSAP;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    model.BindField = "ItemCode";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.AddNewSalesItemListSAP);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.CardCode);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.PickAbsEntry);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReceipt, QueryTypeEnum.AddNewSalesItemListSAP);
                    model.ResourceName = "AddNewSalesItemListSAP";
                    break;
            }
           
            // Returned even when no case matched, so callers receive a partly filled model rather
            // than null.
            return model;
        }

        /// <summary>
        /// Builds models for the serialization query types in the same way as the stock-taking
        /// builder. It is internal, so only code in the same assembly can reach it.
        /// </summary>
        internal CustomQueryModel GetSerializationInfoQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            CustomQueryModel model = new CustomQueryModel();
            // Base parameters are added first here as well. For SerializationDataDetails they are
            // the only parameters the model gets.
            AddBaseParameters(model);

            switch (queryType)
            {
                // Config for this case is read under TransactionWMS.Serialization rather than
                // StockCount or GoodsReceipt.
                case QueryTypeEnum.SerializationInfoList:
                    model.TransactionWMS = TransactionWMS.Serialization;
                    model.QueryTypeEnum = QueryTypeEnum.SerializationInfoList;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    // BindField and RequiredFields are set independently here. The single required
                    // column is WhsCode, while rows bind by the column Code.
                    model.BindField = "Code";
                    // Eight is the highest CountAvailableFields value set anywhere in this file.
                    model.CountAvailableFields = 8;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.Serialization, QueryTypeEnum.SerializationInfoList);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.Serialization, QueryTypeEnum.SerializationInfoList);
                    model.ResourceName = "SerializationInfoList";
                    break;

                // Detail query that declares no required columns and no extra parameters, bound to
                // SerialCode.
                case QueryTypeEnum.SerializationDataDetails:
                    model.TransactionWMS = TransactionWMS.Serialization;
                    model.QueryTypeEnum = QueryTypeEnum.SerializationDataDetails;                   
                    model.BindField = "SerialCode";
                    // Zero is set explicitly, unlike the positive counts used by every other case
                    // in this file.
                    model.CountAvailableFields = 0;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.Serialization, QueryTypeEnum.SerializationDataDetails);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.Serialization, QueryTypeEnum.SerializationDataDetails);
                    model.ResourceName = "SerializationDataDetails";
                    break;
            }

            // As in the other builder, an unmatched query type yields a model carrying only the
            // base parameters.
            return model;
        }
        /// <summary>
        /// Appends the six parameters shared by every model built in this file. Both builders call
        /// it on a freshly created model before the switch, so each model starts with these entries
        /// exactly once.
        /// </summary>
        private void AddBaseParameters(CustomQueryModel model)
        {
            // The order of these calls fixes the first six positions of AvailableParameters: Guid,
            // TransactionWMS, UserId, UserNameSAP, UserNameWMS, DeviceId.
            model.AvailableParameters.Add(Parameters.Guid);
            model.AvailableParameters.Add(Parameters.TransactionWMS);
            model.AvailableParameters.Add(Parameters.UserId);
            model.AvailableParameters.Add(Parameters.UserNameSAP);
            model.AvailableParameters.Add(Parameters.UserNameWMS);
            model.AvailableParameters.Add(Parameters.DeviceId);
        }
    }
}
