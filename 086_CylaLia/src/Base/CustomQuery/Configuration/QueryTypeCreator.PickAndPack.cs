/*
 * Builds the custom-query definition for one pick-and-pack lookup, selected by the query type
 * passed in. A fresh model first receives the base parameters from AddBaseParameters. A switch on
 * the query type then fills in the model: the columns the query must return, the column whose
 * value is bound, how many extra columns may be shown, and which SQL parameters the query may use.
 * The filter parameters and the SQL text come from CustomQueryConfigReader.Manager, read through
 * the given connection and keyed by the PickAndPack transaction and the query type, so the stored
 * configuration decides what actually runs. A type with no case here gets a model that holds only
 * the base parameters.
 */
using System.Collections.Generic;
using CylaLia.Connection;
using CylaLia.Tools.CustomQuery;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;

namespace CylaLia.Base.CustomQuery.Configuration
{
    public partial class QueryTypeCreator
    {
        /// <summary>
        /// Returns a new CustomQueryModel for queryType in the PickAndPack transaction. For a
        /// matched type it makes two reads through conn: ReadFilterParameters and then
        /// ReadValueSQL, both keyed by (PickAndPack, queryType). For any other value it uses conn
        /// not at all and returns the base-only model. The method keeps no state between calls, so
        /// it can be called repeatedly for different types.
        /// </summary>
        public CustomQueryModel GetPickAndPackQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // A new instance is made on each call, so one caller's changes to the RequiredFields
            // or AvailableParameters lists never reach another caller's model.
            var queryTypeModel = new CustomQueryModel();
            // The base parameters go on before the switch, so the AvailableParameters.Add calls in
            // each case append after whatever AddBaseParameters put on the model. This line also
            // runs for query types the switch does not handle.
            AddBaseParameters(queryTypeModel);

            // There is no default branch. An unlisted query type skips every assignment below, and
            // the caller gets a model whose TransactionWMS, BindField, SQLValue and ResourceName
            // are whatever the constructor and AddBaseParameters left. Every case sets
            // TransactionWMS to PickAndPack and QueryTypeEnum to its own case value, so the model
            // records which (transaction, type) pair it was built for.
            switch (queryType)
            {
                // The pick-list lookup. Its model needs AbsEntry and Status columns and binds on
                // AbsEntry.
                case QueryTypeEnum.PickList:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.PickList;
                    // Each RequiredFields entry pairs the column name the query result must
                    // contain (Key) with a description of that column (Value). Only the key is a
                    // column name; the description is free text.
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OPKL"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("Status", "Status from OPKL"));
                    // BindField names the returned column whose value is taken as the selected
                    // row's value. Here it matches the first required key, AbsEntry, so a stored
                    // query that renames that column would leave the binding with nothing to read.
                    queryTypeModel.BindField = "AbsEntry";
                    // Pick lists allow 6 additional columns. The other list types in this method
                    // use 4, except the existing-SU lists (6) and the first-location lookups (1).
                    queryTypeModel.CountAvailableFields = 6;
                    // The filter set is loaded from configuration, not built here. Passing the
                    // wrong transaction or type pair would load another query's filters, so the
                    // pair must match the one used for ReadValueSQL below.
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.PickList);
                    // AvailableParameters lists the ExtraFieldSQL parameters the stored SQL for
                    // this type may reference. This pick list offers document series and warehouse
                    // code.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    // The SQL text is read after the parameters are set up but independently of
                    // them. Its placeholders should come from the AvailableParameters list built
                    // just above.
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.PickList);
                    // The resource name here, "PickListPickAndPack", differs from the enum member
                    // name. Most other cases reuse the enum name, so the resource key cannot be
                    // derived from the query type.
                    queryTypeModel.ResourceName = "PickListPickAndPack";
                    break;

                // Customer list: a single required column CardCode, which is also the bind field.
                case QueryTypeEnum.CustomerList:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.CustomerList;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("CardCode",
                        "CardCode from OCRD"));
                    queryTypeModel.BindField = "CardCode";
                    queryTypeModel.CountAvailableFields = 4;
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.CustomerList);
                    // Only DocumentSeries is added, so a customer-list query can filter by series
                    // but has no warehouse parameter, unlike the pick list.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.CustomerList);
                    queryTypeModel.ResourceName = "CustomerList";
                    break;

                // Pick-date list: returns PickDate values and binds on them, so the selected value
                // is a date column, not an entry number.
                case QueryTypeEnum.DatesPickList:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.DatesPickList;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("PickDate",
                        "PickDate from OPKL"));
                    queryTypeModel.BindField = "PickDate";
                    queryTypeModel.CountAvailableFields = 4;
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.DatesPickList);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    // CardCode is offered here, so the date list can be narrowed by customer.
                    // DocumentSeries and WhsCode, added just above, are offered as well.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.DatesPickList);
                    queryTypeModel.ResourceName = "DatesPickList";
                    break;

                // Customers for a chosen pick date. It binds on CardCode like CustomerList, but it
                // has its own configuration key and resource name.
                case QueryTypeEnum.CustomerListForDatePickList:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.CustomerListForDatePickList;
                    // The description text here is "Card Code", not the CustomerList wording. Only
                    // the key "CardCode" must match the query's column.
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("CardCode",
                        "Card Code"));
                    queryTypeModel.BindField = "CardCode";
                    queryTypeModel.CountAvailableFields = 4;
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.CustomerListForDatePickList);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    // PickDateString passes the chosen date as a parameter. Combined with
                    // DocumentSeries and WhsCode, this lets the query narrow customers to that
                    // date.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickDateString);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.CustomerListForDatePickList);
                    queryTypeModel.ResourceName = "CustomerListForDatePickList";
                    break;

                // Bin locations for a warehouse and a batch item, PF variant. Apart from the enum
                // and resource names, this case and the SAP variant below configure identical
                // fields and parameters. Any difference in behaviour comes only from the
                // separately stored SQL and filters.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemBatchPF:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemBatchPF;
                    // Three columns are required: AbsEntry, BinCode and OnHandQty. The same three
                    // appear in every bin-location case in this method.
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry",
                        "AbsEntry Bin Location"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode",
                        "BinCode FROM OBIN"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty",
                        "Quantity available on bin"));
                    // These item-level bin lists bind on AbsEntry. BinLocationListForWarehouse
                    // further down binds on BinCode instead.
                    queryTypeModel.BindField = "AbsEntry";
                    queryTypeModel.CountAvailableFields = 4;
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.BinLocationListForWarehouseAndItemBatchPF);

                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    // PickAbsEntry and PickLineNum let the query refer to the pick-list line being
                    // processed, so the bin choice can depend on that line.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickAbsEntry);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickLineNum);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    // DistNumber is offered only in the two batch bin-location cases, so the query
                    // can restrict bins to the stock of one batch. The serial and non-managed bin
                    // cases leave it out.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DistNumber);
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.BinLocationListForWarehouseAndItemBatchPF);
                    queryTypeModel.ResourceName = "BinLocationListForWarehouseAndItemBatchPF";
                    break;

                // SAP twin of the batch bin-location case above. Keep the two in step when
                // editing, because only the configuration key and resource name separate them.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry",
                        "AbsEntry Bin Location"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode",
                        "BinCode FROM OBIN"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty",
                        "Quantity available on bin"));
                    queryTypeModel.BindField = "AbsEntry";
                    queryTypeModel.CountAvailableFields = 4;
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP);

                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickAbsEntry);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickLineNum);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DistNumber);
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP);
                    queryTypeModel.ResourceName = "BinLocationListForWarehouseAndItemBatchSAP";
                    break;

                // Bin locations for a serial-managed item, PF variant. It has the same required
                // fields as the batch version but offers no DistNumber parameter.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPF:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPF;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry",
                        "AbsEntry Bin Location"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode",
                        "BinCode FROM OBIN"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty",
                        "Quantity available on bin"));
                    queryTypeModel.BindField = "AbsEntry";
                    queryTypeModel.CountAvailableFields = 4;
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPF);

                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickAbsEntry);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickLineNum);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    // The list ends at ItemCode. A query for this type that references DistNumber
                    // would find no such parameter among those offered.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPF);
                    queryTypeModel.ResourceName = "BinLocationListForWarehouseAndItemSerialPF";
                    break;

                // SAP twin of the serial bin-location case. Its fields and parameters match the PF
                // version line for line.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry",
                        "AbsEntry Bin Location"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode",
                        "BinCode FROM OBIN"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty",
                        "Quantity available on bin"));
                    queryTypeModel.BindField = "AbsEntry";
                    queryTypeModel.CountAvailableFields = 4;
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP);

                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickAbsEntry);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickLineNum);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP);
                    queryTypeModel.ResourceName = "BinLocationListForWarehouseAndItemSerialSAP";
                    break;

                // Bin locations for an item without batch or serial management. Its parameter set
                // is the same as the serial bin-location cases, ending at ItemCode.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemNonePickList:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemNonePickList;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry",
                        "AbsEntry Bin Location"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode",
                        "BinCode FROM OBIN"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty",
                        "Quantity available on bin"));
                    queryTypeModel.BindField = "AbsEntry";
                    queryTypeModel.CountAvailableFields = 4;
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.BinLocationListForWarehouseAndItemNonePickList);

                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickAbsEntry);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickLineNum);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.BinLocationListForWarehouseAndItemNonePickList);
                    queryTypeModel.ResourceName = "BinLocationListForWarehouseAndItemNonePickList";
                    break;

                // Serial numbers for a warehouse and item, PF variant. It requires DistNumber,
                // AbsEntry and OnHandQty and binds on DistNumber, so the selected value is the
                // serial number rather than an entry number.
                case QueryTypeEnum.SerialListForWhsAndItemPF:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.SerialListForWhsAndItemPF;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber",
                        "DistNumber from OSRN"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry",
                        "AbsEntry from OSRN"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty",
                        "Quantity available"));
                    queryTypeModel.BindField = "DistNumber";
                    queryTypeModel.CountAvailableFields = 4;
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.SerialListForWhsAndItemPF);

                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickAbsEntry);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickLineNum);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    // BinAbsEntry is added after ItemCode so the serial list can be limited to one
                    // bin.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinAbsEntry);
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.SerialListForWhsAndItemPF);
                    queryTypeModel.ResourceName = "SerialListForWhsAndItemPF";
                    break;

                // SAP twin of the serial-number list. It offers the same seven parameters in the
                // same order.
                case QueryTypeEnum.SerialListForWhsAndItemSAP:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.SerialListForWhsAndItemSAP;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber",
                        "DistNumber from OSRN"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry",
                        "AbsEntry from OSRN"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty",
                        "Quantity available"));
                    queryTypeModel.BindField = "DistNumber";
                    queryTypeModel.CountAvailableFields = 4;
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.SerialListForWhsAndItemSAP);

                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickAbsEntry);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickLineNum);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinAbsEntry);
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.SerialListForWhsAndItemSAP);
                    queryTypeModel.ResourceName = "SerialListForWhsAndItemSAP";
                    break;

                // Batch numbers for a warehouse and item, SAP variant. It has one more required
                // column than the serial lists: Loc.
                case QueryTypeEnum.BatchListForWhsAndItemSAP:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.BatchListForWhsAndItemSAP;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber",
                        "DistNumber from OBTN"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry",
                        "AbsEntry from OBTN"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty",
                        "Quantity available on batch in bin"));
                    // Loc holds either a bin code or a warehouse code, per its description. The
                    // query must return it under that exact alias for every row.
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("Loc",
                        "BinCode or WhsCode"));
                    queryTypeModel.BindField = "DistNumber";
                    queryTypeModel.CountAvailableFields = 4;
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.BatchListForWhsAndItemSAP);

                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickAbsEntry);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickLineNum);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    // Here BinAbsEntry is added before ItemCode, the reverse of the serial lists.
                    // Any consumer that depends on parameter position must allow for this
                    // difference.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinAbsEntry);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    // Besides the location parameters, batch lists offer WMSSettingQueueByBatch
                    // and StatusBatchForTransaction. No other case in this method adds these two.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters
                        .WMSSettingQueueByBatch);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters
                        .StatusBatchForTransaction);
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.BatchListForWhsAndItemSAP);
                    queryTypeModel.ResourceName = "BatchListForWhsAndItemSAP";
                    break;

                // PF twin of the batch list above, identical apart from the enum and resource
                // names.
                case QueryTypeEnum.BatchListForWhsAndItemPF:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.BatchListForWhsAndItemPF;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber",
                        "DistNumber from OBTN"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry",
                        "AbsEntry from OBTN"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty",
                        "Quantity available on batch in bin"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("Loc",
                        "BinCode or WhsCode"));
                    queryTypeModel.BindField = "DistNumber";
                    queryTypeModel.CountAvailableFields = 4;
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.BatchListForWhsAndItemPF);

                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickAbsEntry);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickLineNum);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinAbsEntry);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters
                        .WMSSettingQueueByBatch);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters
                        .StatusBatchForTransaction);
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.BatchListForWhsAndItemPF);
                    queryTypeModel.ResourceName = "BatchListForWhsAndItemPF";
                    break;

                // Warehouse list: WhsCode is the single required column and the bind field. Only
                // DocumentSeries is offered, as in CustomerList.
                case QueryTypeEnum.WarehouseList:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.WarehouseList;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    queryTypeModel.BindField = "WhsCode";
                    queryTypeModel.CountAvailableFields = 4;
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.WarehouseList);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.WarehouseList);
                    queryTypeModel.ResourceName = "WarehouseList";
                    break;

                // Bin locations for a warehouse, keyed to a base document line rather than a
                // pick-list line.
                case QueryTypeEnum.BinLocationListForWarehouse:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouse;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry",
                        "AbsEntry Bin Location"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode",
                        "BinCode FROM OBIN"));
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty",
                        "Quantity available on bin"));
                    // This case binds on BinCode rather than AbsEntry, even though AbsEntry is
                    // still required. The selected value is the bin code text.
                    queryTypeModel.BindField = "BinCode";
                    queryTypeModel.CountAvailableFields = 4;
                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.BinLocationListForWarehouse);

                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.DocumentSeries);
                    // BaseDocEntry and BaseDocLineNum take the place of PickAbsEntry and
                    // PickLineNum used in the item-level bin cases. A query ported from one of
                    // those cases would have to switch parameters.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.BinLocationListForWarehouse);
                    queryTypeModel.ResourceName = "BinLocationListForWarehouse";
                    break;

                // Existing storage units (SU) for a warehouse and item outside picking. The only
                // required column is Cde, which is also the bind field, and up to 6 extra columns
                // are allowed.
                case QueryTypeEnum.ExistingSUListForWhsAndItemNonPick:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.ExistingSUListForWhsAndItemNonPick;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("Cde",
                        "SU Code"));
                    queryTypeModel.BindField = "Cde";
                    queryTypeModel.CountAvailableFields = 6;

                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.ExistingSUListForWhsAndItemNonPick);

                    // No DocumentSeries parameter is added in this case, the SingleSU case or the
                    // first-location cases, unlike every other case here. Their parameters start
                    // with WhsCode.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinCode);
                    // BatchAndSerialCondition and BaseDocEntries are offered only to this SU list,
                    // not to its single-SU counterpart below.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters
                        .BatchAndSerialCondition);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntries);

                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.ExistingSUListForWhsAndItemNonPick);
                    // The resource name "ExistingSUList" is shorter than the enum member name.
                    queryTypeModel.ResourceName = "ExistingSUList";
                    break;

                // Single-SU variant of the existing-SU list. It has the same required field and
                // bind field but only the warehouse, item and bin parameters.
                case QueryTypeEnum.ExistingSUListForWhsAndItemNonPickSingleSU:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.ExistingSUListForWhsAndItemNonPickSingleSU;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("Cde",
                        "SU Code"));
                    queryTypeModel.BindField = "Cde";
                    queryTypeModel.CountAvailableFields = 6;

                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.ExistingSUListForWhsAndItemNonPickSingleSU);

                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BinCode);

                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.ExistingSUListForWhsAndItemNonPickSingleSU);
                    // Its resource name, "ExistingSUListSingleItem", follows neither the enum name
                    // nor the configuration key.
                    queryTypeModel.ResourceName = "ExistingSUListSingleItem";
                    break;

                // First bin location for a non-managed item. It requires only BinCode and allows 1
                // extra column.
                case QueryTypeEnum.FirstLocationForNonManagedItem:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.FirstLocationForNonManagedItem;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode",
                        "Bin Location Code"));
                    // No BindField is assigned in the three first-location cases, so the model
                    // keeps whatever value it had after construction and AddBaseParameters.
                    queryTypeModel.CountAvailableFields = 1;

                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.FirstLocationForNonManagedItem);

                    // Only warehouse and item are offered, so the stored query can pick a bin from
                    // those two values alone.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);

                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.FirstLocationForNonManagedItem);
                    queryTypeModel.ResourceName = "FirstLocationForNonManagedItem";
                    break;

                // First bin location for a batch-managed item. It has the same required column and
                // field count as the non-managed case, but more parameters.
                case QueryTypeEnum.FirstLocationForBatchManagedItem:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.FirstLocationForBatchManagedItem;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode",
                        "Bin Location Code"));
                    queryTypeModel.CountAvailableFields = 1;

                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.FirstLocationForBatchManagedItem);

                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);
                    // AllocUse, AdditionalColsInQuery and OrderByQueryBatch are offered only here.
                    // Among the first-location lookups, only the batch query can use allocation
                    // data, extra columns and a batch ordering.
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.AllocUse);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters
                        .AdditionalColsInQuery);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.OrderByQueryBatch);

                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.FirstLocationForBatchManagedItem);
                    queryTypeModel.ResourceName = "FirstLocationForBatchManagedItem";
                    break;

                // First bin location for a serial-managed item. It is configured like the
                // non-managed case: BinCode required, 1 extra column, warehouse and item
                // parameters.
                case QueryTypeEnum.FirstLocationForSerialManagedItem:
                    queryTypeModel.TransactionWMS = TransactionWMS.PickAndPack;
                    queryTypeModel.QueryTypeEnum = QueryTypeEnum.FirstLocationForSerialManagedItem;
                    queryTypeModel.RequiredFields.Add(new KeyValuePair<string, string>("BinCode",
                        "Bin Location Code"));
                    queryTypeModel.CountAvailableFields = 1;

                    queryTypeModel.FilterParameters =
                        CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack,
                            QueryTypeEnum.FirstLocationForSerialManagedItem);

                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    queryTypeModel.AvailableParameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);

                    queryTypeModel.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn,
                        TransactionWMS.PickAndPack, QueryTypeEnum.FirstLocationForSerialManagedItem);
                    queryTypeModel.ResourceName = "FirstLocationForSerialManagedItem";
                    break;
            }

            // The same instance is returned whether or not a case matched. Callers cannot tell an
            // unhandled query type from a handled one by a null result.
            return queryTypeModel;
        }
    }
}
