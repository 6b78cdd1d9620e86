/*
 * Builds the settings for the configurable lookup queries used by two transactions: the plain
 * inventory transfer request and the inventory transfer request from MOR. Each method creates a
 * CustomQueryModel, runs AddBaseParameters on it, then fills it according to the requested query
 * type. Each case sets the transaction and query type, the required result columns, the bind
 * column, the count of available fields, the offered parameters and a resource name. Filter
 * parameters and SQL text are read through CustomQueryConfigReader.Manager over the given
 * connection, keyed by the model's TransactionWMS and QueryTypeEnum, so those two properties must
 * be set before either read.
 */
using CylaLia.Connection;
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
        /// Returns the query model for one lookup of the plain inventory transfer request, for
        /// example the warehouse list or the item list. Filter parameters and SQL text come from
        /// stored configuration rather than from this code, so the result depends on what is saved
        /// for that transaction and query type.
        /// </summary>
        public CustomQueryModel GetInventoryTransferRequestQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            CustomQueryModel result = new CustomQueryModel();
            // This call comes before the switch, so it runs for every query type, including those
            // that no case below handles.
            AddBaseParameters(result);
            // A query type with no case here, such as PFMorList, is not an error. The model comes
            // back with only what its constructor and AddBaseParameters set, with no SQL, bind
            // field or transaction assigned.
            switch (queryType)
            {
                case QueryTypeEnum.WarehouseList:
                    // TransactionWMS and QueryTypeEnum are assigned first because the two config
                    // reads below pass them as lookup keys. Moving a read above these lines would
                    // query the configuration with default values.
                    result.TransactionWMS = TransactionWMS.InventoryTransferRequest;
                    result.QueryTypeEnum = QueryTypeEnum.WarehouseList;
                    // Each required field pairs a result column name with a readable description.
                    // BindField names one of these columns, here WhsCode.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    result.BindField = "WhsCode";
                    // Four available fields for list lookups, against two in the DocumentSeries
                    // case.
                    result.CountAvailableFields = 4;
                    // Reads the stored filter parameters for the pair InventoryTransferRequest and
                    // WarehouseList over the given connection.
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    // Reads the stored SQL text for the same transaction and query type pair that
                    // the filter read used.
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "WarehouseList";
                    break;
                // Matches WarehouseList except for the query type and resource name. That
                // difference alone makes both config reads fetch a separate stored query.
                case QueryTypeEnum.WarehouseListForItem:
                    result.TransactionWMS = TransactionWMS.InventoryTransferRequest;
                    result.QueryTypeEnum = QueryTypeEnum.WarehouseListForItem;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    result.BindField = "WhsCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "WarehouseListForItem";
                    break;
                // Item lists offer two more parameters than the warehouse lists, BaseDocEntry and
                // WhsCode, on top of DocumentSeries. That makes three case-added parameters.
                case QueryTypeEnum.AddNewInventoryItemListPF:
                    result.TransactionWMS = TransactionWMS.InventoryTransferRequest;
                    result.QueryTypeEnum = QueryTypeEnum.AddNewInventoryItemListPF;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    result.BindField = "ItemCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "AddNewInventoryItemListPF";
                    break;
                // The SAP item list requires two columns, ItemCode and UoM, while the PF item list
                // above requires only ItemCode.
                case QueryTypeEnum.AddNewInventoryItemListSAP:
                    result.TransactionWMS = TransactionWMS.InventoryTransferRequest;
                    result.QueryTypeEnum = QueryTypeEnum.AddNewInventoryItemListSAP;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("UoM", "Inventory UoM from OITM"));
                    result.BindField = "ItemCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "AddNewInventoryItemListSAP";

                    break;
                // The series lookup needs both the code and the name columns, binds on Series,
                // counts two available fields, and offers SeriesObjectCode alongside
                // DocumentSeries.
                case QueryTypeEnum.DocumentSeries:
                    result.TransactionWMS = TransactionWMS.InventoryTransferRequest;
                    result.QueryTypeEnum = QueryTypeEnum.DocumentSeries;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Series", "Series Code"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("SeriesName", "Series Name"));
                    result.BindField = "Series";
                    result.CountAvailableFields = 2;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.SeriesObjectCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "DocumentSeries";

                    break;

            }
            // Returns the model whether or not a case matched, so callers get a non-null model
            // even for an unhandled query type.
            return result;
        }


        /// <summary>
        /// Returns the query model for a lookup of the inventory transfer request from MOR. It
        /// follows the same steps as the method above. Because TransactionWMS is
        /// InventoryTransferRequestFromMOR, both config reads use keys separate from the plain
        /// transfer request. This switch has no WarehouseListForItem case, so that type gets the
        /// base-only model here.
        /// </summary>
        public CustomQueryModel GetInventoryTransferRequestFromMorQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            CustomQueryModel result = new CustomQueryModel();
            AddBaseParameters(result);
            switch (queryType)
            {
                
                case QueryTypeEnum.WarehouseList:
                    // Set before the reads below, since they are keyed on this transaction value.
                    result.TransactionWMS = TransactionWMS.InventoryTransferRequestFromMOR;
                    result.QueryTypeEnum = QueryTypeEnum.WarehouseList;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    result.BindField = "WhsCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "WarehouseList";
                    break;
                // Same fields and parameters as the PF item list of the plain transfer request.
                // Only the transaction key for the config reads differs.
                case QueryTypeEnum.AddNewInventoryItemListPF:
                    result.TransactionWMS = TransactionWMS.InventoryTransferRequestFromMOR;
                    result.QueryTypeEnum = QueryTypeEnum.AddNewInventoryItemListPF;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    result.BindField = "ItemCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "AddNewInventoryItemListPF";
                    break;
                // Here the SAP item list requires only ItemCode, unlike the same query type in the
                // plain transfer request method, which also requires UoM.
                case QueryTypeEnum.AddNewInventoryItemListSAP:
                    result.TransactionWMS = TransactionWMS.InventoryTransferRequestFromMOR;
                    result.QueryTypeEnum = QueryTypeEnum.AddNewInventoryItemListSAP;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    result.BindField = "ItemCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "AddNewInventoryItemListSAP";

                    break;
                // Lists documents by DocEntry, whose description names @CT_PF_OMOR. Only
                // DocumentSeries is offered as a case parameter.
                case QueryTypeEnum.PFMorList:
                    result.TransactionWMS = TransactionWMS.InventoryTransferRequestFromMOR;
                    result.QueryTypeEnum = QueryTypeEnum.PFMorList;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from @CT_PF_OMOR"));
                    result.BindField = "DocEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "PFMorList";
                    break;
                // Same shape as PFMorList: bind on DocEntry, four available fields, only
                // DocumentSeries offered. Its required field's description names OWOR instead.
                case QueryTypeEnum.SAPProductionOrderReceiptList:
                    result.TransactionWMS = TransactionWMS.InventoryTransferRequestFromMOR;
                    result.QueryTypeEnum = QueryTypeEnum.SAPProductionOrderReceiptList;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from OWOR"));
                    result.BindField = "DocEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "SAPProductionOrderReceiptList";
                    break;
                // Identical to the DocumentSeries case of the plain transfer request apart from
                // the transaction key, so each transaction keeps its own stored series query.
                case QueryTypeEnum.DocumentSeries:
                    result.TransactionWMS = TransactionWMS.InventoryTransferRequestFromMOR;
                    result.QueryTypeEnum = QueryTypeEnum.DocumentSeries;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Series", "Series Code"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("SeriesName", "Series Name"));
                    result.BindField = "Series";
                    result.CountAvailableFields = 2;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.SeriesObjectCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "DocumentSeries";

                    break;

            }
            // As above, an unmatched query type still yields a model carrying only the base setup.
            return result;
        }
    }
}
