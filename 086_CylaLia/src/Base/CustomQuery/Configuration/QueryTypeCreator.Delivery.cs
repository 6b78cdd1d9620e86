/*
 * Builds the configuration model for one custom query of the pick list transaction. The model
 * lists the result columns a query must return, each with a description, names a bind field, and
 * lists the parameters the query may use. It also carries the filter parameters and SQL text
 * stored for that query type. A new CustomQueryModel is created and passed to AddBaseParameters,
 * from another part of this partial class, and then a single switch case fills in the rest. Every
 * case tags the model with TransactionWMS.PickList and makes two reads through
 * CustomQueryConfigReader.Manager on the given connection. A query type with no matching case gets
 * only what AddBaseParameters set.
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
        /// Returns a new model on every call, never null, because the instance created at the top
        /// is returned whether or not a case matched. The conn argument is used only by the two
        /// reader calls inside the matched case, so a type without a case never touches the
        /// connection. Nothing catches exceptions here, so a failing configuration read propagates
        /// to the caller and no partly filled model is returned. The queryType argument chooses the
        /// case, is copied into QueryTypeEnum, and is the key for both stored-configuration reads.
        /// </summary>
        public CustomQueryModel GetDeliveryQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // A separate instance is created per call, so each caller gets its own model object to
            // change or pass on.
            CustomQueryModel queryModel = new CustomQueryModel();
            // This runs before the switch. Anything it appends to the model's collections
            // therefore sits ahead of the entries each case appends, and any property it assigns
            // that a case also assigns is overwritten by the case.
            AddBaseParameters(queryModel);

            // The switch has no default branch. For an unlisted query type, no property is
            // assigned by this method, no configuration is read, and the model comes back holding
            // only what its constructor and AddBaseParameters produced.
            switch (queryType)
            {
                // Warehouse lookup: a query must return WhsCode, which is also the bind field. The
                // only parameter offered beyond the base set is DocumentSeries.
                case QueryTypeEnum.WarehouseList:
                    // Every case assigns PickList here and passes the same PickList value to both
                    // reader calls. Stored filters and SQL are therefore always looked up by the
                    // pair of PickList and the case's own query type.
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.WarehouseList;
                    // Each RequiredFields entry pairs a column name, as the Key, with a
                    // description, as the Value. The Key is the text a query result has to match,
                    // while the Value is only descriptive.
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    // In this case the bind field is the one required column, so the value bound
                    // from a result row is the warehouse code.
                    queryModel.BindField = "WhsCode";
                    // The count is set per case and does not follow from the number of required
                    // fields. Here one column is required and the count is 4, while
                    // PickListDelivery requires two columns and sets 6.
                    queryModel.CountAvailableFields = 4;
                    // This is an assignment, not an append. Whatever list the reader returns
                    // replaces any FilterParameters value the constructor or AddBaseParameters
                    // left, and the reader gets only the connection and the two enums, not the
                    // model itself.
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.WarehouseList);
                    // Parameters are appended one by one to whatever AddBaseParameters already
                    // placed in the list, so the final order is the base entries followed by these
                    // in the order written.
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    // The SQL is read with the same key pair as the filter parameters, so both
                    // values describe the same stored query. Because neither read depends on the
                    // model, their position relative to the Add calls does not change the result.
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.WarehouseList);
                    // In this case the resource name matches the enum name. Several later cases
                    // use a name that differs from their enum or is shared with another query
                    // type.
                    queryModel.ResourceName = "WarehouseList";

                    break;

                // Draft document lookup: DocEntry is required and bound, and it is described as
                // coming from ODRF.
                case QueryTypeEnum.DraftList:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.DraftList;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "Doc Entry from \"ODRF\""));
                    queryModel.BindField = "DocEntry";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.DraftList);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    // SemaphorEnabled and BaseDocumentType are offered only by this query type in
                    // this method. Together with DocumentSeries they make three parameters on top
                    // of the base set.
                    queryModel.AvailableParameters.Add(Parameters.SemaphorEnabled);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocumentType);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.DraftList);
                    queryModel.ResourceName = "DraftList";

                    break;

                // Customer lookup bound to CardCode, with warehouse code offered as a parameter in
                // addition to document series.
                case QueryTypeEnum.CustomerList:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.CustomerList;
                    // Only the CardCode column is mandatory; the description names OCRD as its
                    // source.
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("CardCode", "CardCode from OCRD"));
                    queryModel.BindField = "CardCode";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.CustomerList);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    // WhsCode is offered here, unlike the plain warehouse and draft lists, so a
                    // customer query may narrow its rows by the warehouse already chosen.
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.CustomerList);
                    queryModel.ResourceName = "CustomerList";

                    break;

                // Sales order lookup with the same shape as the customer list. Only the required
                // column, its description and the bind field, DocEntry described as from ORDR,
                // differ.
                case QueryTypeEnum.SalesOrderList:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.SalesOrderList;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from ORDR"));
                    queryModel.BindField = "DocEntry";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList,  QueryTypeEnum.SalesOrderList);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.SalesOrderList);
                    queryModel.ResourceName = "SalesOrderList";

                    break;

                // Reserve invoice lookup, built like the sales order case but with DocEntry
                // described as coming from OINV.
                case QueryTypeEnum.ARReserveInvoiceList:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.ARReserveInvoiceList;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from OINV"));
                    queryModel.BindField = "DocEntry";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.ARReserveInvoiceList);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.ARReserveInvoiceList);
                    queryModel.ResourceName = "ARReserveInvoiceList";

                    break;

                // Pick list lookup, one of the few cases with two required columns.
                case QueryTypeEnum.PickListDelivery:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.PickListDelivery;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OPKL"));
                    // Status is required alongside AbsEntry, but the bind field stays AbsEntry. A
                    // query must return both columns even though only one is bound.
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("Status", "Status from OPKL"));
                    queryModel.BindField = "AbsEntry";
                    // One of three cases that set the count to 6; the others are SUListDelivery
                    // and ExistingSUList.
                    queryModel.CountAvailableFields = 6;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.PickListDelivery);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.PickListDelivery);
                    queryModel.ResourceName = "PickListDelivery";

                    break;

                // Pick date lookup bound to PickDate, offering warehouse and customer code as
                // parameters in addition to document series.
                case QueryTypeEnum.DatesPickListDelivery:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.DatesPickListDelivery;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("PickDate", "PickDate from OPKL"));
                    queryModel.BindField = "PickDate";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.DatesPickListDelivery);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    // CardCode joins the parameters here, so a date query may be limited to one
                    // customer's pick lists.
                    queryModel.AvailableParameters.Add(Parameters.CardCode);

                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.DatesPickListDelivery);
                    // The resource name drops the Delivery suffix of the enum name, so this query
                    // type and its resource key do not share a name.
                    queryModel.ResourceName = "DatesPickList";

                    break;

                // Customer lookup tied to a pick date, bound to CardCode like the plain customer
                // list but with different parameters.
                case QueryTypeEnum.CustomerListForDatePicklist:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.CustomerListForDatePicklist;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("CardCode", "Card Code"));
                    queryModel.BindField = "CardCode";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.CustomerListForDatePicklist);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    // PickDateString is offered only by this query type in this method. It is
                    // listed between DocumentSeries and WhsCode, and that is the order in which it
                    // is appended.
                    queryModel.AvailableParameters.Add(Parameters.PickDateString);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);

                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.CustomerListForDatePicklist);
                    // The resource name spells PickList with a capital L, while the enum value
                    // spells Picklist, so the two strings differ only in that letter.
                    queryModel.ResourceName = "CustomerListForDatePickList";

                    break;

                // Item lookup for adding a sales line, bound to ItemCode. The parameters cover the
                // customer, the base document entry, the pick list entry and the warehouse.
                case QueryTypeEnum.AddNewSalesItemListPF:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.AddNewSalesItemListPF;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    queryModel.BindField = "ItemCode";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.AddNewSalesItemListPF);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.CardCode);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.PickAbsEntry);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.AddNewSalesItemListPF);
                    queryModel.ResourceName = "AddNewSalesItemListPF";

                    break;

                // Set up exactly like AddNewSalesItemListPF. Only the enum value and resource name
                // differ, so any difference in behaviour comes from the SQL and filters stored
                // under each query type.
                case QueryTypeEnum.AddNewSalesItemListSAP:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.AddNewSalesItemListSAP;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    queryModel.BindField = "ItemCode";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.AddNewSalesItemListSAP);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.CardCode);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.PickAbsEntry);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.AddNewSalesItemListSAP);
                    queryModel.ResourceName = "AddNewSalesItemListSAP";

                    break;

                // Bin location lookup for a batch item. Three columns are required and AbsEntry is
                // bound, so the bin's numeric entry is the value taken from a chosen row rather
                // than its code.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemBatchPf:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemBatchPf;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    // OnHandQty is mandatory in every bin location list of this method, so a query
                    // must always expose the available quantity beside the bin identity.
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    queryModel.BindField = "AbsEntry";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.BinLocationListForWarehouseAndItemBatchPf);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.CardCode);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    // BaseDocLineNum and PickLineNum add line-level context to the document-level
                    // BaseDocEntry and PickAbsEntry. This lets a query look at one specific
                    // document line rather than the whole document.
                    queryModel.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    queryModel.AvailableParameters.Add(Parameters.PickAbsEntry);
                    queryModel.AvailableParameters.Add(Parameters.PickLineNum);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    // DistNumber is what sets the two batch bin lists apart from the serial and
                    // None bin lists below, which otherwise offer the same parameters.
                    queryModel.AvailableParameters.Add(Parameters.DistNumber);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.BinLocationListForWarehouseAndItemBatchPf);
                    // The resource name ends in uppercase PF although the enum value ends in Pf.
                    queryModel.ResourceName = "BinLocationListForWarehouseAndItemBatchPF";

                    break;

                // Same columns, bind field, count and parameters as the Pf batch variant. Only the
                // query type key and resource name differ.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    queryModel.BindField = "AbsEntry";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.CardCode);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    queryModel.AvailableParameters.Add(Parameters.PickAbsEntry);
                    queryModel.AvailableParameters.Add(Parameters.PickLineNum);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    queryModel.AvailableParameters.Add(Parameters.DistNumber);

                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP);
                    queryModel.ResourceName = "BinLocationListForWarehouseAndItemBatchSAP";

                    break;

                // Serial item bin lookup: identical to the batch bin lists except that DistNumber
                // is not offered as a parameter.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPf:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPf;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    queryModel.BindField = "AbsEntry";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPf);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.CardCode);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    queryModel.AvailableParameters.Add(Parameters.PickAbsEntry);
                    queryModel.AvailableParameters.Add(Parameters.PickLineNum);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    // The SQL is read under the serial Pf key, so this case's stored query is
                    // separate from the batch Pf one even though the model fields match.
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPf);
                    queryModel.ResourceName = "BinLocationListForWarehouseAndItemSerialPF";

                    break;

                // SAP counterpart of the serial bin list, with the same required columns, bind
                // field and parameters.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    queryModel.BindField = "AbsEntry";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.CardCode);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    queryModel.AvailableParameters.Add(Parameters.PickAbsEntry);
                    queryModel.AvailableParameters.Add(Parameters.PickLineNum);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);


                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP);
                    queryModel.ResourceName = "BinLocationListForWarehouseAndItemSerialSAP";

                    break;

                // Bin lookup for an item with neither batch nor serial tracking. It offers exactly
                // the parameter set of the serial bin lists.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemNone:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemNone;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    queryModel.BindField = "AbsEntry";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.BinLocationListForWarehouseAndItemNone);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.CardCode);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    queryModel.AvailableParameters.Add(Parameters.PickAbsEntry);
                    queryModel.AvailableParameters.Add(Parameters.PickLineNum);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.BinLocationListForWarehouseAndItemNone);
                    queryModel.ResourceName = "BinLocationListForWarehouseAndItemNone";

                    break;

                // Serial number lookup bound to DistNumber, so the chosen row yields the serial
                // text rather than its AbsEntry, although both are required.
                case QueryTypeEnum.SerialListForWhsAndItemPF:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.SerialListForWhsAndItemPF;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    // Unlike the bin lists, which bind AbsEntry, this list binds the distribution
                    // number.
                    queryModel.BindField = "DistNumber";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.SerialListForWhsAndItemPF);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.CardCode);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    queryModel.AvailableParameters.Add(Parameters.PickAbsEntry);
                    queryModel.AvailableParameters.Add(Parameters.PickLineNum);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    // BinAbsEntry lets the serial query be limited to one bin, on top of warehouse
                    // and item.
                    queryModel.AvailableParameters.Add(Parameters.BinAbsEntry);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.SerialListForWhsAndItemPF);
                    queryModel.ResourceName = "SerialListForWhsAndItemPF";

                    break;

                // SAP counterpart of the serial list, with identical fields and parameters.
                case QueryTypeEnum.SerialListForWhsAndItemSAP:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.SerialListForWhsAndItemSAP;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    queryModel.BindField = "DistNumber";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.SerialListForWhsAndItemSAP);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.CardCode);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    queryModel.AvailableParameters.Add(Parameters.PickAbsEntry);
                    queryModel.AvailableParameters.Add(Parameters.PickLineNum);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    queryModel.AvailableParameters.Add(Parameters.BinAbsEntry);

                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.SerialListForWhsAndItemSAP);
                    queryModel.ResourceName = "SerialListForWhsAndItemSAP";

                    break;

                // Batch lookup with four required columns, bound to DistNumber. It offers bin,
                // queue and batch status parameters in addition to the document and line context.
                case QueryTypeEnum.BatchListForWhsAndItemSAP:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.BatchListForWhsAndItemSAP;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    // Loc is described as either a bin code or a warehouse code, so the same
                    // column carries whichever location the row refers to.
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                    queryModel.BindField = "DistNumber";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.BatchListForWhsAndItemSAP);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.CardCode);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    queryModel.AvailableParameters.Add(Parameters.PickAbsEntry);
                    queryModel.AvailableParameters.Add(Parameters.PickLineNum);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    // Here BinAbsEntry is appended before ItemCode, while the serial lists append
                    // ItemCode first. Code that relies on the list's position would see different
                    // orders for the two kinds.
                    queryModel.AvailableParameters.Add(Parameters.BinAbsEntry);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    // WMSSettingQueueByBatch and StatusBatchForTransaction appear only in the
                    // batch lookups, in this case, in BatchListForWhsAndItemPF and in
                    // BatchWithBinListForWhsAndItemPF.
                    queryModel.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    queryModel.AvailableParameters.Add(Parameters.StatusBatchForTransaction);

                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.BatchListForWhsAndItemSAP);
                    queryModel.ResourceName = "BatchListForWhsAndItemSAP";

                    break;

                // PF counterpart of the batch list, with the same four required columns, bind
                // field and parameter order.
                case QueryTypeEnum.BatchListForWhsAndItemPF:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.BatchListForWhsAndItemPF;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                    queryModel.BindField = "DistNumber";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.BatchListForWhsAndItemPF);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.CardCode);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    queryModel.AvailableParameters.Add(Parameters.PickAbsEntry);
                    queryModel.AvailableParameters.Add(Parameters.PickLineNum);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.BinAbsEntry);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    queryModel.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    queryModel.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.BatchListForWhsAndItemPF);
                    queryModel.ResourceName = "BatchListForWhsAndItemPF";

                    break;

                // Project lookup bound to PrjCode. It offers the base document, the pick list
                // entry and the warehouse besides document series.
                case QueryTypeEnum.ProjectList:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.ProjectList;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("PrjCode", "Project Code"));
                    queryModel.BindField = "PrjCode";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.ProjectList);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.PickAbsEntry);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.ProjectList);
                    queryModel.ResourceName = "ProjectList";

                    break;

                // Warehouse lookup configured like WarehouseList, but its SQL and filters are read
                // under its own query type key.
                case QueryTypeEnum.WarehouseListEnabledWMS:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.WarehouseListEnabledWMS;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    queryModel.BindField = "WhsCode";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.WarehouseListEnabledWMS);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.WarehouseListEnabledWMS);
                    // This resource name is the same one used by WarehouseList, so both query
                    // types resolve to one resource while reading different stored SQL.
                    queryModel.ResourceName = "WarehouseList";

                    break;

                // Bin lookup for a warehouse without item tracking context. It offers base
                // document and line, warehouse and item as parameters.
                case QueryTypeEnum.BinLocationListForWarehouse:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouse;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    // This list binds BinCode, whereas the item-specific bin lists above bind
                    // AbsEntry, although all of them require both columns.
                    queryModel.BindField = "BinCode";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.BinLocationListForWarehouse);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.BinLocationListForWarehouse);
                    queryModel.ResourceName = "BinLocationListForWarehouse";
                    break;

                // Storage unit lookup bound to the Cde column, with a count of 6 and bin code
                // offered as a parameter.
                case QueryTypeEnum.SUListDelivery:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.SUListDelivery;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                    queryModel.BindField = "Cde";
                    // One of the three cases with a count of 6.
                    queryModel.CountAvailableFields = 6;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.SUListDelivery);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    queryModel.AvailableParameters.Add(Parameters.BinCode);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.PickAbsEntry);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.SUListDelivery);
                    // The resource name is the shorter SUList, not the enum name.
                    queryModel.ResourceName = "SUList";
                    break;

                // Batch lookup described as bin-based. It keeps four required columns but offers a
                // different parameter set from the plain batch lists.
                case QueryTypeEnum.BatchWithBinListForWhsAndItemPF:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.BatchWithBinListForWhsAndItemPF;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    // Here Loc is described only as a bin code, while the plain batch lists allow
                    // a bin or warehouse code in the same column.
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode from OBIN"));
                    queryModel.BindField = "DistNumber";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.BatchWithBinListForWhsAndItemPF);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    // BinEnabled is offered in place of CardCode, PickAbsEntry and PickLineNum,
                    // which this case does not add.
                    queryModel.AvailableParameters.Add(Parameters.BinEnabled);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    queryModel.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    queryModel.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    // RevisionPickingBasedOnBaseDoc is offered only by this query type in this
                    // method.
                    queryModel.AvailableParameters.Add(Parameters.RevisionPickingBasedOnBaseDoc);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.BatchWithBinListForWhsAndItemPF);
                    queryModel.ResourceName = "BatchWithBinListForWhsAndItemPF";

                    break;

                // Mirrors BinLocationListForWarehouse in required columns, BinCode binding and
                // parameters, but is keyed separately for the stored SQL.
                case QueryTypeEnum.BinLocationListForWarehouseEnabledWMS:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseEnabledWMS;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    queryModel.BindField = "BinCode";
                    queryModel.CountAvailableFields = 4;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.BinLocationListForWarehouseEnabledWMS);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntry);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.BinLocationListForWarehouseEnabledWMS);
                    // Shares its resource name with BinLocationListForWarehouse.
                    queryModel.ResourceName = "BinLocationListForWarehouse";
                    break;

                // Lookup of existing storage units bound to Cde, with a count of 6.
                case QueryTypeEnum.ExistingSUList:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.ExistingSUList;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                    queryModel.BindField = "Cde";
                    queryModel.CountAvailableFields = 6;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.ExistingSUList);
                    // DocumentSeries is not appended here, so this query type's parameter list
                    // starts directly after the base entries with WhsCode.
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    queryModel.AvailableParameters.Add(Parameters.BinCode);
                    // BatchAndSerialCondition and BaseDocEntries, in plural, are offered only by
                    // this query type in this method.
                    queryModel.AvailableParameters.Add(Parameters.BatchAndSerialCondition);
                    queryModel.AvailableParameters.Add(Parameters.BaseDocEntries);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.ExistingSUList);
                    queryModel.ResourceName = "ExistingSUList";
                    break;

                // Storage unit location lookup bound to Location, with a count of 2.
                case QueryTypeEnum.SULocationsList:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.SULocationsList;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("Location", "Bin Location"));
                    queryModel.BindField = "Location";
                    // One of two cases with a count of 2; the other is DocumentSeries.
                    queryModel.CountAvailableFields = 2;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.SULocationsList);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    queryModel.AvailableParameters.Add(Parameters.BinCode);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.SULocationsList);
                    queryModel.ResourceName = "SULocationsList";
                    break;

                // Document series lookup. It requires Series and SeriesName, binds Series, and
                // offers SeriesObjectCode.
                case QueryTypeEnum.DocumentSeries:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.DocumentSeries;
                    // Both the numeric series and its name are mandatory, but only Series is
                    // bound.
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("Series", "Series Code"));
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("SeriesName", "Series Name"));
                    queryModel.BindField = "Series";
                    queryModel.CountAvailableFields = 2;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.DocumentSeries);
                    queryModel.AvailableParameters.Add(Parameters.DocumentSeries);
                    // SeriesObjectCode is offered only by this query type in this method,
                    // alongside DocumentSeries itself.
                    queryModel.AvailableParameters.Add(Parameters.SeriesObjectCode);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.DocumentSeries);
                    queryModel.ResourceName = "DocumentSeries";
                    break;

                // First bin location for an item without batch or serial tracking. It requires one
                // BinCode column and has a count of 1.
                case QueryTypeEnum.FirstLocationForNonManagedItem:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.FirstLocationForNonManagedItem;
                    // The FirstLocation cases, unlike all the others, never assign BindField. The
                    // model therefore keeps whatever BindField value it had before the switch.
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    // All three FirstLocation cases set the count to 1, the lowest value in this
                    // method.
                    queryModel.CountAvailableFields = 1;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.FirstLocationForNonManagedItem);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.FirstLocationForNonManagedItem);
                    queryModel.ResourceName = "FirstLocationForNonManagedItem";
                    break;

                // First location for a batch item. It offers allocation, extra column and ordering
                // parameters on top of warehouse and item.
                case QueryTypeEnum.FirstLocationForBatchManagedItem:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.FirstLocationForBatchManagedItem;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    queryModel.CountAvailableFields = 1;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.FirstLocationForBatchManagedItem);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    // AllocUse, AdditionalColsInQuery and OrderByQueryBatch are offered only by
                    // this query type in this method.
                    queryModel.AvailableParameters.Add(Parameters.AllocUse);
                    queryModel.AvailableParameters.Add(Parameters.AdditionalColsInQuery);
                    queryModel.AvailableParameters.Add(Parameters.OrderByQueryBatch);

                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.FirstLocationForBatchManagedItem);
                    queryModel.ResourceName = "FirstLocationForBatchManagedItem";
                    break;

                // First location for a serial item, with the same setup as the non-managed case:
                // one BinCode column, no bind field, and warehouse and item parameters.
                case QueryTypeEnum.FirstLocationForSerialManagedItem:
                    queryModel.TransactionWMS = TransactionWMS.PickList;
                    queryModel.QueryTypeEnum = QueryTypeEnum.FirstLocationForSerialManagedItem;
                    queryModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    queryModel.CountAvailableFields = 1;
                    queryModel.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickList, QueryTypeEnum.FirstLocationForSerialManagedItem);
                    queryModel.AvailableParameters.Add(Parameters.WhsCode);
                    queryModel.AvailableParameters.Add(Parameters.ItemCode);
                    queryModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickList, QueryTypeEnum.FirstLocationForSerialManagedItem);
                    queryModel.ResourceName = "FirstLocationForSerialManagedItem";
                    break;
            }
            // Reached for every query type, whether matched or not, so callers always receive the
            // model created at the top.
            return queryModel;
        }
    }
}
