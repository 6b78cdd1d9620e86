/*
 * Builds the custom-query description for one query type of the goods-issue transaction. A new
 * model first gets the base parameters, then a switch on the requested query type fills in the
 * rest: the required result columns, the bind column, a field count, the parameters the query may
 * reference and a resource name. The filter parameters and the SQL text come from
 * CustomQueryConfigReader.Manager, read for the goods-issue transaction and the same query type.
 * The connection is only passed through to those two reads, so each matched case reads from it
 * twice. A query type without a case returns only what AddBaseParameters put on the model.
 */
namespace CylaLia.Base.CustomQuery.Configuration
{
    public partial class QueryTypeCreator
    {
        /// <summary>
        /// Creates and returns a new model on every call and caches nothing. Each call therefore
        /// repeats both configuration reads for the matched case, and two calls with the same
        /// arguments give two separate model instances. The queryType argument decides everything
        /// below. The connection has no other use than being handed to the two reader calls.
        /// </summary>
        public CylaLia.Tools.CustomQuery.CustomQueryModel GetGoodsIssueQueryTypeModel(CylaLia.Connection.WMSConnection conn, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum queryType)
        {
            // Every case calls Add on RequiredFields and AvailableParameters without creating them
            // first. Those collections must therefore be non-null once the model is constructed
            // and AddBaseParameters has run, or the first Add throws.
            CylaLia.Tools.CustomQuery.CustomQueryModel result = new CylaLia.Tools.CustomQuery.CustomQueryModel();
            // This runs before the switch. Any property a case assigns afterwards, such as
            // FilterParameters, SQLValue or BindField, replaces whatever this call may have stored
            // there. The Add calls in the cases append after any entries it made.
            AddBaseParameters(result);

            // Every case repeats one pattern: it sets the transaction to GoodsIssue, records the
            // query type, adds the required columns, sets the bind column and the field count,
            // reads the filters, adds the parameters, reads the SQL and names the resource. There
            // is no default branch. An unlisted value skips all of it and leaves TransactionWMS
            // and QueryTypeEnum as construction and AddBaseParameters left them. For example,
            // BatchSAP ends with four required columns, BindField "DistNumber", six parameters
            // added here and ResourceName "BatchListForWhsAndItemSAP".
            switch (queryType)
            {
                // Warehouse list: one required column, WhsCode, which is also the bind column.
                // Only DocumentSeries is added as a parameter, so the configured SQL can use fewer
                // values here than in most other cases.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.WarehouseNonBinManagedList:
                    // The transaction is set explicitly in every case rather than once before the
                    // switch. An unmatched query type therefore never gets GoodsIssue assigned
                    // here.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.WarehouseNonBinManagedList;
                    // Each RequiredFields entry pairs a result column name (the key) with a
                    // readable description (the value). BindField names one of these keys. If a
                    // key is renamed, BindField must change with it, or the bind column no longer
                    // matches any required column.
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    result.BindField = "WhsCode";
                    // The count is a fixed number per case and is not derived from RequiredFields.
                    // Here it is 4 while only one required column is listed.
                    result.CountAvailableFields = 4;
                    // The read receives only the connection, the transaction and the query type,
                    // never the model. Where it sits among the other assignments in the case
                    // therefore does not change what it returns. Its arguments must stay identical
                    // to the case label, or the case would load another query type's filters.
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.WarehouseNonBinManagedList);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    // This uses the same transaction and query-type pair as the filter read above,
                    // so the filters and the SQL text describe the same configured query. Both
                    // reads run on every call that reaches this case.
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.WarehouseNonBinManagedList);

                    // Each case in this method sets a different resource name, so this string
                    // alone tells the query types apart. Two cases can share SQL configuration
                    // rules yet still differ here.
                    result.ResourceName = "WarehouseList";
                    break;
                // Inventory item list: the single required column ItemCode doubles as the bind
                // column. Three parameters are offered: DocumentSeries, BaseDocEntry and WhsCode.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.InventoryItem:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.InventoryItem;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    result.BindField = "ItemCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.InventoryItem);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    // BaseDocEntry is offered only in the two inventory-item cases of this method.
                    // No bin, batch or serial case adds it.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.InventoryItem);

                    // This name differs from the InventoryItem_SAP case below only in its suffix.
                    // That suffix, together with the query type passed to the two reads, is the
                    // only difference between the two cases.
                    result.ResourceName = "AddNewInventoryItemListPF";
                    break;

                // Same columns, bind column, count and three parameters as InventoryItem. Only the
                // query type handed to the reader and the resource name differ.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.InventoryItem_SAP:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.InventoryItem_SAP;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    result.BindField = "ItemCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.InventoryItem_SAP);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.InventoryItem_SAP);

                    result.ResourceName = "AddNewInventoryItemListSAP";
                    break;
                // Bin-location list for batch items: three required columns are listed, bind on
                // AbsEntry, and four parameters are offered, ending with DistNumber.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationPF_ManagedBatch:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationPF_ManagedBatch;
                    // Order matters only as the Add order into RequiredFields: AbsEntry first,
                    // then BinCode, then OnHandQty. The same three keys appear in all five
                    // bin-location cases.
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    // Only AbsEntry is bound. BinCode and OnHandQty must be present in the result
                    // but are not used as the bind value.
                    result.BindField = "AbsEntry";
                    // Four again, one more than the three required columns listed in this case.
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationPF_ManagedBatch);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    // DistNumber is added only in the two batch bin-location cases. The serial and
                    // non-managed bin-location cases stop after ItemCode.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DistNumber);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationPF_ManagedBatch);

                    result.ResourceName = "BinLocationListForWarehouseAndItemBatchPF";
                    break;

                // Matches BinLocationPF_ManagedBatch in columns, bind column, count and all four
                // parameters. Only the query type used for the two reads and the resource name
                // differ.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationSAP_ManagedBatch:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationSAP_ManagedBatch;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    result.BindField = "AbsEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationSAP_ManagedBatch);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DistNumber);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationSAP_ManagedBatch);

                    result.ResourceName = "BinLocationListForWarehouseAndItemBatchSAP";
                    break;

                // Bin-location list for serial items. It has the same three required columns and
                // bind column as the batch variants but offers three parameters, with no
                // DistNumber.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationPF_ManagedSerial:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationPF_ManagedSerial;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    result.BindField = "AbsEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationPF_ManagedSerial);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    // The SQL read here is keyed by BinLocationPF_ManagedSerial, separate from the
                    // batch bin-location query, even though the required columns are identical.
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationPF_ManagedSerial);

                    result.ResourceName = "BinLocationListForWarehouseAndItemSerialPF";
                    break;

                // Serial bin-location variant that mirrors BinLocationPF_ManagedSerial field for
                // field. Only the query type passed to the reads and the resource name change.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationSAP_ManagedSerial:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationSAP_ManagedSerial;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    result.BindField = "AbsEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationSAP_ManagedSerial);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationSAP_ManagedSerial);

                    result.ResourceName = "BinLocationListForWarehouseAndItemSerialSAP";
                    break;

                // Bin-location list for items handled by neither batch nor serial in these names.
                // It has the same required columns, bind column, count and three parameters as the
                // serial bin-location cases, but its own query type and resource.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationNonManaged:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationNonManaged;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    result.BindField = "AbsEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationNonManaged);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinLocationNonManaged);

                    // The suffix here is "None", not a PF/SAP pair. BinLocationNonManaged has a
                    // single case in this method.
                    result.ResourceName = "BinLocationListForWarehouseAndItemNone";
                    break;

                // Serial list: three required columns with DistNumber bound first, then AbsEntry
                // and OnHandQty. Four parameters are offered, including BinAbsEntry.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.SerialPF:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.SerialPF;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    // Here AbsEntry is described as coming from the serial table. It is a
                    // different column meaning from the bin AbsEntry in the bin-location cases,
                    // although the key text is the same.
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    // Bind switches to DistNumber in every serial and batch list case. AbsEntry is
                    // only a required column there.
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.SerialPF);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    // BinAbsEntry sits between WhsCode and ItemCode, so the parameter order
                    // differs from the bin-location cases, where ItemCode directly follows
                    // WhsCode.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinAbsEntry);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.SerialPF);

                    result.ResourceName = "SerialListForWhsAndItemPF";
                    break;

                // Serial list variant identical to SerialPF in columns, bind column, count and
                // parameters. The reads and the resource name use the SAP names.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.SerialSAP:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.SerialSAP;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.SerialSAP);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinAbsEntry);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.SerialSAP);

                    result.ResourceName = "SerialListForWhsAndItemSAP";
                    break;

                // Batch list: four required columns, adding Loc after OnHandQty. Six parameters
                // are offered. With the base parameters added first, this gives six entries after
                // whatever AddBaseParameters contributed.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchSAP:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchSAP;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    // Loc is described as holding either a bin code or a warehouse code. A
                    // configured query for this case must return the column under that exact key,
                    // whichever value it fills in.
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchSAP);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinAbsEntry);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    // WMSSettingQueueByBatch and StatusBatchForTransaction are added in each of
                    // the six batch list cases (BatchSAP, BatchPF, BatchBinSAP, BatchBinPF,
                    // BatchBinMixedSAP, BatchBinMixedPF). No other case adds them.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WMSSettingQueueByBatch);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.StatusBatchForTransaction);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchSAP);

                    result.ResourceName = "BatchListForWhsAndItemSAP";
                    break;

                // Batch list variant with the same four required columns, bind column, count and
                // six parameters as BatchSAP. It differs only in the query type read and the
                // resource name.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchPF:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchPF;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchPF);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinAbsEntry);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WMSSettingQueueByBatch);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.StatusBatchForTransaction);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchPF);

                    result.ResourceName = "BatchListForWhsAndItemPF";
                    break;

                // Batch list for the next bin: three required columns, without Loc, and OnHandQty
                // is described per batch rather than per batch in bin. Seven parameters are
                // offered, the most in this method, because both BinEnabled and BinAbsEntry are
                // added.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinSAP:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinSAP;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("OnHandQty", "Quantity available on batch"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinSAP);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    // BinEnabled first appears in the BatchBin cases and is added in all four
                    // BatchBin and BatchBinMixed cases. The plain batch lists do not add it.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinEnabled);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinAbsEntry);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WMSSettingQueueByBatch);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.StatusBatchForTransaction);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinSAP);

                    result.ResourceName = "BatchNextBinListForWhsAndItemSAP";
                    break;

                // Three required columns, like BatchBinSAP. Six parameters are offered:
                // DocumentSeries, WhsCode, BinEnabled, ItemCode and the two batch settings.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinPF:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinPF;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("OnHandQty", "Quantity available on batch"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinPF);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinEnabled);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WMSSettingQueueByBatch);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.StatusBatchForTransaction);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinPF);

                    // Resource name pairs with "BatchNextBinListForWhsAndItemSAP" above and
                    // differs only in its suffix.
                    result.ResourceName = "BatchNextBinListForWhsAndItemPF";
                    break;

                // Batch-with-bin list: four required columns again, with Loc described as a bin
                // code only. Six parameters are offered, including BinEnabled but not BinAbsEntry.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinMixedSAP:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinMixedSAP;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    // Unlike the plain batch lists, whose Loc may hold a bin code or a warehouse
                    // code, this Loc description names only a bin code.
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("Loc", "BinCode from OBIN"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinMixedSAP);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinEnabled);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WMSSettingQueueByBatch);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.StatusBatchForTransaction);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinMixedSAP);

                    result.ResourceName = "BatchWithBinListForWhsAndItemSAP";
                    break;

                // Mirrors BatchBinMixedSAP in all columns, the bind column, the count and the six
                // parameters. Only the query type for the two reads and the resource name differ.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinMixedPF:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinMixedPF;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("Loc", "BinCode from OBIN"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinMixedPF);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinEnabled);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WMSSettingQueueByBatch);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.StatusBatchForTransaction);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BatchBinMixedPF);

                    result.ResourceName = "BatchWithBinListForWhsAndItemPF";
                    break;

                // Project list: one required column, PrjCode, which is also the bind column. The
                // two parameters are DocumentSeries and WhsCode.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.ProjectCode:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.ProjectCode;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("PrjCode", "Project Code"));
                    result.BindField = "PrjCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.ProjectCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.ProjectCode);

                    // This resource name carries no PF/SAP suffix. ProjectCode has a single case.
                    result.ResourceName = "ProjectList";
                    break;

                // Handling-unit list bound on the Cde column. It offers four parameters, the last
                // of which is BinCode.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.HandlingUnit:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.HandlingUnit;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("Cde", "SU Code"));
                    result.BindField = "Cde";
                    // Six is the largest field count in this method, against a single required
                    // column in this case.
                    result.CountAvailableFields = 6;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.HandlingUnit);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    // BinCode is offered only in the handling-unit cases. The serial and batch
                    // cases offer BinAbsEntry instead.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinCode);

                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.HandlingUnit);

                    result.ResourceName = "SUList";
                    break;

                // Locations list for handling units: one required column, Location, which is also
                // bound. It offers the same four parameters as HandlingUnit.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.CommissionedHandlingUnitsLocations:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.CommissionedHandlingUnitsLocations;

                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("Location", "Bin Location"));
                    result.BindField = "Location";
                    // The count drops to 2 here, even though the four parameters match
                    // HandlingUnit.
                    result.CountAvailableFields = 2;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.CommissionedHandlingUnitsLocations);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.CommissionedHandlingUnitsLocations);

                    result.ResourceName = "SULocationsList";
                    break;

                // Document series list: two required columns, Series and SeriesName, bound on
                // Series. The two parameters are DocumentSeries and SeriesObjectCode.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.DocumentNumbering:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.DocumentNumbering;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("Series", "Series Code"));
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("SeriesName", "Series Name"));

                    result.BindField = "Series";
                    result.CountAvailableFields = 2;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.DocumentNumbering);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    // SeriesObjectCode is added only in this case.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SeriesObjectCode);

                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.DocumentNumbering);

                    // The resource name is the same text as the DocumentSeries parameter name, but
                    // the two are separate values that live in different properties.
                    result.ResourceName = "DocumentSeries";
                    break;

                // The three BinFirstLocation cases never assign BindField. The model keeps
                // whatever BindField construction or AddBaseParameters gave it, so code reading
                // BindField for these query types sees that value, not a column from
                // RequiredFields.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinFirstLocationNonBinMangedItem_FirstNotNull:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinFirstLocationNonBinMangedItem_FirstNotNull;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    // One field and one required column, BinCode. The other first-location cases
                    // use the same count and column.
                    result.CountAvailableFields = 1;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinFirstLocationNonBinMangedItem_FirstNotNull);
                    // DocumentSeries is not added in the first-location cases. WhsCode and
                    // ItemCode are the only parameters here.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinFirstLocationNonBinMangedItem_FirstNotNull);

                    result.ResourceName = "FirstLocationForNonManagedItem";
                    break;

                // First-location case for batch items. It adds three more parameters after WhsCode
                // and ItemCode, five in total.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinFirstLocationBatchManagedItem_FirstNotNull:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinFirstLocationBatchManagedItem_FirstNotNull;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    result.CountAvailableFields = 1;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinFirstLocationBatchManagedItem_FirstNotNull);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    // AllocUse, AdditionalColsInQuery and OrderByQueryBatch are offered only in
                    // this case, so a configured query that uses them fits only this query type.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.AllocUse);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.AdditionalColsInQuery);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.OrderByQueryBatch);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinFirstLocationBatchManagedItem_FirstNotNull);

                    result.ResourceName = "FirstLocationForBatchManagedItem";
                    break;

                // First-location case for serial items, with the same shape as the non-managed
                // one: BinCode required, count 1, no BindField, and only WhsCode and ItemCode as
                // parameters.
                case CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinFirstLocationSerialManagedItem_FirstNotNull:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.GoodsIssue;
                    result.QueryTypeEnum = CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinFirstLocationSerialManagedItem_FirstNotNull;
                    result.RequiredFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    result.CountAvailableFields = 1;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinFirstLocationSerialManagedItem_FirstNotNull);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.GoodsIssue, CylaLia.Tools.CustomQuery.Configuration.QueryTypeEnum.BinFirstLocationSerialManagedItem_FirstNotNull);

                    // The last case. Any query type listed after this in the enum but not handled
                    // above reaches the return unchanged.
                    result.ResourceName = "FirstLocationForSerialManagedItem";
                    break;
            }

            // The same instance is returned for matched and unmatched query types. A caller cannot
            // tell from the return value alone whether a case ran, except by checking
            // QueryTypeEnum or ResourceName.
            return result;
        }
    }
}
