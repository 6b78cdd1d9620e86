/*
 * Builds the configuration model for one query type of the Common transaction: the result columns
 * a custom query must return, the column used for binding, the parameters the query may reference,
 * and the filter parameters and SQL text read from stored configuration through the given
 * connection. Each call starts a new model, applies the shared base parameters, and then fills the
 * rest in a switch on the requested type. Eight query types are handled. Any other type gets a
 * model holding only what AddBaseParameters put there.
 */
using CylaLia.Tools.CustomQuery;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;
using CylaLia.Tools.ExtraFieldSQL;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.CustomQuery.Configuration
{
    public partial class QueryTypeCreator
    {

        /// <summary>
        /// Returns a new CustomQueryModel for queryType. The connection is used only for the two
        /// configuration reads in each handled case, so an unhandled type causes no configuration
        /// reads.
        /// </summary>
        public CustomQueryModel GetSUCreatorQueryTypeModel(CylaLia.Connection.WMSConnection conn, QueryTypeEnum queryType)
        {
            // A fresh model per call, so nothing set for one query type carries over to another.
            CustomQueryModel RetValue = new CustomQueryModel();
            // Runs before the switch, so every model gets the base parameters, including one for
            // an unhandled type. The Add calls in the cases append after whatever this step placed
            // in the collections.
            AddBaseParameters(RetValue);

            // Every case sets TransactionWMS to Common and QueryTypeEnum to its own label. The
            // pair then serves as the key for both configuration reads in that case.
            switch (queryType)
            {
                case QueryTypeEnum.Warehouses:
                    RetValue.TransactionWMS = TransactionWMS.Common;
                    RetValue.QueryTypeEnum = QueryTypeEnum.Warehouses;

                    // Each required field is a pair of column name and description. Here the only
                    // column is WhsCode, which is also the bind column.
                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    RetValue.BindField = "WhsCode";
                    // Every handled case sets this count to 4, whatever the number of required
                    // fields it declares.
                    RetValue.CountAvailableFields = 4;
                    // Filter parameters and SQL text come from configuration for the same (Common,
                    // query type) pair, so each query type keeps its own stored settings.
                    RetValue.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.Common, QueryTypeEnum.Warehouses);
                    RetValue.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.Common, QueryTypeEnum.Warehouses);
                    // ResourceName is a distinct string in each case, so each query type gets its
                    // own resource.
                    RetValue.ResourceName = "WarehouseList";
                    break;
                case QueryTypeEnum.BinLocationsByWarehouse:
                    RetValue.TransactionWMS = TransactionWMS.Common;
                    RetValue.QueryTypeEnum = QueryTypeEnum.BinLocationsByWarehouse;

                    // Two columns are required, the bin entry and its code. Binding uses AbsEntry
                    // rather than BinCode.
                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    RetValue.BindField = "AbsEntry";

                    RetValue.CountAvailableFields = 4;
                    RetValue.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.Common, QueryTypeEnum.BinLocationsByWarehouse);
                    // This case adds only WhsCode, so the bin query can be limited to one
                    // warehouse.
                    RetValue.AvailableParameters.Add(Parameters.WhsCode);
                    RetValue.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.Common, QueryTypeEnum.BinLocationsByWarehouse);
                    RetValue.ResourceName = "BinLocationListForWarehouse";
                    break;
                // This case and the SAPDoc case below set the same field, bind column and three
                // parameters. They differ only in the query type key and the resource name.
                case QueryTypeEnum.AddNewInventoryItem:
                    RetValue.TransactionWMS = TransactionWMS.Common;
                    RetValue.QueryTypeEnum = QueryTypeEnum.AddNewInventoryItem;

                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    RetValue.BindField = "ItemCode";

                    RetValue.CountAvailableFields = 4;
                    RetValue.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.Common, QueryTypeEnum.AddNewInventoryItem);
                    // The parameters are DocumentSeries, BaseDocEntry and WhsCode, added in that
                    // order.
                    RetValue.AvailableParameters.Add(Parameters.DocumentSeries);
                    RetValue.AvailableParameters.Add(Parameters.BaseDocEntry);
                    RetValue.AvailableParameters.Add(Parameters.WhsCode);
                    RetValue.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.Common, QueryTypeEnum.AddNewInventoryItem);
                    RetValue.ResourceName = "AddNewInventoryItemListPF";
                    break;
                // This is the SAP-document counterpart of the case above. Keep the two in step
                // when changing either one.
                case QueryTypeEnum.AddNewInventoryItemSAPDoc:
                    RetValue.TransactionWMS = TransactionWMS.Common;
                    RetValue.QueryTypeEnum = QueryTypeEnum.AddNewInventoryItemSAPDoc;

                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    RetValue.BindField = "ItemCode";

                    RetValue.CountAvailableFields = 4;
                    RetValue.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.Common, QueryTypeEnum.AddNewInventoryItemSAPDoc);
                    RetValue.AvailableParameters.Add(Parameters.DocumentSeries);
                    RetValue.AvailableParameters.Add(Parameters.BaseDocEntry);
                    RetValue.AvailableParameters.Add(Parameters.WhsCode);
                    RetValue.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.Common, QueryTypeEnum.AddNewInventoryItemSAPDoc);
                    RetValue.ResourceName = "AddNewInventoryItemListSAP";
                    break;
                // Both serial-number cases require three columns and bind on DistNumber. They
                // offer the same nine parameters in the same order.
                case QueryTypeEnum.SerialNumberListForReceivedItemAndWarehousePF:
                    RetValue.TransactionWMS = TransactionWMS.Common;
                    RetValue.QueryTypeEnum = QueryTypeEnum.SerialNumberListForReceivedItemAndWarehousePF;

                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    // OnHandQty is required here along with the number and entry, so each serial
                    // row must return an available quantity.
                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    RetValue.BindField = "DistNumber";
                    RetValue.CountAvailableFields = 4;
                    RetValue.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.Common, QueryTypeEnum.SerialNumberListForReceivedItemAndWarehousePF);
                    // These add document, partner, base line and pick line context, then WhsCode,
                    // ItemCode and BinAbsEntry as the last three.
                    RetValue.AvailableParameters.Add(Parameters.DocumentSeries);
                    RetValue.AvailableParameters.Add(Parameters.CardCode);

                    RetValue.AvailableParameters.Add(Parameters.BaseDocEntry);
                    RetValue.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    RetValue.AvailableParameters.Add(Parameters.PickAbsEntry);
                    RetValue.AvailableParameters.Add(Parameters.PickLineNum);
                    RetValue.AvailableParameters.Add(Parameters.WhsCode);
                    RetValue.AvailableParameters.Add(Parameters.ItemCode);
                    RetValue.AvailableParameters.Add(Parameters.BinAbsEntry);
                    RetValue.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.Common, QueryTypeEnum.SerialNumberListForReceivedItemAndWarehousePF);
                    RetValue.ResourceName = "SerialListForWhsAndItemPF";
                    break;
                // This case matches the PF serial case field for field. Only the query type key
                // and the resource name differ.
                case QueryTypeEnum.SerialNumberListForWarehouseAndItemSAPDoc:
                    RetValue.TransactionWMS = TransactionWMS.Common;
                    RetValue.QueryTypeEnum = QueryTypeEnum.SerialNumberListForWarehouseAndItemSAPDoc;

                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    RetValue.BindField = "DistNumber";
                    RetValue.CountAvailableFields = 4;
                    RetValue.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.Common, QueryTypeEnum.SerialNumberListForWarehouseAndItemSAPDoc);
                    RetValue.AvailableParameters.Add(Parameters.DocumentSeries);
                    RetValue.AvailableParameters.Add(Parameters.CardCode);

                    RetValue.AvailableParameters.Add(Parameters.BaseDocEntry);
                    RetValue.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    RetValue.AvailableParameters.Add(Parameters.PickAbsEntry);
                    RetValue.AvailableParameters.Add(Parameters.PickLineNum);
                    RetValue.AvailableParameters.Add(Parameters.WhsCode);
                    RetValue.AvailableParameters.Add(Parameters.ItemCode);
                    RetValue.AvailableParameters.Add(Parameters.BinAbsEntry);
                    RetValue.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.Common, QueryTypeEnum.SerialNumberListForWarehouseAndItemSAPDoc);
                    RetValue.ResourceName = "SerialListForWhsAndItemSAP";
                    break;

                // Both batch cases require a fourth column, Loc, beyond the serial cases. They
                // also add two more parameters, for eleven in total.
                case QueryTypeEnum.BatchListForWarehouseAndItemSAPDoc:
                    RetValue.TransactionWMS = TransactionWMS.Common;
                    RetValue.QueryTypeEnum = QueryTypeEnum.BatchListForWarehouseAndItemSAPDoc;

                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    // Loc is described as holding either a bin code or a warehouse code, so one
                    // column covers both kinds of location.
                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));

                    RetValue.BindField = "DistNumber";
                    RetValue.CountAvailableFields = 4;
                    RetValue.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.Common, QueryTypeEnum.BatchListForWarehouseAndItemSAPDoc);
                    RetValue.AvailableParameters.Add(Parameters.DocumentSeries);
                    RetValue.AvailableParameters.Add(Parameters.CardCode);

                    RetValue.AvailableParameters.Add(Parameters.BaseDocEntry);
                    RetValue.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    RetValue.AvailableParameters.Add(Parameters.PickAbsEntry);
                    RetValue.AvailableParameters.Add(Parameters.PickLineNum);
                    RetValue.AvailableParameters.Add(Parameters.WhsCode);
                    // In the batch cases BinAbsEntry comes before ItemCode, the reverse of the
                    // serial cases. Keep this in mind if anything depends on parameter order.
                    RetValue.AvailableParameters.Add(Parameters.BinAbsEntry);
                    RetValue.AvailableParameters.Add(Parameters.ItemCode);
                    // These two parameters appear only in the batch cases. They come last, after
                    // the location and item parameters.
                    RetValue.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    RetValue.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    RetValue.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.Common, QueryTypeEnum.BatchListForWarehouseAndItemSAPDoc);
                    RetValue.ResourceName = "BatchListForWhsAndItemSAP";
                    break;
                // This is the PF counterpart of the SAPDoc batch case, with the same four columns
                // and eleven parameters in the same order.
                case QueryTypeEnum.BatchListForWarehouseAndItemPF:
                    RetValue.TransactionWMS = TransactionWMS.Common;
                    RetValue.QueryTypeEnum = QueryTypeEnum.BatchListForWarehouseAndItemPF;

                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    RetValue.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));

                    RetValue.BindField = "DistNumber";
                    RetValue.CountAvailableFields = 4;
                    RetValue.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.Common, QueryTypeEnum.BatchListForWarehouseAndItemPF);
                    RetValue.AvailableParameters.Add(Parameters.DocumentSeries);
                    RetValue.AvailableParameters.Add(Parameters.CardCode);

                    RetValue.AvailableParameters.Add(Parameters.BaseDocEntry);
                    RetValue.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    RetValue.AvailableParameters.Add(Parameters.PickAbsEntry);
                    RetValue.AvailableParameters.Add(Parameters.PickLineNum);
                    RetValue.AvailableParameters.Add(Parameters.WhsCode);
                    RetValue.AvailableParameters.Add(Parameters.BinAbsEntry);
                    RetValue.AvailableParameters.Add(Parameters.ItemCode);
                    RetValue.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);

                    RetValue.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    // As in every case, the SQL is read after the parameters are added. The two
                    // steps are independent of each other, though, since the read is keyed only by
                    // transaction and query type.
                    RetValue.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.Common, QueryTypeEnum.BatchListForWarehouseAndItemPF);
                    RetValue.ResourceName = "BatchListForWhsAndItemPF";
                    break;

                // Unhandled types fall through with no transaction, query type, fields, bind
                // column, SQL or resource name set by this method.
                default:
                    break;
            }

            // The caller receives the populated model. For an unhandled type, only the base
            // parameters are filled.
            return RetValue;
        }
    }
}
