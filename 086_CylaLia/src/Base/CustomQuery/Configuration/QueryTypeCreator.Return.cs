/*
 * Builds the description of one configurable SQL query for return-related lookups, so callers can
 * read or edit its stored SQL together with its column and parameter metadata.
 * GetReturnQueryTypeModel creates a fresh CustomQueryModel, lets AddBaseParameters seed it, and
 * then fills in one switch branch per supported QueryTypeEnum value. Each branch names the result
 * columns the stored SQL must return, the column used as the bound value, the parameter
 * placeholders offered to the query author, and a resource name. The filter parameters and the SQL
 * text are read through CustomQueryConfigReader.Manager with the given connection, always under
 * TransactionWMS.TW_None. Nothing is cached: every call builds a new model and reads the
 * configuration again.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.Connection;
using CylaLia.Tools.CustomQuery;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;

namespace CylaLia.Base.CustomQuery.Configuration
{
    public partial class QueryTypeCreator
    {
        #region SigletonManager

        #endregion

        /// <summary>
        /// Returns a new model on every call, so callers may change it freely. For a queryType with
        /// no matching case, the model carries only what its constructor and AddBaseParameters give
        /// it. No configuration read happens in that case, because conn is used only inside the
        /// branches.
        /// </summary>
        public CustomQueryModel GetReturnQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // A fresh instance per call keeps the list additions below from building up across
            // calls; every branch only appends to RequiredFields and AvailableParameters.
            var result = new CustomQueryModel();
            // Runs before the switch on every path, default included. Anything a branch sets or
            // appends therefore lands after, or replaces, what this call put on the model.
            AddBaseParameters(result);

            // Every branch follows the same steps: set the transaction and query type, list the
            // required columns, choose the bind column and field count, read the filters, list the
            // parameters, read the SQL, and name the resource. A new query type should copy that
            // full sequence.
            switch (queryType)
            {
                // The warehouse lookup has a single required column, so the stored SQL only has to
                // return WhsCode.
                case QueryTypeEnum.WarehouseList:
                    result.TransactionWMS = TransactionWMS.TW_None;
                    result.QueryTypeEnum = QueryTypeEnum.WarehouseList;
                    // Each RequiredFields entry pairs a column name that the stored SQL must
                    // return with a readable description of it. Only the key is a column name; the
                    // value is free text.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    // BindField names the required column whose value the lookup yields. Here it
                    // is the same column listed as required just above.
                    result.BindField = "WhsCode";
                    // This branch sets the count to 4, as most branches do. DocumentSeries uses 2
                    // and the three FirstLocation branches use 1.
                    result.CountAvailableFields = 4;
                    // The filter parameters are read for the pair (TW_None, WarehouseList). The
                    // reader is keyed by both values, so a branch that passed another transaction
                    // would read a different configuration entry.
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.TW_None, QueryTypeEnum.WarehouseList);
                    // AvailableParameters lists the placeholders a query author may use in the
                    // stored SQL. The warehouse list offers only the document series.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);

                    // The SQL text is read last, under the same key pair as the filters, so both
                    // always refer to the same configuration entry.
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.TW_None, QueryTypeEnum.WarehouseList);
                    // This resource name matches the enum member's name. Some branches below use a
                    // different spelling, so the two cannot be assumed equal.
                    result.ResourceName = "WarehouseList";


                    break;
                // The dispatch draft list reports its resource as "DraftList", without the
                // _Dispatch suffix that the enum member carries.
                case QueryTypeEnum.DraftList_Dispatch:
                    result.TransactionWMS = TransactionWMS.TW_None;
                    result.QueryTypeEnum = QueryTypeEnum.DraftList_Dispatch;
                    // The description embeds escaped double quotes, so the stored text contains a
                    // quoted table name.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "Doc Entry from \"ODRF\""));
                    result.BindField = "DocEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.TW_None, QueryTypeEnum.DraftList_Dispatch);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    // Only this branch offers the base document type, which allows one stored
                    // query to tell drafts apart by their base document.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocumentType);

                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.TW_None, QueryTypeEnum.DraftList_Dispatch);
                    result.ResourceName = "DraftList";
                    break;
                // The delivery list for returns binds DocEntry and reports its resource as
                // "DeliveryList", dropping the _Return suffix.
                case QueryTypeEnum.DeliveryList_Return:
                    result.TransactionWMS = TransactionWMS.TW_None;
                    result.QueryTypeEnum = QueryTypeEnum.DeliveryList_Return;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry Delivery Document"));
                    result.BindField = "DocEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.TW_None, QueryTypeEnum.DeliveryList_Return);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);

                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.TW_None, QueryTypeEnum.DeliveryList_Return);
                    result.ResourceName = "DeliveryList";
                    break;
                // The customer lookup binds CardCode. Besides the document series, it also offers
                // the warehouse code as a parameter.
                case QueryTypeEnum.CustomerList:
                    result.TransactionWMS = TransactionWMS.TW_None;
                    result.QueryTypeEnum = QueryTypeEnum.CustomerList;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("CardCode", "CardCode from OCRD"));
                    result.BindField = "CardCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.TW_None, QueryTypeEnum.CustomerList);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    // This is the only branch outside the item, bin, batch, serial and
                    // first-location lookups that offers WhsCode.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.TW_None, QueryTypeEnum.CustomerList);
                    result.ResourceName = "CustomerList";
                    break;
                // Return requests use the same single-DocEntry shape as the delivery list. They
                // differ only in the description, the configuration key and the resource name.
                case QueryTypeEnum.ReturnDeliveryRequestList:
                    result.TransactionWMS = TransactionWMS.TW_None;
                    result.QueryTypeEnum = QueryTypeEnum.ReturnDeliveryRequestList;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry Return Request Document"));
                    result.BindField = "DocEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.TW_None, QueryTypeEnum.ReturnDeliveryRequestList);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);

                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.TW_None, QueryTypeEnum.ReturnDeliveryRequestList);
                    result.ResourceName = "ReturnDeliveryRequestList";
                    break;
                // The SAP item list and the PF item list below are built the same way. They differ
                // only in the query type used as the configuration key and in the resource name,
                // so the two keep separate SQL and filters.
                case QueryTypeEnum.AddNewSalesItemListSAP:
                    result.TransactionWMS = TransactionWMS.TW_None;
                    result.QueryTypeEnum = QueryTypeEnum.AddNewSalesItemListSAP;
                    // Only ItemCode is required, so the stored SQL must return that column; any
                    // other columns it returns are not checked here.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    
                    result.BindField = "ItemCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.TW_None, QueryTypeEnum.AddNewSalesItemListSAP);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    // Adding CardCode and BaseDocEntry lets the item SQL be limited to one
                    // customer or one base document.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);                    
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);



                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.TW_None, QueryTypeEnum.AddNewSalesItemListSAP);
                    result.ResourceName = "AddNewSalesItemListSAP";
                    break;
                // This branch mirrors AddNewSalesItemListSAP parameter for parameter. A change to
                // one item list usually needs the same change in the other.
                case QueryTypeEnum.AddNewSalesItemListPF:
                    result.TransactionWMS = TransactionWMS.TW_None;
                    result.QueryTypeEnum = QueryTypeEnum.AddNewSalesItemListPF;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));

                    result.BindField = "ItemCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.TW_None, QueryTypeEnum.AddNewSalesItemListPF);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);



                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.TW_None, QueryTypeEnum.AddNewSalesItemListPF);
                    result.ResourceName = "AddNewSalesItemListPF";
                    break;
                // The bin lookup requires three columns, and AbsEntry is the bound one. A stored
                // query for it must therefore return the bin's entry, its code and the quantity on
                // hand.
                case QueryTypeEnum.BinLocationListForWarehouse:
                    result.TransactionWMS = TransactionWMS.TW_None;
                    result.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouse;
                    // The bound column comes first in RequiredFields, but BindField is set by name
                    // and does not depend on the order of the list.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));

                    // The bound value is AbsEntry rather than BinCode, so the lookup yields the
                    // bin's entry and not its readable code.
                    result.BindField = "AbsEntry";
                    // The count stays at 4 even though three columns are required.
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.TW_None, QueryTypeEnum.BinLocationListForWarehouse);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);




                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.TW_None, QueryTypeEnum.BinLocationListForWarehouse);
                    result.ResourceName = "BinLocationListForWarehouse";
                    break;
                // The batch and serial return lists require the same three columns and bind
                // DistNumber. The batch list alone adds two more parameters: the base-document
                // picking revision and a queue-by-batch setting.
                case QueryTypeEnum.ReturnBatchListForWhsAndItem:
                    result.TransactionWMS = TransactionWMS.TW_None;
                    result.QueryTypeEnum = QueryTypeEnum.ReturnBatchListForWhsAndItem;
                    // DistNumber is the bound column here, while AbsEntry is only returned
                    // alongside it. This is the reverse of the bin lookup above.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));

                    // The bound value is the batch number text, not its AbsEntry.
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.TW_None, QueryTypeEnum.ReturnBatchListForWhsAndItem);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinAbsEntry);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    // This parameter and the one after it are offered only by the batch list. The
                    // serial list stops at ItemCode.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.RevisionPickingBasedOnBaseDoc);
                    // Instead of adding the shared setting entry as it is, this builds a copy with
                    // the same key and the description extended by " Prefix table T2". For
                    // example, a description "Queue by batch" becomes "Queue by batch Prefix table
                    // T2", which tells the query author that the setting refers to the table
                    // aliased T2.
                    result.AvailableParameters.Add(new KeyValuePair<string, string>(CylaLia.Tools.ExtraFieldSQL.Parameters.WMSSettingQueueByBatch.Key,
                        CylaLia.Tools.ExtraFieldSQL.Parameters.WMSSettingQueueByBatch.Value + " Prefix table T2"));




                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.TW_None, QueryTypeEnum.ReturnBatchListForWhsAndItem);
                    result.ResourceName = "ReturnBatchListForWhsAndItem";
                    break;
                // The serial list requires the same three columns and the same first seven
                // parameters as the batch list. Only the configuration key and the resource name
                // differ.
                case QueryTypeEnum.ReturnSerialListForWhsAndItem:
                    result.TransactionWMS = TransactionWMS.TW_None;
                    result.QueryTypeEnum = QueryTypeEnum.ReturnSerialListForWhsAndItem;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));

                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.TW_None, QueryTypeEnum.ReturnSerialListForWhsAndItem);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinAbsEntry);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);



                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.TW_None, QueryTypeEnum.ReturnSerialListForWhsAndItem);
                    result.ResourceName = "ReturnSerialListForWhsAndItem";
                    break;
                // The document series lookup requires two columns, the series code and its name,
                // and binds the code.
                case QueryTypeEnum.DocumentSeries:
                    result.TransactionWMS = TransactionWMS.TW_None;
                    result.QueryTypeEnum = QueryTypeEnum.DocumentSeries;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Series", "Series Code"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("SeriesName", "Series Name"));

                    result.BindField = "Series";
                    // The count here is 2, the same as the number of required columns, unlike the
                    // lists that use 4.
                    result.CountAvailableFields = 2;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.TW_None, QueryTypeEnum.DocumentSeries);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    // SeriesObjectCode appears only here, so one stored series query can be
                    // filtered by document object type.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SeriesObjectCode);

                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.TW_None, QueryTypeEnum.DocumentSeries);
                    result.ResourceName = "DocumentSeries";
                    break;
                // The three FirstLocation branches each require only BinCode.
                case QueryTypeEnum.FirstLocationForNonManaged:
                    result.TransactionWMS = TransactionWMS.TW_None;
                    result.QueryTypeEnum = QueryTypeEnum.FirstLocationForNonManaged;
                    // BinCode is required but never assigned to BindField.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));

                    // BindField is not set in this branch, so the model keeps whatever value its
                    // constructor or AddBaseParameters gave it.
                    result.CountAvailableFields = 1;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.TW_None, QueryTypeEnum.FirstLocationForNonManaged);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);

                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.TW_None, QueryTypeEnum.FirstLocationForNonManaged);
                    result.ResourceName = "FirstLocationForNonManagedItem";
                    break;
                // Batch-managed items get three more parameters than the non-managed and serial
                // variants. These parameters allow the query to consider allocation, extra columns
                // and the batch sort order.
                case QueryTypeEnum.FirstLocationForBatchManaged:
                    result.TransactionWMS = TransactionWMS.TW_None;
                    result.QueryTypeEnum = QueryTypeEnum.FirstLocationForBatchManaged;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));

                    result.CountAvailableFields = 1;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.TW_None, QueryTypeEnum.FirstLocationForBatchManaged);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    // AllocUse, AdditionalColsInQuery and OrderByQueryBatch are offered only in
                    // this branch.
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.AllocUse);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.AdditionalColsInQuery);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.OrderByQueryBatch);



                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.TW_None, QueryTypeEnum.FirstLocationForBatchManaged);
                    result.ResourceName = "FirstLocationForBatchManagedItem";
                    break;

                // The serial variant offers the same two parameters as the non-managed one. It is
                // still read under its own query type, so it has its own SQL and filters.
                case QueryTypeEnum.FirstLocationForSerialManaged:

                    result.TransactionWMS = TransactionWMS.TW_None;
                    result.QueryTypeEnum = QueryTypeEnum.FirstLocationForSerialManaged;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));

                    result.CountAvailableFields = 1;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.TW_None, QueryTypeEnum.FirstLocationForSerialManaged);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    result.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);

                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.TW_None, QueryTypeEnum.FirstLocationForSerialManaged);
                    result.ResourceName = "FirstLocationForSerialManagedItem";
                    break;


                // Unlisted query types fall through with no configuration read. TransactionWMS,
                // QueryTypeEnum, SQLValue and ResourceName keep the values that construction and
                // AddBaseParameters left.
                default:
                    break;
            }
            // The model is returned even when no branch matched. Callers cannot tell an
            // unsupported query type from a supported one by a null result.
            return result;
        }
    }
}
