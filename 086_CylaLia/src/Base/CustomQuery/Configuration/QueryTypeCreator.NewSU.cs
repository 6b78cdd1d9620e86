/*
 * Builds the configuration model for one custom-query type used by the NewSU transaction,
 * combining fixed metadata written in code with parts read from stored configuration.
 * GetSuNewSUQueryTypeModel creates a fresh CustomQueryModel and lets AddBaseParameters seed it. A
 * switch on queryType then adds the columns the query must return, the bind column, a field count,
 * the parameters the query may reference, and a resource name. The filter parameters and the SQL
 * text come from two calls to CustomQueryConfigReader.Manager, each keyed by the connection,
 * TransactionWMS.NewSU and the same enum value. Nothing is cached, so each call repeats both
 * configuration reads.
 */
using CylaLia.Tools;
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
        /// Generates CustomQueryModel for queryType parameter.
        /// </summary>
        public CustomQueryModel GetSuNewSUQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
            {
            // A new model is created on each call. The method keeps no state of its own between
            // calls.
            CustomQueryModel x = new CustomQueryModel();
            // AddBaseParameters runs before the switch. The cases only call Add on RequiredFields
            // and AvailableParameters, so anything this call put in those lists stays and comes
            // first. The scalar properties that the cases assign (TransactionWMS, BindField,
            // SQLValue and the rest) overwrite whatever this call may have set.
            AddBaseParameters(x);
            // The switch has no default branch. An enum value not listed below goes straight to
            // the return, and the model keeps only what the constructor and AddBaseParameters gave
            // it. Callers that need a filled model must pass one of the values handled here.
            switch (queryType)
                {
                // Warehouse picker. Its single required column, WhsCode, is also the bind column,
                // and the case declares no query parameters of its own.
                case QueryTypeEnum.ListWarehouse:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.ListWarehouse;
                    // Each RequiredFields entry pairs a column name with a readable description.
                    // Wherever BindField is set below, it is set to one of these keys and never to
                    // a description.
                    x.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    x.BindField = "WhsCode";
                    // CountAvailableFields is a fixed number for each query type. It is 4 here and
                    // in most cases, 6 for the two SU code lists, 2 for SULocationsList and 1 for
                    // the three first-location queries.
                    x.CountAvailableFields = 4;
                    // The stored filters and SQL are looked up by transaction and query type. The
                    // same enum value therefore appears in the QueryTypeEnum property, here and in
                    // ReadValueSQL. If the three differed, this model's metadata would be paired
                    // with another query's configuration.
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.ListWarehouse);
                    // SQLValue holds the query text as configured for this connection. The
                    // required fields and parameters set in code describe what that text is
                    // expected to return and may use, but nothing here checks the text against
                    // them.
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.ListWarehouse);
                    // This is the only case where ResourceName differs from the enum name
                    // ("WarehouseList" for ListWarehouse). Every other case uses its enum name as
                    // the resource name.
                    x.ResourceName = "WarehouseList";
                    break;
                // Bin list for one warehouse. WhsCode is the only parameter offered, and the case
                // binds on AbsEntry while BinCode is returned alongside it.
                case QueryTypeEnum.BinLocationListForWarehouse:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouse;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    x.BindField = "AbsEntry";
                    x.CountAvailableFields = 4;
                    // WhsCode is added after AddBaseParameters has run, so it comes after any base
                    // entries in AvailableParameters.
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.BinLocationListForWarehouse);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.BinLocationListForWarehouse);
                    x.ResourceName = "BinLocationListForWarehouse";
                    break;
                // The PF and SAP item-list cases are identical except for the enum value and the
                // resource name. Each variant reads its own stored filter and SQL, and keeping
                // their declared fields and parameters aligned means editing both cases.
                case QueryTypeEnum.AddNewSalesItemListPF:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.AddNewSalesItemListPF;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    x.BindField = "ItemCode";
                    x.CountAvailableFields = 4;
                    // These item lists offer no line-number parameters (BaseDocLineNum or
                    // PickLineNum), unlike the bin-location variants further down.
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.CardCode);
                    x.AvailableParameters.Add(Parameters.BaseDocEntry);
                    x.AvailableParameters.Add(Parameters.PickAbsEntry);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.AddNewSalesItemListPF);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.AddNewSalesItemListPF);
                    x.ResourceName = "AddNewSalesItemListPF";
                    break;
                // SAP counterpart of the case above. Only the enum value passed to the
                // configuration reads and the resource name differ.
                case QueryTypeEnum.AddNewSalesItemListSAP:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.AddNewSalesItemListSAP;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    x.BindField = "ItemCode";
                    x.CountAvailableFields = 4;
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.CardCode);
                    x.AvailableParameters.Add(Parameters.BaseDocEntry);
                    x.AvailableParameters.Add(Parameters.PickAbsEntry);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.AddNewSalesItemListSAP);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.AddNewSalesItemListSAP);
                    x.ResourceName = "AddNewSalesItemListSAP";
                    break;
                // Bin list filtered by warehouse and item, batch variant. It adds OnHandQty to the
                // required columns. It also offers line-level parameters (BaseDocLineNum,
                // PickLineNum) plus ItemCode and DistNumber.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemBatchPF:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemBatchPF;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    // OnHandQty is declared as required here, so a configured query that returns
                    // bins without that column does not match this model's declared fields.
                    x.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    x.BindField = "AbsEntry";
                    x.CountAvailableFields = 4;
                    // The nine parameters from here to DistNumber appear in the same order in the
                    // SAP batch case. The serial and None variants below use the same list without
                    // DistNumber.
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.CardCode);
                    x.AvailableParameters.Add(Parameters.BaseDocEntry);
                    x.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    x.AvailableParameters.Add(Parameters.PickAbsEntry);
                    x.AvailableParameters.Add(Parameters.PickLineNum);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    // Among the bin-location cases, only this case and the SAP batch case offer
                    // DistNumber.
                    x.AvailableParameters.Add(Parameters.DistNumber);

                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.BinLocationListForWarehouseAndItemBatchPF);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.BinLocationListForWarehouseAndItemBatchPF);
                    x.ResourceName = "BinLocationListForWarehouseAndItemBatchPF";
                    break;
                // SAP batch variant of the bin-location list. Its declared fields and parameters
                // match the PF case above exactly, in the same order.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    x.BindField = "AbsEntry";
                    x.CountAvailableFields = 4;
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.CardCode);
                    x.AvailableParameters.Add(Parameters.BaseDocEntry);
                    x.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    x.AvailableParameters.Add(Parameters.PickAbsEntry);
                    x.AvailableParameters.Add(Parameters.PickLineNum);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    x.AvailableParameters.Add(Parameters.DistNumber);

                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.BinLocationListForWarehouseAndItemBatchSAP);
                    x.ResourceName = "BinLocationListForWarehouseAndItemBatchSAP";
                    break;


                // Serial variant of the bin-location list. It has the same three required columns
                // and the same bind column as the batch variants, but its parameter list stops at
                // ItemCode and has no DistNumber.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPF:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPF;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    x.BindField = "AbsEntry";
                    x.CountAvailableFields = 4;
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.CardCode);
                    x.AvailableParameters.Add(Parameters.BaseDocEntry);
                    x.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    x.AvailableParameters.Add(Parameters.PickAbsEntry);
                    x.AvailableParameters.Add(Parameters.PickLineNum);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPF);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.BinLocationListForWarehouseAndItemSerialPF);
                    x.ResourceName = "BinLocationListForWarehouseAndItemSerialPF";
                    break;
                // SAP serial counterpart, identical to the PF serial case apart from the enum
                // value and the resource name.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    x.BindField = "AbsEntry";
                    x.CountAvailableFields = 4;
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.CardCode);
                    x.AvailableParameters.Add(Parameters.BaseDocEntry);
                    x.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    x.AvailableParameters.Add(Parameters.PickAbsEntry);
                    x.AvailableParameters.Add(Parameters.PickLineNum);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.BinLocationListForWarehouseAndItemSerialSAP);
                    x.ResourceName = "BinLocationListForWarehouseAndItemSerialSAP";
                    break;
                // The None variant has exactly the same required columns and eight parameters as
                // the serial cases above. Only its configuration key and resource name set it
                // apart.
                case QueryTypeEnum.BinLocationListForWarehouseAndItemNone:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.BinLocationListForWarehouseAndItemNone;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    x.BindField = "AbsEntry";
                    x.CountAvailableFields = 4;
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.CardCode);
                    x.AvailableParameters.Add(Parameters.BaseDocEntry);
                    x.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    x.AvailableParameters.Add(Parameters.PickAbsEntry);
                    x.AvailableParameters.Add(Parameters.PickLineNum);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.BinLocationListForWarehouseAndItemNone);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.BinLocationListForWarehouseAndItemNone);
                    x.ResourceName = "BinLocationListForWarehouseAndItemNone";
                    break;
                // Serial list. DistNumber is the bind column here, even though AbsEntry is also
                // among the required columns, unlike the bin lists, which bind on AbsEntry.
                case QueryTypeEnum.SerialListForWhsAndItemPF:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.SerialListForWhsAndItemPF;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    x.BindField = "DistNumber";
                    x.CountAvailableFields = 4;
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.CardCode);
                    x.AvailableParameters.Add(Parameters.BaseDocEntry);
                    x.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    x.AvailableParameters.Add(Parameters.PickAbsEntry);
                    x.AvailableParameters.Add(Parameters.PickLineNum);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    // The serial lists offer BinAbsEntry in addition to the eight parameters of
                    // the serial bin-location cases.
                    x.AvailableParameters.Add(Parameters.BinAbsEntry);
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.SerialListForWhsAndItemPF);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.SerialListForWhsAndItemPF);
                    x.ResourceName = "SerialListForWhsAndItemPF";
                    break;
                // SAP serial list, with the same required columns, bind column and parameters as
                // the PF serial list above.
                case QueryTypeEnum.SerialListForWhsAndItemSAP:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.SerialListForWhsAndItemSAP;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    x.BindField = "DistNumber";
                    x.CountAvailableFields = 4;
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.CardCode);
                    x.AvailableParameters.Add(Parameters.BaseDocEntry);
                    x.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    x.AvailableParameters.Add(Parameters.PickAbsEntry);
                    x.AvailableParameters.Add(Parameters.PickLineNum);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    x.AvailableParameters.Add(Parameters.BinAbsEntry);
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.SerialListForWhsAndItemSAP);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.SerialListForWhsAndItemSAP);
                    x.ResourceName = "SerialListForWhsAndItemSAP";
                    break;
                // Batch list for a warehouse and an item. It has four required columns; the last
                // one, Loc, is described as either a bin code or a warehouse code.
                case QueryTypeEnum.BatchListForWhsAndItemSAP:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.BatchListForWhsAndItemSAP;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    // Loc is described as "BinCode or WhsCode" here, whereas the BatchWithBin case
                    // describes the same key as a bin code only.
                    x.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                    x.BindField = "DistNumber";
                    x.CountAvailableFields = 4;
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.CardCode);
                    x.AvailableParameters.Add(Parameters.BaseDocEntry);
                    x.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    x.AvailableParameters.Add(Parameters.PickAbsEntry);
                    x.AvailableParameters.Add(Parameters.PickLineNum);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.BinAbsEntry);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    // The two batch lists add WMSSettingQueueByBatch and StatusBatchForTransaction
                    // after ItemCode. The only other case that offers these two parameters is
                    // BatchWithBinListForWhsAndItemPF.
                    x.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    x.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.BatchListForWhsAndItemSAP);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.BatchListForWhsAndItemSAP);
                    x.ResourceName = "BatchListForWhsAndItemSAP";


                    break;
                // PF batch list. It matches the SAP case above in required fields and in
                // parameters, which are added in the same order.
                case QueryTypeEnum.BatchListForWhsAndItemPF:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.BatchListForWhsAndItemPF;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                    x.BindField = "DistNumber";
                    x.CountAvailableFields = 4;
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.CardCode);
                    x.AvailableParameters.Add(Parameters.BaseDocEntry);
                    x.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    x.AvailableParameters.Add(Parameters.PickAbsEntry);
                    x.AvailableParameters.Add(Parameters.PickLineNum);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.BinAbsEntry);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    x.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    x.AvailableParameters.Add(Parameters.StatusBatchForTransaction);

                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.BatchListForWhsAndItemPF);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.BatchListForWhsAndItemPF);
                    x.ResourceName = "BatchListForWhsAndItemPF";
                    break;
                // SU code list. It binds on Cde and declares six available fields, the highest
                // count in this method.
                case QueryTypeEnum.SUList:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.SUList;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                    x.BindField = "Cde";
                    // The count of 6 is shared only with ExistingSUList, which also binds on Cde.
                    x.CountAvailableFields = 6;
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.SUList);
                    // In this and several later cases, FilterParameters is read before the
                    // parameters are added. The order has no effect, because the configuration
                    // reads take only conn and the enum values, not the model.
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    x.AvailableParameters.Add(Parameters.BinCode);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.SUList);
                    x.ResourceName = "SUList";
                    break;
                // Customer list keyed by CardCode. It offers only DocumentSeries and WhsCode as
                // parameters.
                case QueryTypeEnum.CustomerList:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.CustomerList;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("CardCode", "CardCode from OCRD"));
                    x.BindField = "CardCode";
                    x.CountAvailableFields = 4;
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.CustomerList);
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.CustomerList);
                    x.ResourceName = "CustomerList";
                    break;
                // Purchase item list. It requires the same ItemCode column as the sales item
                // lists, but offers only DocumentSeries, WhsCode and BaseDocEntry and has no
                // PF/SAP split.
                case QueryTypeEnum.AddNewPurchaseItemList:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.AddNewPurchaseItemList;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    x.BindField = "ItemCode";
                    x.CountAvailableFields = 4;
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.AddNewPurchaseItemList);
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.BaseDocEntry);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.AddNewPurchaseItemList);
                    x.ResourceName = "AddNewPurchaseItemList";
                    break;
                // SU locations list. It binds on Location and declares only two available fields.
                case QueryTypeEnum.SULocationsList:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.SULocationsList;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("Location", "Bin Location"));
                    x.BindField = "Location";
                    // The count is 2 here and 6 for the SU code lists, although SULocationsList
                    // offers the same WhsCode, ItemCode and BinCode parameters as those lists.
                    x.CountAvailableFields = 2;
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.SULocationsList);
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    x.AvailableParameters.Add(Parameters.BinCode);

                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.SULocationsList);
                    x.ResourceName = "SULocationsList";
                    break;
                // Batch-with-bin list. It has the same four required columns as the batch lists,
                // with Loc described as a bin code, and a parameter set of its own.
                case QueryTypeEnum.BatchWithBinListForWhsAndItemPF:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.BatchWithBinListForWhsAndItemPF;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    x.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode from OBIN"));
                    x.BindField = "DistNumber";
                    x.CountAvailableFields = 4;
                    x.AvailableParameters.Add(Parameters.DocumentSeries);
                    x.AvailableParameters.Add(Parameters.BaseDocEntry);
                    x.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    // BinEnabled appears only in this case. CardCode, PickAbsEntry, PickLineNum
                    // and BinAbsEntry, all offered by the batch lists, are absent here.
                    x.AvailableParameters.Add(Parameters.BinEnabled);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    x.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    x.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    // RevisionPickingBasedOnBaseDoc is offered only here, after the two batch
                    // settings this case shares with the batch lists.
                    x.AvailableParameters.Add(Parameters.RevisionPickingBasedOnBaseDoc);

                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.BatchWithBinListForWhsAndItemPF);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.BatchWithBinListForWhsAndItemPF);
                    x.ResourceName = "BatchWithBinListForWhsAndItemPF";
                    break;
                // Existing SU list. It has the same bind column and six-field count as SUList, but
                // DocumentSeries is not among its parameters.
                case QueryTypeEnum.ExistingSUList:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.ExistingSUList;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                    x.BindField = "Cde";
                    x.CountAvailableFields = 6;
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.ExistingSUList);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    x.AvailableParameters.Add(Parameters.BinCode);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.ExistingSUList);
                    x.ResourceName = "ExistingSUList";
                    break;
                // The three first-location cases each require only BinCode and do not assign
                // BindField. BindField therefore keeps whatever value the constructor or
                // AddBaseParameters gave it.
                case QueryTypeEnum.FirstLocationForNonManagedItem:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.FirstLocationForNonManagedItem;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    // The count of 1 matches the single required column, BinCode.
                    x.CountAvailableFields = 1;
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.FirstLocationForNonManagedItem);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.FirstLocationForNonManagedItem);
                    x.ResourceName = "FirstLocationForNonManagedItem";
                    break;
                // The batch-managed first-location case adds AllocUse, AdditionalColsInQuery and
                // OrderByQueryBatch to WhsCode and ItemCode. No other case offers these three
                // parameters.
                case QueryTypeEnum.FirstLocationForBatchManagedItem:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.FirstLocationForBatchManagedItem;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    x.CountAvailableFields = 1;
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.FirstLocationForBatchManagedItem);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    x.AvailableParameters.Add(Parameters.AllocUse);
                    x.AvailableParameters.Add(Parameters.AdditionalColsInQuery);
                    x.AvailableParameters.Add(Parameters.OrderByQueryBatch);

                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.FirstLocationForBatchManagedItem);
                    x.ResourceName = "FirstLocationForBatchManagedItem";
                    break;
                // The serial-managed first-location case offers only WhsCode and ItemCode, the
                // same parameters as the non-managed case.
                case QueryTypeEnum.FirstLocationForSerialManagedItem:
                    x.TransactionWMS = TransactionWMS.NewSU;
                    x.QueryTypeEnum = QueryTypeEnum.FirstLocationForSerialManagedItem;
                    x.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    x.CountAvailableFields = 1;
                    x.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.NewSU, QueryTypeEnum.FirstLocationForSerialManagedItem);
                    x.AvailableParameters.Add(Parameters.WhsCode);
                    x.AvailableParameters.Add(Parameters.ItemCode);
                    x.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.NewSU, QueryTypeEnum.FirstLocationForSerialManagedItem);
                    x.ResourceName = "FirstLocationForSerialManagedItem";
                    break;
                }
            // Returns the instance created at the start of the method. It is returned even when
            // queryType matched no case, in which case it holds only what the constructor and
            // AddBaseParameters gave it.
            return x;
            }
        }
    }
