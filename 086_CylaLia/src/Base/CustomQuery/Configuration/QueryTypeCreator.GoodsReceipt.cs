/*
 * Builds the custom-query configuration model for the goods receipt transaction from a requested
 * query type. Each case fills a fresh CustomQueryModel with the columns the query result must
 * contain, the column used for binding, how many extra columns may be shown, the parameters the
 * SQL may use, and a resource name. It reads the stored SQL text and filter parameters from
 * CustomQueryConfigReader.Manager over the given connection, keyed by wmsGoodsReceipt and the same
 * query type. The cases follow one sequence; the three first-bin-location cases skip the bind
 * field. A query type with no case returns the model with only what AddBaseParameters set.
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
        /// Returns a new model on each call, so callers can change the result without affecting
        /// later calls. The connection is used only by the two config-reader calls in the chosen
        /// case. The queryType argument picks the case and is also the key passed to the reader, so
        /// the stored SQL always matches the returned QueryTypeEnum.
        /// </summary>
        public CustomQueryModel GetGoodsReceiptQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // The result is built from scratch on every call; nothing is cached between query
            // types.
            CustomQueryModel res = new CustomQueryModel();
            // Runs before the switch so that whatever it puts on the model is present for every
            // query type, including ones without a case below; the cases only add to it or
            // overwrite single properties.
            AddBaseParameters(res);

            // There is no default branch: an unlisted query type, such as one meant for another
            // transaction, falls through to the return with TransactionWMS, BindField, SQLValue
            // and ResourceName left as the constructor and AddBaseParameters set them.
            switch (queryType)
            {
                case QueryTypeEnum.WarehouseListOnLogin:
                    // Each case sets the transaction itself rather than once before the switch, so
                    // an unmatched query type does not get it.
                    res.TransactionWMS = TransactionWMS.wmsGoodsReceipt;

                    res.QueryTypeEnum = QueryTypeEnum.WarehouseListOnLogin;

                    // Each RequiredFields entry pairs the column name the SQL result must return
                    // with a readable description of it.
                    res.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    // BindField names the required column whose value is taken as the selected
                    // row's value; here the warehouse code.
                    res.BindField = "WhsCode";
                    // CountAvailableFields is a per-query number; most list queries here allow 4,
                    // the SU location and series lists 2, the SU list 6 and the first-bin lookups
                    // 1.
                    res.CountAvailableFields = 4;
                    // Filter parameters and, below, the SQL text are read separately with the same
                    // transaction and query-type key, so they describe one stored query.
                    res.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.WarehouseListOnLogin);
                    res.AvailableParameters.Add(Parameters.DocumentSeries);
                    // SQLValue holds whatever text the reader returns for this key.
                    res.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.WarehouseListOnLogin);
                    res.ResourceName = "WarehouseList";
                    break;

                case QueryTypeEnum.DraftList:
                    res.TransactionWMS = TransactionWMS.wmsGoodsReceipt;

                    res.QueryTypeEnum = QueryTypeEnum.DraftList;

                    // The description embeds quotes around the table name with escaped double
                    // quotes, so the text keeps them.
                    res.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "Doc Entry from \"ODRF\""));
                    res.BindField = "DocEntry";
                    res.CountAvailableFields = 4;
                    res.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.DraftList);
                    res.AvailableParameters.Add(Parameters.DocumentSeries);
                    // The draft list is the only query here offered the SemaphorEnabled and
                    // BaseDocumentType parameters.
                    res.AvailableParameters.Add(Parameters.SemaphorEnabled);
                    res.AvailableParameters.Add(Parameters.BaseDocumentType);
                    res.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.DraftList);
                    res.ResourceName = "DraftList";
                    break;

                case QueryTypeEnum.AddItemListPF:
                    res.TransactionWMS = TransactionWMS.wmsGoodsReceipt;

                    res.QueryTypeEnum = QueryTypeEnum.AddItemListPF;

                    res.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    res.BindField = "ItemCode";
                    res.CountAvailableFields = 4;
                    res.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.AddItemListPF);
                    res.AvailableParameters.Add(Parameters.DocumentSeries);
                    // The PF and SAP item lists share required field, bind field, count and
                    // parameters; they differ only in the query-type key, and so in their stored
                    // SQL, and in their resource name.
                    res.AvailableParameters.Add(Parameters.BaseDocEntry);
                    res.AvailableParameters.Add(Parameters.WhsCode);
                    res.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.AddItemListPF);
                    res.ResourceName = "AddNewInventoryItemListPF";
                    break;

                case QueryTypeEnum.AddItemListSAP:
                    res.TransactionWMS = TransactionWMS.wmsGoodsReceipt;

                    res.QueryTypeEnum = QueryTypeEnum.AddItemListSAP;

                    res.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    res.BindField = "ItemCode";
                    res.CountAvailableFields = 4;
                    res.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.AddItemListSAP);
                    res.AvailableParameters.Add(Parameters.DocumentSeries);
                    res.AvailableParameters.Add(Parameters.BaseDocEntry);
                    res.AvailableParameters.Add(Parameters.WhsCode);
                    res.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.AddItemListSAP);
                    res.ResourceName = "AddNewInventoryItemListSAP";
                    break;

                case QueryTypeEnum.BinLocationOnHand:
                    res.TransactionWMS = TransactionWMS.wmsGoodsReceipt;

                    res.QueryTypeEnum = QueryTypeEnum.BinLocationOnHand;

                    // The bin on-hand query needs three columns. The bind field is BinCode, the
                    // second of them, so binding does not depend on column order. For example, a
                    // row with AbsEntry 12, BinCode A-01 and OnHandQty 5 binds A-01.
                    res.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    res.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    res.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    res.BindField = "BinCode";
                    res.CountAvailableFields = 4;
                    res.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.BinLocationOnHand);
                    res.AvailableParameters.Add(Parameters.DocumentSeries);
                    res.AvailableParameters.Add(Parameters.WhsCode);
                    res.AvailableParameters.Add(Parameters.ItemCode);
                    res.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.BinLocationOnHand);
                    res.ResourceName = "BinLocationListForWarehouse";
                    break;

                case QueryTypeEnum.ProjectsInGoodsReceipt:
                    res.TransactionWMS = TransactionWMS.wmsGoodsReceipt;

                    res.QueryTypeEnum = QueryTypeEnum.ProjectsInGoodsReceipt;

                    res.RequiredFields.Add(new KeyValuePair<string, string>("PrjCode", "Project Code"));
                    res.BindField = "PrjCode";
                    res.CountAvailableFields = 4;
                    res.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.ProjectsInGoodsReceipt);
                    res.AvailableParameters.Add(Parameters.DocumentSeries);
                    res.AvailableParameters.Add(Parameters.WhsCode);
                    res.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.ProjectsInGoodsReceipt);
                    res.ResourceName = "ProjectList";
                    break;

                // SU location and SU list queries are the only ones here that receive BinCode as a
                // parameter, besides series, warehouse and item.
                case QueryTypeEnum.SULocationsList:
                    res.TransactionWMS = TransactionWMS.wmsGoodsReceipt;

                    res.QueryTypeEnum = QueryTypeEnum.SULocationsList;

                    res.RequiredFields.Add(new KeyValuePair<string, string>("Location", "Bin Location"));
                    res.BindField = "Location";
                    res.CountAvailableFields = 2;
                    res.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.SULocationsList);
                    res.AvailableParameters.Add(Parameters.DocumentSeries);
                    res.AvailableParameters.Add(Parameters.WhsCode);
                    res.AvailableParameters.Add(Parameters.ItemCode);
                    res.AvailableParameters.Add(Parameters.BinCode);
                    res.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.SULocationsList);
                    res.ResourceName = "SULocationsList";
                    break;

                case QueryTypeEnum.SUListForGoodsReceipt:
                    res.TransactionWMS = TransactionWMS.wmsGoodsReceipt;

                    res.QueryTypeEnum = QueryTypeEnum.SUListForGoodsReceipt;

                    res.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                    res.BindField = "Cde";
                    // The SU list allows 6 fields, the highest count in this method.
                    res.CountAvailableFields = 6;
                    res.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.SUListForGoodsReceipt);
                    res.AvailableParameters.Add(Parameters.DocumentSeries);
                    res.AvailableParameters.Add(Parameters.WhsCode);
                    res.AvailableParameters.Add(Parameters.ItemCode);
                    res.AvailableParameters.Add(Parameters.BinCode);
                    res.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.SUListForGoodsReceipt);
                    res.ResourceName = "SUList";
                    break;

                // The series query lists DocumentSeries among its own parameters and is the only
                // case given SeriesObjectCode.
                case QueryTypeEnum.DocumentSeries:
                    res.TransactionWMS = TransactionWMS.wmsGoodsReceipt;

                    res.QueryTypeEnum = QueryTypeEnum.DocumentSeries;

                    // Two required columns, the series code and its name, with the code as the
                    // bound value.
                    res.RequiredFields.Add(new KeyValuePair<string, string>("Series", "Series Code"));
                    res.RequiredFields.Add(new KeyValuePair<string, string>("SeriesName", "Series Name"));
                    res.BindField = "Series";
                    res.CountAvailableFields = 2;
                    res.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.DocumentSeries);
                    res.AvailableParameters.Add(Parameters.DocumentSeries);
                    res.AvailableParameters.Add(Parameters.SeriesObjectCode);
                    res.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.DocumentSeries);
                    res.ResourceName = "DocumentSeries";
                    break;

                // The three first-bin-location cases return a single bin code and set no
                // BindField, so BindField keeps whatever value the model already had.
                case QueryTypeEnum.GetFirstBinLocationForNonManagedItem:
                    res.TransactionWMS = TransactionWMS.wmsGoodsReceipt;

                    res.QueryTypeEnum = QueryTypeEnum.GetFirstBinLocationForNonManagedItem;

                    res.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    // One available field, matching the single required BinCode column.
                    res.CountAvailableFields = 1;
                    res.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.GetFirstBinLocationForNonManagedItem);
                    // Unlike the list queries, these lookups are not given DocumentSeries; they
                    // receive warehouse and item code.
                    res.AvailableParameters.Add(Parameters.WhsCode);
                    res.AvailableParameters.Add(Parameters.ItemCode);
                    res.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.GetFirstBinLocationForNonManagedItem);
                    res.ResourceName = "FirstLocationForNonManagedItem";
                    break;

                // The batch variant differs from the non-managed and serial ones only in the extra
                // parameters and its resource name.
                case QueryTypeEnum.GetFirstBinLocationForBatch:
                    res.TransactionWMS = TransactionWMS.wmsGoodsReceipt;

                    res.QueryTypeEnum = QueryTypeEnum.GetFirstBinLocationForBatch;

                    res.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    res.CountAvailableFields = 1;
                    res.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.GetFirstBinLocationForBatch);
                    res.AvailableParameters.Add(Parameters.WhsCode);
                    res.AvailableParameters.Add(Parameters.ItemCode);
                    // AllocUse, AdditionalColsInQuery and OrderByQueryBatch are offered only to
                    // this batch lookup.
                    res.AvailableParameters.Add(Parameters.AllocUse);
                    res.AvailableParameters.Add(Parameters.AdditionalColsInQuery);
                    res.AvailableParameters.Add(Parameters.OrderByQueryBatch);
                    res.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.GetFirstBinLocationForBatch);
                    res.ResourceName = "FirstLocationForBatchManagedItem";
                    break;

                // Same setup as the non-managed-item case apart from the query-type key and the
                // resource name.
                case QueryTypeEnum.GetFirstBinLocationForSerial:
                    res.TransactionWMS = TransactionWMS.wmsGoodsReceipt;

                    res.QueryTypeEnum = QueryTypeEnum.GetFirstBinLocationForSerial;

                    res.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    res.CountAvailableFields = 1;
                    res.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.GetFirstBinLocationForSerial);
                    res.AvailableParameters.Add(Parameters.WhsCode);
                    res.AvailableParameters.Add(Parameters.ItemCode);
                    res.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.wmsGoodsReceipt, QueryTypeEnum.GetFirstBinLocationForSerial);
                    res.ResourceName = "FirstLocationForSerialManagedItem";
                    break;
            }

            // Returned for matched and unmatched query types alike; a caller cannot tell them
            // apart by a null result.
            return res;
        }
    }
}
