/*
 * Builds CustomQueryModel settings for the screens that pick specific units (SU), warehouses,
 * bins, items and batch or serial numbers. Each of the three methods creates a new model and
 * applies AddBaseParameters. It then switches on the requested QueryTypeEnum to set the
 * transaction, required result columns, bind column, field count, offered parameters and resource
 * name. The filter parameters and SQL text are loaded through CustomQueryConfigReader.Manager,
 * keyed by the same transaction and query-type pair the case assigns. A query type without a
 * filled case returns the model with only the base settings.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.Connection;
using CylaLia.Tools.CustomQuery;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;
using CylaLia.Tools.ExtraFieldSQL;

namespace CylaLia.Base.CustomQuery.Configuration
{
    public partial class QueryTypeCreator
    {

        //Konifguracja dla SU/Disassembly Create
        public CustomQueryModel SUDisassemblyQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // A new model is built on every call, so callers never share or mutate one another's
            // configuration objects.
            CustomQueryModel result = new CustomQueryModel();
            // This runs before the switch, so whatever AddBaseParameters places on the model is
            // already present when the case appends its own AvailableParameters.
            AddBaseParameters(result);
            // Only Warehouse and SUDisassemblyQuery are handled here. Any other value matches no
            // case, leaving TransactionWMS, SQLValue and ResourceName at whatever the constructor
            // gives them.
            switch (queryType)
            {
                case QueryTypeEnum.Warehouse:
                    // Both cases in this method store under SpecificUnitCreate. Their filters and
                    // SQL are therefore read from that transaction's stored configuration.
                    result.TransactionWMS = TransactionWMS.SpecificUnitCreate;
                    result.QueryTypeEnum = QueryTypeEnum.Warehouse;
                    // Each RequiredFields entry pairs a column name with its display label. The
                    // configured SQL is expected to return a WhsCode column.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    // BindField names the returned column whose value represents the chosen row.
                    // Here it is the single required field.
                    result.BindField = "WhsCode";
                    // The warehouse list declares 4 available fields, while the SU list below
                    // declares 6.
                    result.CountAvailableFields = 4;
                    // The reader is keyed by the same transaction and query type assigned above.
                    // If either enum value changes, these reader calls must change with it, or the
                    // model will load another query's filters and SQL.
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SpecificUnitCreate, QueryTypeEnum.Warehouse);
                    // The warehouse query is offered only DocumentSeries on top of the base
                    // parameters.
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SpecificUnitCreate, QueryTypeEnum.Warehouse);
                    // ResourceName selects which named list resource this configuration feeds.
                    result.ResourceName = "WarehouseList";
                    break;
                // This SU lookup under the create transaction returns SU codes and can be narrowed
                // by series, warehouse, item and bin.
                case QueryTypeEnum.SUDisassemblyQuery:
                    result.TransactionWMS = TransactionWMS.SpecificUnitCreate;
                    result.QueryTypeEnum = QueryTypeEnum.SUDisassemblyQuery;
                    // The SQL must return a Cde column, which is both the required field and the
                    // bind column.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                    result.BindField = "Cde";
                    result.CountAvailableFields = 6;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SpecificUnitCreate, QueryTypeEnum.SUDisassemblyQuery);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    // WhsCode, ItemCode and BinCode follow DocumentSeries, in this order, after
                    // the base parameters.
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.AvailableParameters.Add(Parameters.BinCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SpecificUnitCreate, QueryTypeEnum.SUDisassemblyQuery);
                    result.ResourceName = "SUList";
                    break;
            }
            // The model is returned even when no case matched, so callers receive a non-null
            // object in every path.
            return result;
        }
        //Konifguracja dla SU Close
        public CustomQueryModel SUCloseQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            CustomQueryModel result = new CustomQueryModel();
            AddBaseParameters(result);
            // SUDisassemblyQuery is the only case. Every other query type returns the model with
            // only the base settings.
            switch (queryType)
            {
                case QueryTypeEnum.SUDisassemblyQuery:
                    // The transaction set here must match the one passed to both reader calls
                    // below.
                    result.TransactionWMS = TransactionWMS.SuInPackageManagment;
                    result.QueryTypeEnum = QueryTypeEnum.SUDisassemblyQuery;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                    result.BindField = "Cde";
                    result.CountAvailableFields = 6;
                    // Filters and SQL are read under SuInPackageManagment with SUDisassemblyQuery,
                    // so editing the create-transaction query does not affect this screen.
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SuInPackageManagment, QueryTypeEnum.SUDisassemblyQuery);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.AvailableParameters.Add(Parameters.BinCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SuInPackageManagment, QueryTypeEnum.SUDisassemblyQuery);
                    result.ResourceName = "SUList";
                    break;
            }
            // As in the other methods, an unmatched query type still yields a model with base
            // settings.
            return result;
        }
        //Konifguracja dla Select SU Wizard
        public CustomQueryModel GetSuWizardQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // Every filled case below stores under SelectSUInDocument, so all of this method's
            // queries share one transaction key and differ only by query type.
            CustomQueryModel result = new CustomQueryModel();
            AddBaseParameters(result);

            // Eight query types are filled. SerialNumbersForWhsAndItem, BachNumbersForWhsAndItem,
            // their SAP counterparts and any other value break out without setting anything.
            switch (queryType)
            {
                case QueryTypeEnum.Warehouse:
                    result.TransactionWMS = TransactionWMS.SelectSUInDocument;
                    result.QueryTypeEnum = QueryTypeEnum.Warehouse;
                    // Only the DocumentSeries parameter differs from the create-transaction
                    // warehouse case: here none is added, so only the base parameters are offered.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    result.BindField = "WhsCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.Warehouse);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.Warehouse);
                    result.ResourceName = "WarehouseList";
                    break;
                case QueryTypeEnum.BinLocation:
                    result.TransactionWMS = TransactionWMS.SelectSUInDocument;
                    result.QueryTypeEnum = QueryTypeEnum.BinLocation;
                    // The bin query must return both AbsEntry and BinCode. AbsEntry is the bind
                    // column, so the selection carries the entry rather than the code.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    result.BindField = "AbsEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.BinLocation);
                    // WhsCode is the only extra parameter, letting the stored SQL restrict bins to
                    // a chosen warehouse.
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.BinLocation);
                    result.ResourceName = "BinLocationListForWarehouse";
                    break;
                // InventoryList and InventoryListSAP share identical fields, count and parameters.
                // They differ only in query type, so they read separate stored SQL, and in their
                // resource names.
                case QueryTypeEnum.InventoryList:
                    result.TransactionWMS = TransactionWMS.SelectSUInDocument;
                    result.QueryTypeEnum = QueryTypeEnum.InventoryList;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    result.BindField = "ItemCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.InventoryList);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    // BaseDocEntry is offered here alongside series and warehouse, so the item
                    // query can be tied to a base document.
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.InventoryList);
                    result.ResourceName = "AddNewInventoryItemListPF";
                    break;
                // This is the SAP counterpart of the inventory list, read from its own stored
                // filters and SQL.
                case QueryTypeEnum.InventoryListSAP:
                    result.TransactionWMS = TransactionWMS.SelectSUInDocument;
                    result.QueryTypeEnum = QueryTypeEnum.InventoryListSAP;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    result.BindField = "ItemCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.InventoryListSAP);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.InventoryListSAP);
                    result.ResourceName = "AddNewInventoryItemListSAP";
                    break;
                // The serial-number lookup must return DistNumber, AbsEntry and OnHandQty. Its
                // selection is bound by DistNumber.
                case QueryTypeEnum.AddBatchForDocument:
                    result.TransactionWMS = TransactionWMS.SelectSUInDocument;
                    result.QueryTypeEnum = QueryTypeEnum.AddBatchForDocument;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.AddBatchForDocument);
                    // Nine parameters are offered: document, partner, base line, pick line,
                    // warehouse, item and bin entry. The stored SQL can reference any of them.
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.CardCode);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.PickAbsEntry);
                    result.AvailableParameters.Add(Parameters.PickLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.AvailableParameters.Add(Parameters.BinAbsEntry);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.AddBatchForDocument);
                    result.ResourceName = "SerialListForWhsAndItemPF";
                    break;
                // This case mirrors AddBatchForDocument field for field and parameter for
                // parameter, but reads the SAP query type's own stored SQL and feeds a separate
                // resource.
                case QueryTypeEnum.AddBatchForDocumentSAP:
                    result.TransactionWMS = TransactionWMS.SelectSUInDocument;
                    result.QueryTypeEnum = QueryTypeEnum.AddBatchForDocumentSAP;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.AddBatchForDocumentSAP);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.CardCode);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.PickAbsEntry);
                    result.AvailableParameters.Add(Parameters.PickLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.AvailableParameters.Add(Parameters.BinAbsEntry);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.AddBatchForDocumentSAP);
                    result.ResourceName = "SerialListForWhsAndItemSAP";
                    break;

                // The batch variants add a fourth required column, Loc, which the SQL must return
                // as bin or warehouse code. They also offer two more parameters than the serial
                // variants.
                case QueryTypeEnum.AddBatchForDocumentBatchSAP:
                    result.TransactionWMS = TransactionWMS.SelectSUInDocument;
                    result.QueryTypeEnum = QueryTypeEnum.AddBatchForDocumentBatchSAP;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.AddBatchForDocumentBatchSAP);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.CardCode);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.PickAbsEntry);
                    result.AvailableParameters.Add(Parameters.PickLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    // BinAbsEntry is added before ItemCode here, the reverse of the serial cases.
                    // The position of a parameter in AvailableParameters therefore differs between
                    // the two families.
                    result.AvailableParameters.Add(Parameters.BinAbsEntry);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    // WMSSettingQueueByBatch and StatusBatchForTransaction are offered only to the
                    // two batch query types.
                    result.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    result.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.AddBatchForDocumentBatchSAP);
                    result.ResourceName = "BatchListForWhsAndItemSAP";
                    break;
                // This case duplicates the SAP batch case except for its query type and resource
                // name. A change to one usually belongs in both.
                case QueryTypeEnum.AddBatchForDocumentBatch:
                    result.TransactionWMS = TransactionWMS.SelectSUInDocument;
                    result.QueryTypeEnum = QueryTypeEnum.AddBatchForDocumentBatch;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.AddBatchForDocumentBatch);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.CardCode);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.PickAbsEntry);
                    result.AvailableParameters.Add(Parameters.PickLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.BinAbsEntry);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    result.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SelectSUInDocument, QueryTypeEnum.AddBatchForDocumentBatch);
                    result.ResourceName = "BatchListForWhsAndItemPF";
                    break;
                // These four types produce no configuration of their own. They return the model
                // with only what AddBaseParameters set, exactly like the default branch.
                case QueryTypeEnum.SerialNumbersForWhsAndItem:
                    break;
                case QueryTypeEnum.BachNumbersForWhsAndItem:
                    break;

                case QueryTypeEnum.SerialNumbersForWhsAndItemSAP:
                    break;
                case QueryTypeEnum.BatchNumbersForWhsAndItemSAP:
                    break;
                // Unknown values fall here and also return the base-only model, without any error.
                default:
                    break;

            }
            // The result is returned whether or not a case filled it, so callers that need a
            // usable query should check fields such as SQLValue.
            return result;
        }
    }
}
