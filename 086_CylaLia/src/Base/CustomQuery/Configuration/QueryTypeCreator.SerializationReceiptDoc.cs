/*
 * Builds the custom-query description for one query type used by the serialization receipt
 * transaction. The caller passes the connection and the requested QueryTypeEnum, and gets back one
 * CustomQueryModel. The model first gets the shared base parameters, then the matching switch case
 * adds its own settings: the required result columns, the bound column, how many extra columns are
 * allowed, the extra parameters it may use, and a resource name. In every case the filter
 * parameters and the SQL text come from CustomQueryConfigReader.Manager through the given
 * connection. A query type with no case gets back a model with only the base parameters.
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

        /// <summary>
        /// conn is used only for the two configuration reads in each case, so the connection must
        /// be usable before this is called for any handled query type.
        /// </summary>
        public CustomQueryModel GetSerializationReceiptDocQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            CustomQueryModel qt = new CustomQueryModel();
            // Base parameters are added before the switch, so every case's AvailableParameters.Add
            // calls append to that shared starting set.
            AddBaseParameters(qt);
            // No default branch exists, so any other enum value leaves TransactionWMS, BindField,
            // SQLValue and ResourceName as the model's constructor left them.
            switch (queryType)
            {
                case QueryTypeEnum.SerializationReceiptDocInputDocuments:

                    qt.TransactionWMS = TransactionWMS.SerializationReceipt;
                    qt.QueryTypeEnum = QueryTypeEnum.SerializationReceiptDocInputDocuments;
                    // Each RequiredFields entry pairs a column name that the configured SQL must
                    // return with a short description of where the value comes from.
                    qt.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from @CT_SR_OSDO"));
                    // BindField names the required column whose value the query produces, here the
                    // document key.
                    qt.BindField = "DocEntry";
                    qt.CountAvailableFields = 4;
                    // The filters and SQL are looked up by the pair of transaction and query type,
                    // so both enum values must match the stored configuration entry.
                    qt.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.SerializationReceiptDocInputDocuments);
                    qt.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.SerializationReceiptDocInputDocuments);
                    qt.ResourceName = "SerializationInputDocList";
                    break;

                case QueryTypeEnum.Supplier:
                    qt.TransactionWMS = TransactionWMS.SerializationReceipt;
                    qt.QueryTypeEnum = QueryTypeEnum.Supplier;
                    qt.RequiredFields.Add(new KeyValuePair<string, string>("CardCode", "CardCode from OCRD"));
                    qt.BindField = "CardCode";
                    qt.CountAvailableFields = 4;
                    qt.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.Supplier);
                    // Unlike the input-document list, the supplier query may also use the document
                    // series and warehouse code as parameters.
                    qt.AvailableParameters.Add(Parameters.DocumentSeries);
                    qt.AvailableParameters.Add(Parameters.WhsCode);
                    qt.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.Supplier);
                    qt.ResourceName = "SupplierList";
                    break;

                case QueryTypeEnum.Warehouse:
                    qt.TransactionWMS = TransactionWMS.SerializationReceipt;
                    qt.QueryTypeEnum = QueryTypeEnum.Warehouse;
                    qt.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    qt.BindField = "WhsCode";
                    qt.CountAvailableFields = 4;
                    qt.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.Warehouse);
                    qt.AvailableParameters.Add(Parameters.DocumentSeries);
                    qt.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.Warehouse);
                    qt.ResourceName = "WarehouseList";
                    break;

                case QueryTypeEnum.BinLocation:
                    // This model is tagged with TransactionWMS.None, but its filters and SQL below
                    // are still read under the SerializationReceipt key.
                    qt.TransactionWMS = TransactionWMS.None;
                    qt.QueryTypeEnum = QueryTypeEnum.BinLocation;
                    // Three columns are required here, and BinCode rather than AbsEntry is the
                    // bound field.
                    qt.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    qt.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    qt.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    qt.BindField = "BinCode";
                    qt.CountAvailableFields = 4;
                    qt.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.BinLocation);
                    qt.AvailableParameters.Add(Parameters.DocumentSeries);
                    qt.AvailableParameters.Add(Parameters.WhsCode);
                    qt.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.BinLocation);
                    qt.ResourceName = "BinLocationListForWarehouse";
                    break;

                case QueryTypeEnum.DocumentSerialInternalBatches:
                    qt.TransactionWMS = TransactionWMS.SerializationReceipt;
                    qt.QueryTypeEnum = QueryTypeEnum.DocumentSerialInternalBatches;
                    qt.RequiredFields.Add(new KeyValuePair<string, string>("InternalBatch", "U_DistNumber from @CT_SR_OSDB"));
                    // The Completed column is required even though its description only asks for a
                    // column with value 0.
                    qt.RequiredFields.Add(new KeyValuePair<string, string>("Completed", "column with value 0"));
                    qt.BindField = "InternalBatch";
                    // This query allows six extra available fields, more than the four used by the
                    // list queries above.
                    qt.CountAvailableFields = 6;
                    qt.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.DocumentSerialInternalBatches);
                    qt.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.DocumentSerialInternalBatches);
                    qt.ResourceName = "SerializationInternalBatches";
                    break;

                // The three first-location cases set no BindField and allow only one available
                // field, with BinCode as the single required column.
                case QueryTypeEnum.FirstLocationForNonManagedItem:
                    qt.TransactionWMS = TransactionWMS.SerializationReceipt;
                    qt.QueryTypeEnum = QueryTypeEnum.FirstLocationForNonManagedItem;
                    qt.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    qt.CountAvailableFields = 1;
                    qt.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.FirstLocationForNonManagedItem);
                    // Warehouse and item code are the parameters for looking up a first bin for an
                    // item with no batch or serial management.
                    qt.AvailableParameters.Add(Parameters.WhsCode);
                    qt.AvailableParameters.Add(Parameters.ItemCode);
                    qt.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.FirstLocationForNonManagedItem);
                    qt.ResourceName = "FirstLocationForNonManagedItem";
                    break;

                case QueryTypeEnum.FirstLocationForBatchManagedItem:
                    qt.TransactionWMS = TransactionWMS.SerializationReceipt;
                    qt.QueryTypeEnum = QueryTypeEnum.FirstLocationForBatchManagedItem;
                    qt.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    qt.CountAvailableFields = 1;
                    qt.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.FirstLocationForBatchManagedItem);
                    qt.AvailableParameters.Add(Parameters.WhsCode);
                    qt.AvailableParameters.Add(Parameters.ItemCode);
                    // Only the batch-managed variant adds allocation use, extra query columns and
                    // a batch ordering parameter on top of warehouse and item code.
                    qt.AvailableParameters.Add(Parameters.AllocUse);
                    qt.AvailableParameters.Add(Parameters.AdditionalColsInQuery);
                    qt.AvailableParameters.Add(Parameters.OrderByQueryBatch);
                    qt.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.FirstLocationForBatchManagedItem);
                    qt.ResourceName = "FirstLocationForBatchManagedItem";
                    break;
                // The serial-managed variant matches the non-managed one in its parameters and
                // differs only in the query type, its configuration key and the resource name.
                case QueryTypeEnum.FirstLocationForSerialManagedItem:
                    qt.TransactionWMS = TransactionWMS.SerializationReceipt;
                    qt.QueryTypeEnum = QueryTypeEnum.FirstLocationForSerialManagedItem;
                    qt.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    qt.CountAvailableFields = 1;
                    qt.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.FirstLocationForSerialManagedItem);
                    qt.AvailableParameters.Add(Parameters.WhsCode);
                    qt.AvailableParameters.Add(Parameters.ItemCode);
                    qt.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SerializationReceipt, QueryTypeEnum.FirstLocationForSerialManagedItem);
                    qt.ResourceName = "FirstLocationForSerialManagedItem";
                    break;
            }

            // The same new model is returned whether or not a case matched, so callers cannot tell
            // an unhandled query type from its return value alone.
            return qt;
        }
    }
}
