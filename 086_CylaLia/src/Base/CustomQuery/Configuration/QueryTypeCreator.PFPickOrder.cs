/*
 * Builds the settings for one custom query used in pick order completion, chosen by a query-type
 * value. The method creates a new model and applies the base parameters to it. A switch then fills
 * in the model's transaction tag, query type, required result columns, bind column, field count,
 * allowed parameters and resource name. Each case also reads two stored values through
 * CustomQueryConfigReader.Manager on the given connection: the filter parameters and the SQL text.
 * Both reads use a transaction key and the case's own query type, so each query type keeps its own
 * stored configuration even where resource names are shared.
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
        /// Takes a connection, which is used only for the two configuration reads inside each case,
        /// and the query type to describe. It returns a newly built model. A query type with no
        /// matching case comes back with only what existed before the switch: no SQL, filters, bind
        /// column or resource name are set here for it.
        /// </summary>
        public CustomQueryModel GetPFPickOrderQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // A new model is created on every call, so a caller that changes the returned object
            // does not affect any later call.
            CustomQueryModel custQ = new CustomQueryModel();
            // AddBaseParameters runs before any case. Whatever it puts on the model is already
            // there when a case adds its own parameters and fields or overwrites other members.
            AddBaseParameters(custQ);
            // Every case uses the same order. It tags the transaction and query type, adds the
            // required columns as name and description pairs, picks the bind column and sets
            // CountAvailableFields. It then reads the stored filters, adds the allowed parameters,
            // reads the stored SQL and names the resource. In each case both reads pass the case's
            // own query type and the same transaction key.
            switch (queryType)
            {
                #region SAP
                // This warehouse list is tagged SAP_RetailDelivery, the only tag in this method
                // other than PF_PickOrderCompletion. Its filters and SQL are still read under the
                // PF_PickOrderCompletion key, so its stored configuration must be kept under that
                // key, not under the tag.
                case QueryTypeEnum.WarehouseListForSAPTransactions:
                    custQ.TransactionWMS = TransactionWMS.SAP_RetailDelivery;
                    custQ.QueryTypeEnum = QueryTypeEnum.WarehouseListForSAPTransactions;
                    // WhsCode is both the only required column and the bind column. In every case
                    // here that sets BindField, the bind column is the first required field added.
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    custQ.BindField = "WhsCode";
                    // CountAvailableFields is 4 here and in most cases. The other values in this
                    // method are 6 for the SU list, 2 for document series and 1 for each of the
                    // three first-location queries.
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.WarehouseListForSAPTransactions);
                    // DocumentSeries is the only parameter this list accepts. Every case in the
                    // method adds it except the three first-location queries.
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    // The two reads in this case depend only on conn and the fixed key and
                    // query-type pair, not on anything set earlier on the model. Swapping their
                    // order with the surrounding assignments would not change their result.
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.WarehouseListForSAPTransactions);
                    custQ.ResourceName = "WarehouseList";
                    break;
                // This pick order list's only required column is DocEntry, which it also binds on.
                // The column is described as coming from @CT_PF_OPOR.
                case QueryTypeEnum.PFPickOrderListForSAPTransactions:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.PFPickOrderListForSAPTransactions;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from @CT_PF_OPOR"));
                    custQ.BindField = "DocEntry";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.PFPickOrderListForSAPTransactions);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.PFPickOrderListForSAPTransactions);
                    custQ.ResourceName = "PFPickOrderList";
                    break;
                // This case has the same shape as the pick order list above. The difference is
                // that the required DocEntry is described as coming from @CT_PF_OMOR, and the case
                // has its own query type, stored configuration and resource name.
                case QueryTypeEnum.PFPickOrderMorListForSAPTransactions:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.PFPickOrderMorListForSAPTransactions;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from @CT_PF_OMOR"));
                    custQ.BindField = "DocEntry";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.PFPickOrderMorListForSAPTransactions);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.PFPickOrderMorListForSAPTransactions);
                    custQ.ResourceName = "PFPickOrderMorList";
                    break;
                #endregion SAP
                #region Pick
                // This batch bin list requires AbsEntry, BinCode and OnHandQty. It binds on
                // AbsEntry rather than BinCode, so the bind value is the bin's AbsEntry column,
                // not its code.
                case QueryTypeEnum.BinLocationListForPFWhsAndItemBatch:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.BinLocationListForPFWhsAndItemBatch;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    custQ.BindField = "AbsEntry";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.BinLocationListForPFWhsAndItemBatch);
                    // The allowed parameters cover series, warehouse, the pick order line, the Mor
                    // document line and the item. DistNumber is added only in this batch variant;
                    // the serial and None bin lists that follow do not offer it.
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderDocEntry);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderLineNum);
                    custQ.AvailableParameters.Add(Parameters.MorDocEntry);
                    custQ.AvailableParameters.Add(Parameters.MorLineNum);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.AvailableParameters.Add(Parameters.DistNumber);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.BinLocationListForPFWhsAndItemBatch);
                    custQ.ResourceName = "BinLocationListForWarehouseAndItemBatchPF";
                    break;
                // The serial variant of the bin list has the same required columns, bind column,
                // transaction key and parameters as the batch variant, except that DistNumber is
                // not offered.
                case QueryTypeEnum.BinLocationListForPFWhsAndItemSerial:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.BinLocationListForPFWhsAndItemSerial;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    custQ.BindField = "AbsEntry";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.BinLocationListForPFWhsAndItemSerial);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderDocEntry);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderLineNum);
                    custQ.AvailableParameters.Add(Parameters.MorDocEntry);
                    custQ.AvailableParameters.Add(Parameters.MorLineNum);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.BinLocationListForPFWhsAndItemSerial);
                    custQ.ResourceName = "BinLocationListForWarehouseAndItemSerialPF";
                    break;
                // This third bin list variant matches the serial one line for line, apart from its
                // query type and its resource name. Unlike the two before it, its resource name
                // has no PF suffix.
                case QueryTypeEnum.BinLocationListForPFWhsAndItemNone:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.BinLocationListForPFWhsAndItemNone;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    custQ.BindField = "AbsEntry";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.BinLocationListForPFWhsAndItemNone);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderDocEntry);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderLineNum);
                    custQ.AvailableParameters.Add(Parameters.MorDocEntry);
                    custQ.AvailableParameters.Add(Parameters.MorLineNum);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.BinLocationListForPFWhsAndItemNone);
                    custQ.ResourceName = "BinLocationListForWarehouseAndItemNone";
                    break;

                // This serial list binds on DistNumber and requires three columns. It is the first
                // case here to offer BinAbsEntry together with the pick order and Mor parameters.
                case QueryTypeEnum.SerialListForPFWhsAndItemBinLocation:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.SerialListForPFWhsAndItemBinLocation;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    // This case binds on DistNumber, not on AbsEntry, even though AbsEntry is also
                    // required. That is the reverse of the bin lists above.
                    custQ.BindField = "DistNumber";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.SerialListForPFWhsAndItemBinLocation);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderDocEntry);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderLineNum);
                    custQ.AvailableParameters.Add(Parameters.MorDocEntry);
                    custQ.AvailableParameters.Add(Parameters.MorLineNum);
                    custQ.AvailableParameters.Add(Parameters.BinAbsEntry);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.SerialListForPFWhsAndItemBinLocation);
                    custQ.ResourceName = "SerialListForWhsAndItemPF";
                    break;
                // This case is set up exactly like the serial list above: the same columns,
                // parameters and PF_PickOrderCompletion read key. Only its query type and its
                // resource name SerialListForWhsAndItemSAP differ, so its stored SQL and filters
                // are still kept separately.
                case QueryTypeEnum.SerialListForSAPWhsAndItemBinLocation:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.SerialListForSAPWhsAndItemBinLocation;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    custQ.BindField = "DistNumber";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.SerialListForSAPWhsAndItemBinLocation);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderDocEntry);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderLineNum);
                    custQ.AvailableParameters.Add(Parameters.MorDocEntry);
                    custQ.AvailableParameters.Add(Parameters.MorLineNum);
                    custQ.AvailableParameters.Add(Parameters.BinAbsEntry);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.SerialListForSAPWhsAndItemBinLocation);
                    custQ.ResourceName = "SerialListForWhsAndItemSAP";
                    break;
                // This case stores its own query type on the model and reads its own filters and
                // SQL, but it reuses the resource name of SerialListForPFWhsAndItemBinLocation.
                // Editing the stored SQL for this query type therefore changes the query used
                // here, while edits to the other one do not.
                case QueryTypeEnum.SerialListForPFWhsAndItemSerialBinLocation:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.SerialListForPFWhsAndItemSerialBinLocation;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    // Unlike the other two serial lists, this one lists a fourth required column,
                    // Loc, so its stored SQL is matched against four required columns instead of
                    // three.
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                    custQ.BindField = "DistNumber";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.SerialListForPFWhsAndItemSerialBinLocation);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderDocEntry);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderLineNum);
                    custQ.AvailableParameters.Add(Parameters.MorDocEntry);
                    custQ.AvailableParameters.Add(Parameters.MorLineNum);
                    custQ.AvailableParameters.Add(Parameters.BinAbsEntry);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.SerialListForPFWhsAndItemSerialBinLocation);
                    custQ.ResourceName = "SerialListForWhsAndItemPF";
                    break;
                // This batch list requires DistNumber, AbsEntry, OnHandQty and Loc, binds on
                // DistNumber and offers BinAbsEntry the way the serial lists do.
                case QueryTypeEnum.BatchListForPFWhsAndItemBatchBinLocation:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.BatchListForPFWhsAndItemBatchBinLocation;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                    custQ.BindField = "DistNumber";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.BatchListForPFWhsAndItemBatchBinLocation);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderDocEntry);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderLineNum);
                    custQ.AvailableParameters.Add(Parameters.MorDocEntry);
                    custQ.AvailableParameters.Add(Parameters.MorLineNum);
                    custQ.AvailableParameters.Add(Parameters.BinAbsEntry);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    // These three parameters appear only in batch lists.
                    // RevisionPickingBasedOnBaseDoc is offered in the three PF batch lists but not
                    // in the two batch lists in the ISfP region.
                    custQ.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    custQ.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    custQ.AvailableParameters.Add(Parameters.RevisionPickingBasedOnBaseDoc);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.BatchListForPFWhsAndItemBatchBinLocation);
                    custQ.ResourceName = "BatchListForWhsAndItemPF";
                    break;
                // This next-bin batch list drops the Loc column. It offers BinEnabled instead of
                // BinAbsEntry, so no single bin entry is among its allowed parameters.
                case QueryTypeEnum.BatchNextBinListForPFWhsAndItemBatchBinLocation:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.BatchNextBinListForPFWhsAndItemBatchBinLocation;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch"));
                    custQ.BindField = "DistNumber";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.BatchNextBinListForPFWhsAndItemBatchBinLocation);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderDocEntry);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderLineNum);
                    custQ.AvailableParameters.Add(Parameters.MorDocEntry);
                    custQ.AvailableParameters.Add(Parameters.MorLineNum);
                    custQ.AvailableParameters.Add(Parameters.BinEnabled);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    custQ.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    custQ.AvailableParameters.Add(Parameters.RevisionPickingBasedOnBaseDoc);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.BatchNextBinListForPFWhsAndItemBatchBinLocation);
                    custQ.ResourceName = "BatchNextBinListForWhsAndItemPF";
                    break;
                // This batch-with-bin list takes the same parameters as the next-bin list but
                // requires Loc again. Here Loc is described as BinCode from OBIN rather than
                // BinCode or WhsCode.
                case QueryTypeEnum.BatchWithBinListForWhsAndItemPF:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.BatchWithBinListForWhsAndItemPF;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode from OBIN"));
                    custQ.BindField = "DistNumber";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.BatchWithBinListForWhsAndItemPF);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderDocEntry);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderLineNum);
                    custQ.AvailableParameters.Add(Parameters.MorDocEntry);
                    custQ.AvailableParameters.Add(Parameters.MorLineNum);
                    custQ.AvailableParameters.Add(Parameters.BinEnabled);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    custQ.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    custQ.AvailableParameters.Add(Parameters.RevisionPickingBasedOnBaseDoc);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.BatchWithBinListForWhsAndItemPF);
                    custQ.ResourceName = "BatchWithBinListForWhsAndItemPF";
                    break;
                // The SU list for pick orders binds on Cde, its only required column. Its
                // CountAvailableFields of 6 is the highest value in this method.
                case QueryTypeEnum.SUListForPickOrder:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.SUListForPickOrder;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                    custQ.BindField = "Cde";
                    custQ.CountAvailableFields = 6;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.SUListForPickOrder);
                    // This list offers no pick order or Mor document parameters. It is the only
                    // case here that offers BinCode as a parameter.
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.AvailableParameters.Add(Parameters.BinCode);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.SUListForPickOrder);
                    custQ.ResourceName = "SUListForPickOrder";
                    break;
                #endregion Pick
                #region Mor
                // This list has the same required column, bind column and single DocumentSeries
                // parameter as PFPickOrderMorListForSAPTransactions. It has its own query type,
                // its own stored configuration and the resource PFMorList.
                case QueryTypeEnum.PFPickOrderMorListForPFMor:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.PFPickOrderMorListForPFMor;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from @CT_PF_OMOR"));
                    custQ.BindField = "DocEntry";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.PFPickOrderMorListForPFMor);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.PFPickOrderMorListForPFMor);
                    custQ.ResourceName = "PFMorList";
                    break;
                #endregion Mor
                #region ForProduction
                // This substitute list has four required columns and binds on U_SItemCode, with
                // CountAvailableFields set to 4.
                case QueryTypeEnum.SubstitutesForItemInBoMPF:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.SubstitutesForItemInBoMPF;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("U_SItemCode", "DocEntry from @CT_PF_SIT1"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("SubstituteRevision", "Substitute Revision on Substitute Item"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("Ratio", "Substitute ratio from base Item"));
                    // Nothing in this method computes RequiredQuantity from Ratio. The stored SQL
                    // has to return it already calculated, alongside the ratio column itself.
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("RequiredQuantity", "Substitute required qty after calculation by ratio"));
                    custQ.BindField = "U_SItemCode";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.SubstitutesForItemInBoMPF);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderDocEntry);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderLineNum);
                    // MorDocEntry is offered here without MorLineNum, while both pick order
                    // parameters are present. Stored SQL for this query can refer to the Mor
                    // document but not to a Mor line.
                    custQ.AvailableParameters.Add(Parameters.MorDocEntry);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.SubstitutesForItemInBoMPF);
                    custQ.ResourceName = "PFSubstitutesItem";
                    break;
                #endregion mor
                #region ISfP
                // This first ISfP case is still tagged PF_PickOrderCompletion. Its filters and SQL
                // are read under SAP_IssueForProductionPicking, so its stored configuration lives
                // under that key and not the tag.
                case QueryTypeEnum.BinLocationListForWhsAndItemBatch:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.BinLocationListForWhsAndItemBatch;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    custQ.BindField = "AbsEntry";
                    custQ.CountAvailableFields = 4;
                    // Both reads in this case use SAP_IssueForProductionPicking, so changing one
                    // key without the other would pair filters and SQL that are stored under
                    // different transactions.
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SAP_IssueForProductionPicking, QueryTypeEnum.BinLocationListForWhsAndItemBatch);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    // In place of the pick order and Mor parameters, this case offers the SAP
                    // issue for production document and line. DistNumber is offered as in the PF
                    // batch bin list.
                    custQ.AvailableParameters.Add(Parameters.SAPIssueForProductionDocEntry);
                    custQ.AvailableParameters.Add(Parameters.SAPIssueForProductionLineNum);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.AvailableParameters.Add(Parameters.DistNumber);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SAP_IssueForProductionPicking, QueryTypeEnum.BinLocationListForWhsAndItemBatch);
                    custQ.ResourceName = "BinLocationListForWarehouseAndItemBatchSAP";
                    break;
                // This is the serial counterpart of the ISfP bin list above. It is read under the
                // same SAP_IssueForProductionPicking key, and DistNumber is not offered.
                case QueryTypeEnum.BinLocationListForWhsAndItemSerial:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.BinLocationListForWhsAndItemSerial;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    custQ.BindField = "AbsEntry";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SAP_IssueForProductionPicking, QueryTypeEnum.BinLocationListForWhsAndItemSerial);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.SAPIssueForProductionDocEntry);
                    custQ.AvailableParameters.Add(Parameters.SAPIssueForProductionLineNum);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SAP_IssueForProductionPicking, QueryTypeEnum.BinLocationListForWhsAndItemSerial);
                    custQ.ResourceName = "BinLocationListForWarehouseAndItemSerialSAP";
                    break;
                // This case is read under SAP_IssueForProduction rather than
                // SAP_IssueForProductionPicking like its ISfP neighbours, so its stored filters
                // and SQL sit under a different key from theirs.
                case QueryTypeEnum.BatchNextBinListForWhsAndItemFilteredSAP:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.BatchNextBinListForWhsAndItemFilteredSAP;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch"));
                    custQ.BindField = "DistNumber";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SAP_IssueForProduction, QueryTypeEnum.BatchNextBinListForWhsAndItemFilteredSAP);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    // This case offers BaseDocEntry and BaseDocLineNum instead of pick order, Mor
                    // or issue document parameters. It is the only batch list here that offers
                    // both BinEnabled and BinAbsEntry.
                    custQ.AvailableParameters.Add(Parameters.BaseDocEntry);
                    custQ.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.BinEnabled);
                    custQ.AvailableParameters.Add(Parameters.BinAbsEntry);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    custQ.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SAP_IssueForProduction, QueryTypeEnum.BatchNextBinListForWhsAndItemFilteredSAP);
                    custQ.ResourceName = "BatchNextBinListForWhsAndItemFilteredSAP";
                    break;
                // Although this case is read under SAP_IssueForProductionPicking, it offers the
                // same pick order and Mor parameters as the PF batch-with-bin list. It omits
                // RevisionPickingBasedOnBaseDoc.
                case QueryTypeEnum.BatchWithBinListForWhsAndItemSAP:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.BatchWithBinListForWhsAndItemSAP;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode from OBIN"));
                    custQ.BindField = "DistNumber";
                    custQ.CountAvailableFields = 4;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.SAP_IssueForProductionPicking, QueryTypeEnum.BatchWithBinListForWhsAndItemSAP);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderDocEntry);
                    custQ.AvailableParameters.Add(Parameters.PFPickOrderLineNum);
                    custQ.AvailableParameters.Add(Parameters.MorDocEntry);
                    custQ.AvailableParameters.Add(Parameters.MorLineNum);
                    custQ.AvailableParameters.Add(Parameters.BinEnabled);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    custQ.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.SAP_IssueForProductionPicking, QueryTypeEnum.BatchWithBinListForWhsAndItemSAP);
                    custQ.ResourceName = "BatchWithBinListForWhsAndItemSAP";
                    break;
                #endregion ISfP
                #region NLocation
                // The document series lookup requires Series and SeriesName, binds on Series and
                // sets CountAvailableFields to 2. It offers SeriesObjectCode as a parameter
                // alongside DocumentSeries.
                case QueryTypeEnum.DocumentSeries:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.DocumentSeries;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("Series", "Series Code"));
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("SeriesName", "Series Name"));
                    custQ.BindField = "Series";
                    custQ.CountAvailableFields = 2;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.DocumentSeries);
                    custQ.AvailableParameters.Add(Parameters.SeriesObjectCode);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.DocumentSeries);
                    custQ.ResourceName = "DocumentSeries";
                    break;
                // None of the three first-location queries sets BindField, so the model keeps the
                // value it had after AddBaseParameters. Each one requires only BinCode and sets
                // CountAvailableFields to 1.
                case QueryTypeEnum.FirstLocationForNonManagedItem:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.FirstLocationForNonManagedItem;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    custQ.CountAvailableFields = 1;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.FirstLocationForNonManagedItem);
                    // Warehouse and item are the only parameters here, and there is no
                    // DocumentSeries. The batch variant below adds three more.
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.FirstLocationForNonManagedItem);
                    custQ.ResourceName = "FirstLocationForNonManagedItem";
                    break;
                // This batch variant of the first-location query is the only case offering
                // AllocUse, AdditionalColsInQuery and OrderByQueryBatch.
                case QueryTypeEnum.FirstLocationForBatchManagedItem:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.FirstLocationForBatchManagedItem;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    custQ.CountAvailableFields = 1;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.FirstLocationForBatchManagedItem);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.AvailableParameters.Add(Parameters.AllocUse);
                    custQ.AvailableParameters.Add(Parameters.AdditionalColsInQuery);
                    custQ.AvailableParameters.Add(Parameters.OrderByQueryBatch);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.FirstLocationForBatchManagedItem);
                    custQ.ResourceName = "FirstLocationForBatchManagedItem";
                    break;
                // This serial variant takes the same two parameters as the non-managed one and
                // differs from it only in query type and resource name.
                case QueryTypeEnum.FirstLocationForSerialManagedItem:
                    custQ.TransactionWMS = TransactionWMS.PF_PickOrderCompletion;
                    custQ.QueryTypeEnum = QueryTypeEnum.FirstLocationForSerialManagedItem;
                    custQ.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    custQ.CountAvailableFields = 1;
                    custQ.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.FirstLocationForSerialManagedItem);
                    custQ.AvailableParameters.Add(Parameters.WhsCode);
                    custQ.AvailableParameters.Add(Parameters.ItemCode);
                    custQ.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PF_PickOrderCompletion, QueryTypeEnum.FirstLocationForSerialManagedItem);
                    custQ.ResourceName = "FirstLocationForSerialManagedItem";
                    break; 
                    #endregion NLocation
            }
            // No exception is raised for an unmatched query type. The same model object is
            // returned either way, so the only difference is which members a case filled in.
            return custQ;
        }
    }
}
