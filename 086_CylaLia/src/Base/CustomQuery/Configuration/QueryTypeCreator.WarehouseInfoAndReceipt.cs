/*
 * Builds the custom query configuration models for two transactions: warehouse information and
 * receipt from production. Each public method creates a new CustomQueryModel and seeds it with the
 * shared base parameters. It then switches on the requested query type to fill in the transaction,
 * the required result columns, the bind column, the field count and the extra parameters the query
 * may use. It also loads the stored filter parameters and SQL text for that transaction and
 * query-type pair through CustomQueryConfigReader.Manager. Both read calls take their keys from
 * model.TransactionWMS and model.QueryTypeEnum, so every case assigns those two properties before
 * it reads.
 */
using CylaLia.Connection;
using CylaLia.Tools;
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
        /// Returns a model for one of the warehouse-info query types. A type with no matching case
        /// is not rejected: the switch is skipped and the model comes back holding only what
        /// AddBaseParameters and the constructor gave it, with no SQL read.
        /// </summary>
        public CustomQueryModel GetWarehouseInfoQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            var model = new CustomQueryModel();
            // Base parameters go in before the switch, so each case's AvailableParameters.Add
            // calls extend that shared set rather than replace it.
            AddBaseParameters(model);

            // Each case sets the same group of properties. Only the required fields, bind field,
            // field count, parameters and resource name differ between cases.
            switch (queryType)
            {
                #region All Items With Quantities

                case QueryTypeEnum.AllItemsWithQuantities:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSWarehouseInfo;
                        model.QueryTypeEnum = QueryTypeEnum.AllItemsWithQuantities;
                        // Each pair is a column name followed by its human-readable description.
                        // The descriptions are plain text and carry no logic.
                        model.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                        // The bind column is the one required field listed above, so the bound
                        // value is the warehouse code.
                        model.BindField = "WhsCode";
                        // Four available fields here, against one required field.
                        model.CountAvailableFields = 4;
                        // Both reads are keyed on the transaction and query type just assigned.
                        // Moving them above those assignments would pass default enum values
                        // instead.
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "WarehouseList";
                        break;
                    }
                #endregion

                #region BinLocationListForWarehouse

                // The same query type is also handled by GetSAPReceiptFromProductionQueryTypeModel
                // with a different configuration. Only the TransactionWMS value set here separates
                // the two stored configurations the reader loads.
                case QueryTypeEnum.BinLocationListForWarehouse:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSWarehouseInfo;
                        model.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouse;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                        // Binds on the numeric AbsEntry, even though BinCode is also required. The
                        // receipt-from-production variant binds on BinCode instead.
                        model.BindField = "AbsEntry";
                        model.CountAvailableFields = 4;

                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);

                        // The read calls receive only the connection, transaction and query type,
                        // not the model. Adding parameters after ReadFilterParameters therefore
                        // does not change what is read.
                        model.AvailableParameters.Add(Parameters.WhsCode);

                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "BinLocationListForWarehouse";
                        break;
                    }
                #endregion

                #region ItemsListWithQuantities

                // Item list with quantities. It can be narrowed by warehouse and by bin, because
                // both WhsCode and BinAbsEntry are offered as parameters.
                case QueryTypeEnum.ItemsListWithQuantities:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSWarehouseInfo;
                        model.QueryTypeEnum = QueryTypeEnum.ItemsListWithQuantities;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                        model.BindField = "ItemCode";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);

                        // WhsCode and BinAbsEntry are added in that order, after the base
                        // parameters.
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.BinAbsEntry);

                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "ItemsListWithQuantities";
                        break;
                    }
                #endregion

                #region WhsInfoBatchList

                // Batch list. DistNumber and AbsEntry are both required, and AbsEntry is the bound
                // value.
                case QueryTypeEnum.WhsInfoBatchList:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSWarehouseInfo;
                        model.QueryTypeEnum = QueryTypeEnum.WhsInfoBatchList;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                        model.BindField = "AbsEntry";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);

                        // Warehouse, bin and item parameters together let the batch list be
                        // narrowed down to one item in one bin.
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.BinAbsEntry);
                        model.AvailableParameters.Add(Parameters.ItemCode);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "WhsInfoBatchList";
                        break;
                    }
                #endregion

                #region BatchInfoDetailsList

                // Batch details query. It is the only warehouse-info case with four required date
                // and status columns and no BindField assignment, so BindField keeps whatever
                // value the model starts with.
                case QueryTypeEnum.BatchInfoDetailsList:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSWarehouseInfo;
                        model.QueryTypeEnum = QueryTypeEnum.BatchInfoDetailsList;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("InDate", "Admission date"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("MnfDate", "Manufacturing date"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("ExpDate", "Expiry date"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("Status", "Status"));

                        // Zero available fields, while four required fields are declared above.
                        model.CountAvailableFields = 0;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                        // The only extra parameter is BatchOrSerialAbsEntry, so this query is
                        // driven by one batch or serial entry.
                        model.AvailableParameters.Add(Parameters.BatchOrSerialAbsEntry);

                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);

                        model.ResourceName = "BatchInfoDetailsList";
                        break;
                    }
                #endregion

                #region BatchInfoShortLocationsQuery

                // Short batch locations query. It adds no required fields and sets an empty bind
                // field, so nothing is bound from its result.
                case QueryTypeEnum.BatchInfoShortLocationsQuery:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSWarehouseInfo;
                        model.QueryTypeEnum = QueryTypeEnum.BatchInfoShortLocationsQuery;
                        model.BindField = "";
                        // One available field, unlike the four used by most cases here.
                        model.CountAvailableFields = 1;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);

                        model.AvailableParameters.Add(Parameters.BatchOrSerialAbsEntry);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "BatchInfoShortLocationsQuery";
                        break;
                    }
                #endregion

                #region BatchInfoLocationsQuery

                // Full batch locations query. It requires a location and an on-hand quantity
                // column but, like the short variant, binds nothing.
                case QueryTypeEnum.BatchInfoLocationsQuery:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSWarehouseInfo;
                        model.QueryTypeEnum = QueryTypeEnum.BatchInfoLocationsQuery;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "Location batch"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity on location"));
                        model.BindField = "";
                        model.CountAvailableFields = 4;

                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);
                        // Same single BatchOrSerialAbsEntry parameter as the other batch-info
                        // cases.
                        model.AvailableParameters.Add(Parameters.BatchOrSerialAbsEntry);

                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "BatchInfoLocationsQuery";
                        break;
                    }
                #endregion

                #region WhsInfoSerialList

                // Serial list. It has the same shape as WhsInfoBatchList, with the same two
                // required column names, the same AbsEntry binding and the same three parameters.
                // Only the descriptions, the query type and the resource name differ.
                case QueryTypeEnum.WhsInfoSerialList:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSWarehouseInfo;
                        model.QueryTypeEnum = QueryTypeEnum.WhsInfoSerialList;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                        model.BindField = "AbsEntry";
                        model.CountAvailableFields = 4;

                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);

                        // Parameters match the batch list in content and order: warehouse, bin,
                        // item.
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.BinAbsEntry);
                        model.AvailableParameters.Add(Parameters.ItemCode);

                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "WhsInfoSerialList";
                        break;
                    }
                #endregion

                #region BatchInfoCatchWeightBox

                // Catch-weight box query for a batch. No required fields, an empty bind field and
                // four available fields.
                case QueryTypeEnum.BatchInfoCatchWeightBox:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSWarehouseInfo;
                        model.QueryTypeEnum = QueryTypeEnum.BatchInfoCatchWeightBox;
                        model.BindField = "";
                        model.CountAvailableFields = 4;
                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);

                        // Again keyed only by BatchOrSerialAbsEntry beyond the base parameters.
                        model.AvailableParameters.Add(Parameters.BatchOrSerialAbsEntry);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "BatchInfoCatchWeightBox";
                        break;
                    }

                    #endregion
            }
            // Reached by every case and by unmatched query types. A model is always returned,
            // never null.
            return model;
        }

        /// <summary>
        /// Returns a model for one of the receipt-from-production query types. It follows the same
        /// pattern as the warehouse-info method. Every case sets TransactionWMS to
        /// tWMSSAPReceiptFromProduction, so stored filters and SQL are read separately from the
        /// warehouse-info ones, even for a shared query type. An unmatched type returns a model
        /// with only the base parameters.
        /// </summary>
        public CustomQueryModel GetSAPReceiptFromProductionQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            var model = new CustomQueryModel();
            // Base parameters come first here as well, so the case-specific parameters add to
            // them.
            AddBaseParameters(model);

            switch (queryType)
            {
                #region SAP Production Order List for SAP Receipt From Production

                // Production order list. DocEntry is both the only required field and the bound
                // value.
                case QueryTypeEnum.SAPReceiptFromProductionDocEntryList:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSSAPReceiptFromProduction;
                        model.QueryTypeEnum = QueryTypeEnum.SAPReceiptFromProductionDocEntryList;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from OWOR"));
                        model.BindField = "DocEntry";
                        model.CountAvailableFields = 4;

                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);

                        // DocumentSeries and WhsCode are offered so the order list can be narrowed
                        // by series and warehouse.
                        model.AvailableParameters.Add(Parameters.DocumentSeries);

                        model.AvailableParameters.Add(Parameters.WhsCode);

                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        // The resource name differs from the query type name.
                        model.ResourceName = "SAPProductionOrderReceiptList";
                        break;
                    }
                #endregion

                #region  BinLocationListForWarehouse

                // The receipt-side version of the bin list. It adds an OnHandQty column that the
                // warehouse-info version lacks.
                case QueryTypeEnum.BinLocationListForWarehouse:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSSAPReceiptFromProduction;
                        model.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouse;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                        // Binds on BinCode, whereas the warehouse-info version binds on AbsEntry.
                        // Code that reads the bound value must expect a bin code string here.
                        model.BindField = "BinCode";
                        model.CountAvailableFields = 4;

                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);

                        // Four parameters, the most of any case in this method: series, production
                        // order entry, warehouse and item. The bin list can therefore depend on
                        // the selected order and item.
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.SAPReceiptFromProductionDocEntry);
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.ItemCode);

                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "BinLocationListForWarehouse";
                        break;
                    }
                #endregion

                #region DocumentSeries

                // Document series lookup. Its two available fields match its two required columns,
                // and it binds the series code.
                case QueryTypeEnum.DocumentSeries:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSSAPReceiptFromProduction;
                        model.QueryTypeEnum = QueryTypeEnum.DocumentSeries;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("Series", "Series Code"));
                        model.RequiredFields.Add(new KeyValuePair<string, string>("SeriesName", "Series Name"));
                        model.BindField = "Series";
                        model.CountAvailableFields = 2;

                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);

                        // DocumentSeries is offered to the series query itself, alongside
                        // SeriesObjectCode.
                        model.AvailableParameters.Add(Parameters.DocumentSeries);
                        model.AvailableParameters.Add(Parameters.SeriesObjectCode);
                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "DocumentSeries";
                        break;
                    }

                #endregion

                #region FirstLocationForNonManagedItem

                // The three first-location cases each require only BinCode, set one available
                // field and never assign BindField, so BindField keeps its starting value.
                case QueryTypeEnum.FirstLocationForNonManagedItem:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSSAPReceiptFromProduction;
                        model.QueryTypeEnum = QueryTypeEnum.FirstLocationForNonManagedItem;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                        model.CountAvailableFields = 1;

                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);

                        // The non-batch first-location case takes warehouse and item parameters
                        // only.
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.ItemCode);

                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "FirstLocationForNonManagedItem";
                        break;
                    }
                #endregion

                #region FirstLocationForBatchManagedItem

                // Batch-managed variant of the first-location lookup. It has the same required
                // field and count as the non-managed case, but a wider parameter set.
                case QueryTypeEnum.FirstLocationForBatchManagedItem:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSSAPReceiptFromProduction;
                        model.QueryTypeEnum = QueryTypeEnum.FirstLocationForBatchManagedItem;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                        model.CountAvailableFields = 1;

                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);

                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.ItemCode);
                        // Beyond warehouse and item, it adds AllocUse, AdditionalColsInQuery and
                        // OrderByQueryBatch. The non-managed and serial first-location cases offer
                        // none of these.
                        model.AvailableParameters.Add(Parameters.AllocUse);
                        model.AvailableParameters.Add(Parameters.AdditionalColsInQuery); //rajout dodatkowej kolumny na zapytanie
                        // OrderByQueryBatch is added last, after the extra-columns parameter.
                        model.AvailableParameters.Add(Parameters.OrderByQueryBatch);

                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "FirstLocationForBatchManagedItem";
                        break;
                    }
                #endregion

                #region FirstLocationForSerialManagedItem

                // Serial-managed variant. Its configuration matches the non-managed case except
                // for the query type and the resource name.
                case QueryTypeEnum.FirstLocationForSerialManagedItem:
                    {
                        model.TransactionWMS = TransactionWMS.tWMSSAPReceiptFromProduction;
                        model.QueryTypeEnum = QueryTypeEnum.FirstLocationForSerialManagedItem;
                        model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                        model.CountAvailableFields = 1;

                        model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, model.TransactionWMS, model.QueryTypeEnum);

                        // Warehouse and item only, so serial lookups get none of the
                        // batch-specific parameters.
                        model.AvailableParameters.Add(Parameters.WhsCode);
                        model.AvailableParameters.Add(Parameters.ItemCode);

                        model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, model.TransactionWMS, model.QueryTypeEnum);
                        model.ResourceName = "FirstLocationForSerialManagedItem";
                        break;
                    }
                    #endregion
            }
            // Returned the same way whether or not a case matched.
            return model;
        }
    }
}
