/*
 * Builds the configuration model for one custom query used by the goods return to purchase order
 * transaction, chosen by the query type passed in. A single method starts from a fresh model and
 * applies the base parameters first. A switch then fills in the fields the query must return, the
 * column that binds a chosen row, the number of columns shown, and the parameters the query may
 * reference. For each matched query type it also reads the stored filter parameters and SQL text
 * through the given connection. Each call returns a new model and shares no state with other
 * calls.
 */
using CylaLia.Configuration;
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
        /// Returns a new CustomQueryModel tagged with TransactionWMS.GoodsReturnPO and the
        /// requested query type when that type is handled. A type with no case gets back the model
        /// as AddBaseParameters left it: TransactionWMS and QueryTypeEnum stay unassigned, and no
        /// SQL or filters are read. The connection is used only for the two configuration reads
        /// inside a matched case.
        /// </summary>
        public CustomQueryModel GetReturnPOQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // A fresh model per call keeps the lists filled below from mixing across query types,
            // because every case only adds to them.
            CustomQueryModel model = new CustomQueryModel();
            // Runs for every query type, matched or not, and before any case-specific assignment,
            // so anything it places on the model comes before the case entries.
            AddBaseParameters(model);

            // There is no default branch, so a query type missing here falls straight through to
            // the return with only the base setup applied.
            switch (queryType)
            {
                // Warehouse lookup. WhsCode is both the single required column and the bind
                // column, and DocumentSeries is the only parameter added beyond the base ones.
                case QueryTypeEnum.SearchWarehouse:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchWarehouse;
                    // Each RequiredFields pair holds a column name as its key and a description as
                    // its value. BindField below names one of these keys.
                    model.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    model.BindField = "WhsCode";
                    model.CountAvailableFields = 4;
                    // Reads the stored filter parameters for this transaction and query type
                    // through the caller's connection. The case's own type is passed explicitly,
                    // not the queryType argument, though the two match.
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchWarehouse);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    // Reads the stored SQL text for the same transaction and query type. The model
                    // carries whatever this read returns.
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchWarehouse);
                    model.ResourceName = "WarehouseList";

                    break;

                // Draft document lookup, bound on DocEntry. Besides the series it lists
                // BaseDocumentType as a parameter the query may use.
                case QueryTypeEnum.DraftDocumentSearch:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.DraftDocumentSearch;
                    // The escaped quotes keep the table name quoted inside the description string.
                    model.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "Doc Entry from \"ODRF\""));
                    model.BindField = "DocEntry";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.DraftDocumentSearch);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    // This is the only case that adds BaseDocumentType to the available
                    // parameters.
                    model.AvailableParameters.Add(Parameters.BaseDocumentType);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.DraftDocumentSearch);
                    model.ResourceName = "DraftList";
                    break;

                // Supplier lookup bound on CardCode. The warehouse code is offered as a parameter
                // so the query can narrow suppliers by the current warehouse.
                case QueryTypeEnum.SearchSupplier:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchSupplier;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("CardCode", "CardCode from OCRD"));
                    model.BindField = "CardCode";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchSupplier);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    // WhsCode is added after DocumentSeries, so the two entries keep this order in
                    // AvailableParameters.
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchSupplier);
                    model.ResourceName = "SupplierList";
                    break;

                // Lookup of a source document by DocEntry, described here as a delivery document,
                // with its results resource named GRPOList. It offers only DocumentSeries as a
                // parameter.
                case QueryTypeEnum.SearchARDocument:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchARDocument;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry Delivery Document"));
                    model.BindField = "DocEntry";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchARDocument);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchARDocument);
                    model.ResourceName = "GRPOList";

                    break;

                // Lookup of a goods return request document by DocEntry, set up the same way as
                // the previous case apart from its description and resource name.
                case QueryTypeEnum.SearchReturnPORequestDocument:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchReturnPORequestDocument;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry Goods Return Request Document"));
                    model.BindField = "DocEntry";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchReturnPORequestDocument);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchReturnPORequestDocument);
                    model.ResourceName = "ReturnPORequestList";
                    break;

                // Item lookup for adding a new line, bound on ItemCode. It offers the series,
                // warehouse and base document entry as parameters.
                case QueryTypeEnum.AddNewItemToDocument:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.AddNewItemToDocument;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    model.BindField = "ItemCode";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.AddNewItemToDocument);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    // BaseDocEntry lets the item query relate candidates to the base document the
                    // return is built from.
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.AddNewItemToDocument);
                    model.ResourceName = "AddNewPurchaseItemList";
                    break;

                // Bin lookup for batch items. This case and the next two require the same three
                // columns and all bind on AbsEntry.
                case QueryTypeEnum.SearchBinAbsEntry:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchBinAbsEntry;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    // AbsEntry is the first of the three required columns here, so the bound value
                    // is the bin's entry rather than its BinCode text.
                    model.BindField = "AbsEntry";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchBinAbsEntry);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    // DistNumber is offered only in this bin case, not in the serial or
                    // not-default-batch bin cases that follow. This lets the batch query filter
                    // bins by batch number.
                    model.AvailableParameters.Add(Parameters.DistNumber);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchBinAbsEntry);
                    model.ResourceName = "ReturnBinLocationListForWarehouseAndItemBatch";
                    break;

                // Bin lookup for serial items tied to a base document. It has the same required
                // fields and parameters as the batch bin case, minus DistNumber.
                case QueryTypeEnum.SearchBinAbsEntryForSerialByBaseDoc:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchBinAbsEntryForSerialByBaseDoc;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    model.BindField = "AbsEntry";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchBinAbsEntryForSerialByBaseDoc);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchBinAbsEntryForSerialByBaseDoc);
                    model.ResourceName = "ReturnBinLocationListForWarehouseAndItemSerial";
                    break;

                // Bin lookup for the not-default-item-batch case. Its parameter list matches the
                // serial case, and only the resource name and query type differ.
                case QueryTypeEnum.SearchBinAbsEntryForNotDefaultItemBatch:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchBinAbsEntryForNotDefaultItemBatch;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    model.BindField = "AbsEntry";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchBinAbsEntryForNotDefaultItemBatch);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchBinAbsEntryForNotDefaultItemBatch);
                    model.ResourceName = "BinLocationListForWarehouseAndItemNone";
                    break;

                // Batch or serial number lookup within a bin, bound on DistNumber. The required
                // fields are DistNumber, AbsEntry and OnHandQty, all described as coming from
                // OSRN.
                case QueryTypeEnum.SearchBatchBinArguments:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchBatchBinArguments;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    // Binding on DistNumber means a chosen row yields its number, not the AbsEntry
                    // that is also returned.
                    model.BindField = "DistNumber";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchBatchBinArguments);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.BinAbsEntry);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchBatchBinArguments);
                    model.ResourceName = "ReturnPOSerialListForWhsAndItem";
                    break;

                // Batch lookup variant PF. It offers the widest parameter list in this method: ten
                // entries including the card code, batch status and a revision-picking flag.
                case QueryTypeEnum.SearchBatchArgumentsPF:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchBatchArgumentsPF;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    model.BindField = "DistNumber";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchBatchArgumentsPF);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.CardCode);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.BinAbsEntry);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    // RevisionPickingBasedOnBaseDoc is the one parameter that sets this PF case
                    // apart from the SAP variant below.
                    model.AvailableParameters.Add(Parameters.RevisionPickingBasedOnBaseDoc);
                    // Reuses the shared WMSSettingQueueByBatch key but builds a new description by
                    // appending " Prefix table T0". For example, a stored value V becomes "V
                    // Prefix table T0". This tells the query author that the setting expects the
                    // T0 table alias.
                    model.AvailableParameters.Add(new KeyValuePair<string, string>(Parameters.WMSSettingQueueByBatch.Key, $"{Parameters.WMSSettingQueueByBatch.Value} Prefix table T0"));
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchBatchArgumentsPF);
                    model.ResourceName = "ReturnPOBatchListForWhsAndItemPF";
                    break;

                // Batch lookup variant SAP, with the same required fields and bind column as PF.
                // It has nine parameters, because it lacks RevisionPickingBasedOnBaseDoc.
                case QueryTypeEnum.SearchBatchArgumentsSAP:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchBatchArgumentsSAP;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    model.BindField = "DistNumber";
                    model.CountAvailableFields = 4;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchBatchArgumentsSAP);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.CardCode);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.BinAbsEntry);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    model.AvailableParameters.Add(new KeyValuePair<string, string>(Parameters.WMSSettingQueueByBatch.Key, $"{Parameters.WMSSettingQueueByBatch.Value} Prefix table T0"));
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchBatchArgumentsSAP);
                    model.ResourceName = "ReturnPOBatchListForWhsAndItemSAP";
                    break;

                // Storage unit list for a document, bound on the column Cde. It offers the base
                // document, warehouse, item and bin code as parameters.
                case QueryTypeEnum.SearchSUListForDocument:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchSUListForDocument;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                    model.BindField = "Cde";
                    // Six available fields here, against four in most other cases, so this lookup
                    // can show more columns.
                    model.CountAvailableFields = 6;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchSUListForDocument);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.BaseDocEntry);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.AvailableParameters.Add(Parameters.BinCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchSUListForDocument);
                    model.ResourceName = "SUListForBaseDoc";
                    break;

                // Document series lookup returning Series and SeriesName, bound on Series.
                // SeriesObjectCode lets the query select the series for the right document object.
                case QueryTypeEnum.SearchSeriesForDocument:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchSeriesForDocument;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("Series", "Series Code"));
                    model.RequiredFields.Add(new KeyValuePair<string, string>("SeriesName", "Series Name"));
                    model.BindField = "Series";
                    // Two available fields, matching the two required columns.
                    model.CountAvailableFields = 2;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchSeriesForDocument);
                    model.AvailableParameters.Add(Parameters.DocumentSeries);
                    model.AvailableParameters.Add(Parameters.SeriesObjectCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchSeriesForDocument);
                    model.ResourceName = "DocumentSeries";

                    break;

                // First free bin location for an item with no batch or serial management. It
                // requires only BinCode and sets no BindField, unlike every case above.
                case QueryTypeEnum.SearchForFirstAvailableLocationForNotManagedItem:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchForFirstAvailableLocationForNotManagedItem;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    // These three first-location cases show one field and add no DocumentSeries
                    // parameter, which every case above adds.
                    model.CountAvailableFields = 1;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchForFirstAvailableLocationForNotManagedItem);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchForFirstAvailableLocationForNotManagedItem);
                    model.ResourceName = "FirstLocationForNonManagedItem";
                    break;

                // First free bin for a batch-managed item. AllocUse, AdditionalColsInQuery and
                // OrderByQueryBatch are offered here and in no other case.
                case QueryTypeEnum.SearchForFirstAvailableLocationForBatchItem:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchForFirstAvailableLocationForBatchItem;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    model.CountAvailableFields = 1;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchForFirstAvailableLocationForBatchItem);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    // These three extra parameters come after WhsCode and ItemCode, and the list
                    // keeps that order.
                    model.AvailableParameters.Add(Parameters.AllocUse);
                    model.AvailableParameters.Add(Parameters.AdditionalColsInQuery);
                    model.AvailableParameters.Add(Parameters.OrderByQueryBatch);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchForFirstAvailableLocationForBatchItem);
                    model.ResourceName = "FirstLocationForBatchManagedItem";
                    break;

                // First free bin for a serial-managed item. It offers the same two parameters as
                // the not-managed case and differs only in query type and resource name.
                case QueryTypeEnum.SearchForFirstAvailableLocationForSerialItem:
                    model.TransactionWMS = TransactionWMS.GoodsReturnPO;
                    model.QueryTypeEnum = QueryTypeEnum.SearchForFirstAvailableLocationForSerialItem;
                    model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    model.CountAvailableFields = 1;
                    model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchForFirstAvailableLocationForSerialItem);
                    model.AvailableParameters.Add(Parameters.WhsCode);
                    model.AvailableParameters.Add(Parameters.ItemCode);
                    model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.GoodsReturnPO, QueryTypeEnum.SearchForFirstAvailableLocationForSerialItem);
                    model.ResourceName = "FirstLocationForSerialManagedItem";
                    break;
            }
            // The model holds exactly what the base setup and at most one case wrote. Two calls
            // with the same arguments produce separate models, each with its own fresh
            // configuration reads.
            return model;
        }
    }
}
