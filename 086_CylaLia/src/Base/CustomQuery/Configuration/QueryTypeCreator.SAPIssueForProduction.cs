/*
 * Builds the configuration model for one selectable custom query of the pick-order transaction.
 * For a given query type it records the columns the query must return, the column bound as the
 * chosen value, the parameters the query text may use, the stored filter and SQL text, and a
 * resource name. The single method creates an empty CustomQueryModel and lets AddBaseParameters
 * add the shared parameters. A switch on the query type then fills the rest, reading that type's
 * stored filter and SQL through CustomQueryConfigReader.Manager over the given connection. A query
 * type with no case comes back holding only what the constructor and AddBaseParameters set.
 */
using CylaLia.Connection;
using CylaLia.Tools.CustomQuery;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;
using CylaLia.Tools.ExtraFieldSQL;
using System.Collections.Generic;


namespace CylaLia.Base.CustomQuery.Configuration
{
    public partial class QueryTypeCreator
    {
        /// <summary>
        /// Builds and returns a new model on each call, so callers never share one instance. conn
        /// is used only by the two reads in the matching branch, which means an unlisted query type
        /// makes no configuration read inside the switch.
        /// </summary>
        public CustomQueryModel GetSAPIssueForProductionQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // The Add calls in every branch append to the RequiredFields and AvailableParameters
            // lists this instance already holds. Nothing in this method clears those lists, so
            // they start from whatever the constructor provides.
            CustomQueryModel customQueryModel = new CustomQueryModel();
            // Runs before the switch, so the base parameters apply to every query type, including
            // any type that no case handles.
            AddBaseParameters(customQueryModel);
            // There is no default branch. For an unlisted query type, TransactionWMS,
            // QueryTypeEnum, BindField, CountAvailableFields, FilterParameters, SQLValue and
            // ResourceName all keep the values the constructor gave them.
            switch (queryType)
            {
                // Warehouse list for the pick order. It returns one WhsCode column, which is also
                // the bind column.
                case QueryTypeEnum.PFPickOrderWarehouse:
                    {
                        // Every branch of this switch sets TransactionWMS.PFPickOrder, including
                        // the GoodsReceiptPO query types. The stored configuration for each of
                        // these types is therefore looked up and saved under the pick-order
                        // transaction.
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.PFPickOrderWarehouse;
                        // Each RequiredFields entry pairs a column name the query must return with
                        // a description text. Wherever a branch sets BindField, it names one of
                        // that branch's own required columns, as WhsCode does here.
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                        customQueryModel.BindField = "WhsCode";
                        // CountAvailableFields is 4 in most branches. The exceptions are SUList
                        // (6), DocumentTemplateSeries (2) and the three GoodsReceiptPO
                        // bin-location branches (1).
                        customQueryModel.CountAvailableFields = 4;
                        // The filter and the SQL text are read with the same key pair, PFPickOrder
                        // plus this branch's query type, and that pair matches the QueryTypeEnum
                        // just assigned. Copying a branch without changing all three places would
                        // pair this model with another query's stored text.
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.PFPickOrderWarehouse);
                        // DocumentSeries is the only parameter this branch adds itself. Any others
                        // come from AddBaseParameters.
                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.PFPickOrderWarehouse);
                        // ResourceName is a fixed string chosen per branch. It does not always
                        // equal the query type's name, so search by this string rather than by the
                        // enum when tracing where it is used.
                        customQueryModel.ResourceName = "WarehouseList";
                        break;
                    }
                // Keyed on DocEntry with the description "DocEntry from OWOR", and given the
                // resource "SAPProductionOrderIssueList" even though the enum member is
                // PFStocktakingView. Selecting a row binds a document entry, not a warehouse.
                case QueryTypeEnum.PFStocktakingView:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.PFStocktakingView;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from OWOR"));
                        // The bound value is the DocEntry column, so the stored SQL must return a
                        // column with exactly that name.
                        customQueryModel.BindField = "DocEntry";
                        customQueryModel.CountAvailableFields = 4;
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.PFStocktakingView);

                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        // Besides DocumentSeries, this query may refer to WhsCode, so the document
                        // list can be narrowed to a warehouse.
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.PFStocktakingView);
                        customQueryModel.ResourceName = "SAPProductionOrderIssueList";
                        break;
                    }
                // A warehouse list like the first branch, but it also receives ItemCode, and its
                // resource name is "WarehouseListForItemWithQty". This lets the stored SQL list
                // warehouses for a specific item.
                case QueryTypeEnum.GoodsReceiptPOWarehouse:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.GoodsReceiptPOWarehouse;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                        customQueryModel.BindField = "WhsCode";
                        customQueryModel.CountAvailableFields = 4;
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.GoodsReceiptPOWarehouse);
                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        // ItemCode is the only parameter that separates this branch's parameter
                        // set from PFPickOrderWarehouse's.
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.GoodsReceiptPOWarehouse);
                        customQueryModel.ResourceName = "WarehouseListForItemWithQty";
                        break;
                    }
                // The first of four bin-location branches (BatchSAP, SerialPF, SerialSAP, None).
                // All four require AbsEntry, BinCode and OnHandQty, and all bind AbsEntry.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP;
                        // The three columns are added in a fixed order: AbsEntry, BinCode,
                        // OnHandQty. The same three names and descriptions appear in each
                        // bin-location branch.
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                        // Binding AbsEntry means the selected row yields the bin's entry number,
                        // not its BinCode text.
                        customQueryModel.BindField = "AbsEntry";
                        customQueryModel.CountAvailableFields = 4;
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP);
                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        // The document entry and line number passed here let the stored SQL tie
                        // the bin list to one specific document line.
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionDocEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionLineNum);
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        // DistNumber appears only in this bin-location branch. For a batch item,
                        // it lets the bins be filtered to those holding a given batch; the serial
                        // and None variants below omit it.
                        customQueryModel.AvailableParameters.Add(Parameters.DistNumber);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP);
                        customQueryModel.ResourceName = "BinLocationListForWarehouseAndItemBatchSAP";
                        break;
                    }
                // Same columns, bind field and parameters as the batch variant above, minus
                // DistNumber. Each variant still reads its own stored filter and SQL because its
                // query type differs.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPF:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPF;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                        customQueryModel.BindField = "AbsEntry";
                        customQueryModel.CountAvailableFields = 4;
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPF);
                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionDocEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionLineNum);
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        // The SQL is read under BinLocationListForWarehouseAndItemSerialPF, so
                        // this branch's stored text is configured separately from the SerialSAP
                        // branch even though the model shapes are identical.
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPF);
                        customQueryModel.ResourceName = "BinLocationListForWarehouseAndItemSerialPF";
                        break;
                    }
                // The SAP counterpart of the serial bin list. It has the same required columns and
                // parameters as SerialPF, and only the query type and resource name change.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                        customQueryModel.BindField = "AbsEntry";
                        customQueryModel.CountAvailableFields = 4;
                        // The filter is read under BinLocationListForWarehouseAndItemSerialSAP, so
                        // filters set for the PF variant do not carry over to this one.
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP);
                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionDocEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionLineNum);
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP);
                        customQueryModel.ResourceName = "BinLocationListForWarehouseAndItemSerialSAP";
                        break;
                    }
                // The bin list for the None variant, with the same column and parameter set as the
                // two serial branches. It differs only in the key used for the stored filter and
                // SQL.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemNone:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemNone;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                        // Like the other bin branches, the bound value is AbsEntry, so the stored
                        // SQL must alias its bin entry column to that exact name.
                        customQueryModel.BindField = "AbsEntry";
                        customQueryModel.CountAvailableFields = 4;
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.BinLocationListForWarehouseAndItemNone);
                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionDocEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionLineNum);
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.BinLocationListForWarehouseAndItemNone);
                        customQueryModel.ResourceName = "BinLocationListForWarehouseAndItemNone";
                        break;
                    }
                // The first serial list (PF). It returns DistNumber, AbsEntry and OnHandQty, and
                // binds DistNumber, so the selected value is the number text and not the entry.
                case QueryTypeEnum.SerialListForWhsAndItemPF:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.SerialListForWhsAndItemPF;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                        // Here both DistNumber and AbsEntry are required columns, but only
                        // DistNumber is bound. AbsEntry is still expected in the result, so the
                        // stored SQL has to return both.
                        customQueryModel.BindField = "DistNumber";
                        customQueryModel.CountAvailableFields = 4;
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.SerialListForWhsAndItemPF);
                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionDocEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionLineNum);
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        // BinAbsEntry joins the parameters from this branch onward. It lets the
                        // serial list be limited to one bin chosen earlier, such as a row from the
                        // bin-location queries above.
                        customQueryModel.AvailableParameters.Add(Parameters.BinAbsEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.SerialListForWhsAndItemPF);
                        customQueryModel.ResourceName = "SerialListForWhsAndItemPF";
                        break;
                    }
                // The SAP counterpart of the serial list, identical in columns, bind field and
                // parameters to the PF branch. Only the query type, the config key and the
                // resource name differ.
                case QueryTypeEnum.SerialListForWhsAndItemSAP:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.SerialListForWhsAndItemSAP;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                        customQueryModel.BindField = "DistNumber";
                        customQueryModel.CountAvailableFields = 4;
                        // The read key is SerialListForWhsAndItemSAP, so the stored filter is kept
                        // apart from the PF serial list's filter.
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.SerialListForWhsAndItemSAP);
                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionDocEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionLineNum);
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        customQueryModel.AvailableParameters.Add(Parameters.BinAbsEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.SerialListForWhsAndItemSAP);
                        customQueryModel.ResourceName = "SerialListForWhsAndItemSAP";
                        break;
                    }
                // The first batch list (SAP). It adds a fourth required column, Loc, described as
                // "BinCode or WhsCode", so one column carries either a bin code or a warehouse
                // code depending on the row.
                case QueryTypeEnum.BatchListForWhsAndItemSAP:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.BatchListForWhsAndItemSAP;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                        // Loc is required in both batch-list branches and both GoodsReceiptPO
                        // batch-with-bin branches, but not in the serial lists, which stop at
                        // three columns.
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                        customQueryModel.BindField = "DistNumber";
                        customQueryModel.CountAvailableFields = 4;
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.BatchListForWhsAndItemSAP);
                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionDocEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionLineNum);
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        customQueryModel.AvailableParameters.Add(Parameters.BinAbsEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        // WMSSettingQueueByBatch and StatusBatchForTransaction are added only in
                        // the batch branches. They let the stored SQL depend on batch settings as
                        // well as on warehouse, bin and item.
                        customQueryModel.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                        // Both batch parameters are added after ItemCode, in the same order in
                        // every batch branch, so the parameter lists of these branches line up
                        // entry for entry.
                        customQueryModel.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.BatchListForWhsAndItemSAP);
                        customQueryModel.ResourceName = "BatchListForWhsAndItemSAP";
                        break;
                    }
                // The PF counterpart of the batch list. Its columns, bind field and eight
                // parameters are the same as the SAP branch, and only the key and resource name
                // change.
                case QueryTypeEnum.BatchListForWhsAndItemPF:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.BatchListForWhsAndItemPF;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                        customQueryModel.BindField = "DistNumber";
                        customQueryModel.CountAvailableFields = 4;
                        // The filter key is BatchListForWhsAndItemPF, so a filter set for the SAP
                        // batch list does not apply here.
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.BatchListForWhsAndItemPF);
                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionDocEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.SAPIssueForProductionLineNum);
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        customQueryModel.AvailableParameters.Add(Parameters.BinAbsEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        customQueryModel.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                        customQueryModel.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.BatchListForWhsAndItemPF);
                        customQueryModel.ResourceName = "BatchListForWhsAndItemPF";
                        break;
                    }
                // A batch-with-bin list. Loc is described as "BinCode from OBIN" rather than
                // "BinCode or WhsCode", so in this query the column carries a bin code. The
                // parameter set differs from the batch lists above.
                case QueryTypeEnum.GoodsReceiptPOBatchWithBinListForWhsAndItemSAP:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.GoodsReceiptPOBatchWithBinListForWhsAndItemSAP;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode from OBIN"));
                        customQueryModel.BindField = "DistNumber";
                        customQueryModel.CountAvailableFields = 4;
                        // The filter is read under the GoodsReceiptPO batch-with-bin query type
                        // but with TransactionWMS.PFPickOrder, like every other branch in this
                        // method.
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.GoodsReceiptPOBatchWithBinListForWhsAndItemSAP);
                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        // Instead of the SAPIssueForProduction document entry and line, these
                        // branches offer the PFPickOrder and Mor document entry and line numbers.
                        // BinEnabled is added as well, while BinAbsEntry is not.
                        customQueryModel.AvailableParameters.Add(Parameters.PFPickOrderDocEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.PFPickOrderLineNum);
                        customQueryModel.AvailableParameters.Add(Parameters.MorDocEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.MorLineNum);
                        // BinEnabled is available only in the two batch-with-bin branches. It lets
                        // the stored SQL behave differently for warehouses with and without bin
                        // locations.
                        customQueryModel.AvailableParameters.Add(Parameters.BinEnabled);
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        customQueryModel.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                        customQueryModel.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.GoodsReceiptPOBatchWithBinListForWhsAndItemSAP);
                        // The resource name drops the "GoodsReceiptPO" prefix of the enum member,
                        // giving "BatchWithBinListForWhsAndItemSAP".
                        customQueryModel.ResourceName = "BatchWithBinListForWhsAndItemSAP";
                        break;
                    }
                // The PF counterpart of the batch-with-bin list, with the same four columns and
                // ten parameters as the SAP branch. Its stored filter and SQL are read under its
                // own query type.
                case QueryTypeEnum.GoodsReceiptPOBatchWithBinListForWhsAndItemPF:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.GoodsReceiptPOBatchWithBinListForWhsAndItemPF;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode from OBIN"));
                        customQueryModel.BindField = "DistNumber";
                        customQueryModel.CountAvailableFields = 4;
                        // A different key from the SAP branch, so the two batch-with-bin lists can
                        // hold different stored SQL even though their models match.
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.GoodsReceiptPOBatchWithBinListForWhsAndItemPF);
                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        customQueryModel.AvailableParameters.Add(Parameters.PFPickOrderDocEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.PFPickOrderLineNum);
                        customQueryModel.AvailableParameters.Add(Parameters.MorDocEntry);
                        customQueryModel.AvailableParameters.Add(Parameters.MorLineNum);
                        customQueryModel.AvailableParameters.Add(Parameters.BinEnabled);
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        customQueryModel.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                        customQueryModel.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.GoodsReceiptPOBatchWithBinListForWhsAndItemPF);
                        // As with the SAP branch, the resource name omits the "GoodsReceiptPO"
                        // prefix.
                        customQueryModel.ResourceName = "BatchWithBinListForWhsAndItemPF";
                        break;
                    }
                // SU list. It requires and binds a single column named Cde, described as "SU
                // Code", and it is the only branch with CountAvailableFields set to 6.
                case QueryTypeEnum.SUList:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.SUList;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                        // The bound value is taken from Cde, so the stored SQL must return a
                        // column with that exact short name.
                        customQueryModel.BindField = "Cde";
                        customQueryModel.CountAvailableFields = 6;
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.SUList);
                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        // BinCode is offered as a parameter only in this branch. The other
                        // branches pass bins as BinAbsEntry, if they pass them at all.
                        customQueryModel.AvailableParameters.Add(Parameters.BinCode);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.SUList);
                        customQueryModel.ResourceName = "SUList";
                        break;
                    }
                // Document series list. It requires Series and SeriesName, binds Series, and sets
                // CountAvailableFields to 2, matching its two required columns.
                case QueryTypeEnum.DocumentTemplateSeries:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.DocumentTemplateSeries;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("Series", "Series Code"));
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("SeriesName", "Series Name"));
                        customQueryModel.BindField = "Series";
                        customQueryModel.CountAvailableFields = 2;
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.DocumentTemplateSeries);
                        customQueryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                        // SeriesObjectCode appears only here. It lets one stored query serve
                        // series lists for different object codes.
                        customQueryModel.AvailableParameters.Add(Parameters.SeriesObjectCode);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.DocumentTemplateSeries);
                        // The resource name is "DocumentSeries", shorter than the enum member
                        // DocumentTemplateSeries.
                        customQueryModel.ResourceName = "DocumentSeries";
                        break;
                    }
                // The first of three single-column bin queries. Each requires only BinCode, sets
                // CountAvailableFields to 1 and sets no BindField, so BindField keeps its
                // constructor value.
                case QueryTypeEnum.GoodsReceiptPOBinWithNoStockList:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.GoodsReceiptPOBinWithNoStockList;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                        // With one required column, the count of 1 matches. Unlike every branch
                        // above, none of these three assigns BindField.
                        customQueryModel.CountAvailableFields = 1;
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.GoodsReceiptPOBinWithNoStockList);
                        // Only WhsCode and ItemCode are offered. DocumentSeries is not added in
                        // this branch or the next two.
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.GoodsReceiptPOBinWithNoStockList);
                        // The resource name is "FirstLocationForNonManagedItem", unrelated in
                        // wording to the enum member GoodsReceiptPOBinWithNoStockList.
                        customQueryModel.ResourceName = "FirstLocationForNonManagedItem";
                        break;

                    }
                // A first-location query with the same single BinCode column as the branch above.
                // It adds three more parameters after WhsCode and ItemCode.
                case QueryTypeEnum.GoodsReceiptPOFirstLocationForBatchManagedItem:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.GoodsReceiptPOFirstLocationForBatchManagedItem;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                        customQueryModel.CountAvailableFields = 1;
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.GoodsReceiptPOFirstLocationForBatchManagedItem);
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        // AllocUse, AdditionalColsInQuery and OrderByQueryBatch appear only in
                        // this branch. They let the stored SQL take extra columns and an ordering
                        // through parameters as well as the usual filters.
                        customQueryModel.AvailableParameters.Add(Parameters.AllocUse);
                        customQueryModel.AvailableParameters.Add(Parameters.AdditionalColsInQuery);
                        customQueryModel.AvailableParameters.Add(Parameters.OrderByQueryBatch);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.GoodsReceiptPOFirstLocationForBatchManagedItem);
                        // Resource "FirstLocationForBatchManagedItem" pairs this branch with the
                        // non-managed and serial-managed first-location resources in the
                        // neighbouring branches.
                        customQueryModel.ResourceName = "FirstLocationForBatchManagedItem";
                        break;
                    }
                // The last single-column bin query. It has the same columns and parameters as
                // GoodsReceiptPOBinWithNoStockList, but its stored filter and SQL are read under
                // GoodsReceiptPORelease.
                case QueryTypeEnum.GoodsReceiptPORelease:
                    {
                        customQueryModel.TransactionWMS = TransactionWMS.PFPickOrder;
                        customQueryModel.QueryTypeEnum = QueryTypeEnum.GoodsReceiptPORelease;
                        customQueryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                        customQueryModel.CountAvailableFields = 1;
                        customQueryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.GoodsReceiptPORelease);
                        customQueryModel.AvailableParameters.Add(Parameters.WhsCode);
                        customQueryModel.AvailableParameters.Add(Parameters.ItemCode);
                        customQueryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PFPickOrder, QueryTypeEnum.GoodsReceiptPORelease);
                        // The resource name is "FirstLocationForSerialManagedItem", even though
                        // the enum member is GoodsReceiptPORelease.
                        customQueryModel.ResourceName = "FirstLocationForSerialManagedItem";
                        break;
                    }
            }
            // Returned whether or not a case matched. Callers cannot tell an unlisted query type
            // from an empty model except by checking QueryTypeEnum or SQLValue.
            return customQueryModel;
        }
    }
}
