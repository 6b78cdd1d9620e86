/*
 * Builds the custom-query configuration model for one pick-and-pack query type. A single method
 * switches on the requested type and fills a fresh CustomQueryModel with the transaction the query
 * belongs to, the result columns it must return, the column to bind, the parameters it may use and
 * a resource name. It also stores the filter parameters and SQL text read through
 * CustomQueryConfigReader.Manager for that transaction and type on the given connection. Base
 * parameters are added before the switch, so case-specific parameters are appended after them. An
 * unmatched type gets a model with nothing set by the switch.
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
    /// Returns a new model on each call; nothing here is cached or shared between calls. conn is
    /// passed only to the reader calls inside the cases, so for an unmatched queryType it is not
    /// used at all. Worked example: PickAndPack_Pick_BinLocation yields transaction
    /// PickAndPack_Pick, required columns AbsEntry and BinCode, bind column AbsEntry, a field count
    /// of 4, WhsCode appended after the base parameters, and resource name
    /// BinLocationListForWarehouse.
    /// </summary>
    public CustomQueryModel GetSuPickAndPackQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
    {
      var model = new CustomQueryModel();
      // Runs before the switch, for two reasons. Whatever it adds comes ahead of the parameters
      // each case appends. Even the default branch returns a model that has been through it.
      AddBaseParameters(model);
      // Every matched case sets the same group of members in roughly the same order. To add a
      // query type, copy a neighbouring case and keep three values in step: the transaction stored
      // in TransactionWMS, and the transaction passed to both reader calls. Both reads receive
      // that transaction and query type pair.
      switch (queryType)
      {
        #region 1
        // Only case with no appended parameters: the model carries just what AddBaseParameters
        // supplied.
        case QueryTypeEnum.PickAndPack_Pick_Warehouse:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          // The stored query type is always the one named by the case label, so the returned model
          // echoes the caller's queryType.
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_Warehouse;
          // Each RequiredFields entry pairs a column name the query result must expose with a
          // readable description. This case requires only WhsCode.
          model.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
          // In every case that sets BindField, it equals the key of the first entry added to
          // RequiredFields. Keep them matching when editing a case.
          model.BindField = "WhsCode";
          // Set to 4 here, as in most cases. The exceptions are SUList with 6, the transfer
          // request list with 8, SULocationsList with 2 and the three first-location cases with 1.
          model.CountAvailableFields = 4;
          // Reads the stored filter parameters for this transaction and query type over conn. The
          // SQL text comes from a separate call below, so each matched case performs two reads
          // through the reader.
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_Warehouse);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_Warehouse);
          // Every case in this method assigns a different resource name string, so no two query
          // types share one here.
          model.ResourceName = "WarehouseList";
          break;
        #endregion
        #region 2
        // Bin lookup limited by warehouse: two required columns, AbsEntry (also the bind column)
        // and BinCode.
        case QueryTypeEnum.PickAndPack_Pick_BinLocation:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_BinLocation;
          model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
          model.BindField = "AbsEntry";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BinLocation);
          // WhsCode is the only parameter this case appends after the base set.
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BinLocation);
          model.ResourceName = "BinLocationListForWarehouse";
          break;
        #endregion
        #region 83
        // First of four bin-location cases keyed by warehouse and item. All four require AbsEntry,
        // BinCode and OnHandQty and bind on AbsEntry. The two batch variants differ from the
        // others only by also appending DistNumber.
        case QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnBatchPF:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnBatchPF;
          model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
          model.BindField = "AbsEntry";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnBatchPF);
          // These six parameters, DocumentSeries through PickLineNum, are appended in this same
          // order in every bin-location-for-item, serial-list and batch-list case.
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.CardCode);
          model.AvailableParameters.Add(Parameters.BaseDocEntry);
          model.AvailableParameters.Add(Parameters.BaseDocLineNum);
          model.AvailableParameters.Add(Parameters.PickAbsEntry);
          model.AvailableParameters.Add(Parameters.PickLineNum);

          model.AvailableParameters.Add(Parameters.WhsCode);
          model.AvailableParameters.Add(Parameters.ItemCode);
          // DistNumber is appended only in this case and its batch twin below; the serial and
          // no-management variants omit it.
          model.AvailableParameters.Add(Parameters.DistNumber);
          // The SQL is read with the same transaction and query type used for the filter
          // parameters above.
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnBatchPF);
          model.ResourceName = "BinLocationListForWarehouseAndItemBatchPF";
          break;
        #endregion
        #region 4
        // Configured identically to the batch case above apart from QueryTypeEnum, the reader key
        // and ResourceName. A change to one of the pair usually belongs in both.
        case QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnBatchSAP:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnBatchSAP;
          model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
          model.BindField = "AbsEntry";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnBatchSAP);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.CardCode);
          model.AvailableParameters.Add(Parameters.BaseDocEntry);
          model.AvailableParameters.Add(Parameters.BaseDocLineNum);
          model.AvailableParameters.Add(Parameters.PickAbsEntry);
          model.AvailableParameters.Add(Parameters.PickLineNum);

          model.AvailableParameters.Add(Parameters.WhsCode);
          model.AvailableParameters.Add(Parameters.ItemCode);
          model.AvailableParameters.Add(Parameters.DistNumber);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnBatchSAP);
          model.ResourceName = "BinLocationListForWarehouseAndItemBatchSAP";
          break;
        #endregion
        #region 84
        // Same required columns and bind column as the batch variants. The parameter list stops at
        // ItemCode, without DistNumber.
        case QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnSerialPF:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnSerialPF;
          model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
          model.BindField = "AbsEntry";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnSerialPF);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.CardCode);
          model.AvailableParameters.Add(Parameters.BaseDocEntry);
          model.AvailableParameters.Add(Parameters.BaseDocLineNum);
          model.AvailableParameters.Add(Parameters.PickAbsEntry);
          model.AvailableParameters.Add(Parameters.PickLineNum);

          model.AvailableParameters.Add(Parameters.WhsCode);
          model.AvailableParameters.Add(Parameters.ItemCode);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnSerialPF);
          model.ResourceName = "BinLocationListForWarehouseAndItemSerialPF";
          break;
        #endregion
        #region 5
        // Identical to the serial case above except for the query type, the reader key and the
        // resource name.
        case QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnSerialSAP:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnSerialSAP;
          model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
          model.BindField = "AbsEntry";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnSerialSAP);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.CardCode);
          model.AvailableParameters.Add(Parameters.BaseDocEntry);
          model.AvailableParameters.Add(Parameters.BaseDocLineNum);
          model.AvailableParameters.Add(Parameters.PickAbsEntry);
          model.AvailableParameters.Add(Parameters.PickLineNum);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.AvailableParameters.Add(Parameters.ItemCode);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnSerialSAP);
          model.ResourceName = "BinLocationListForWarehouseAndItemSerialSAP";
          break;
        #endregion
        #region 6
        // Required fields and parameter list match the two serial variants exactly; only the query
        // type, reader key and resource name differ.
        case QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnNone:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnNone;
          model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
          model.BindField = "AbsEntry";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnNone);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.CardCode);
          model.AvailableParameters.Add(Parameters.BaseDocEntry);
          model.AvailableParameters.Add(Parameters.BaseDocLineNum);
          model.AvailableParameters.Add(Parameters.PickAbsEntry);
          model.AvailableParameters.Add(Parameters.PickLineNum);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.AvailableParameters.Add(Parameters.ItemCode);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BinLocationForWhsAndItemnNone);
          model.ResourceName = "BinLocationListForWarehouseAndItemNone";
          break;
        #endregion
        #region 8
        // These two item-list cases are the only ones in this method tied to
        // TransactionWMS.PickAndPack_Issue. The model and both reader calls use that value, so
        // their filters and SQL are read under it rather than under PickAndPack_Pick.
        case QueryTypeEnum.PickAndPack_Pick_AddNewInventoryItemListPF:
          model.TransactionWMS = TransactionWMS.PickAndPack_Issue;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_AddNewInventoryItemListPF;
          model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
          model.BindField = "ItemCode";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Issue, QueryTypeEnum.PickAndPack_Pick_AddNewInventoryItemListPF);
          // Only three case-specific parameters here: DocumentSeries, BaseDocEntry and WhsCode.
          // Unlike the sales-item cases, there is no CardCode or PickAbsEntry.
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.BaseDocEntry);
          model.AvailableParameters.Add(Parameters.WhsCode);

          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Issue, QueryTypeEnum.PickAndPack_Pick_AddNewInventoryItemListPF);
          model.ResourceName = "AddNewInventoryItemListPF";
          break;
        #endregion
        #region 86
        // Twin of the case above, with the same transaction, required column, bind column and
        // parameters. Only the query type, reader key and resource name change.
        case QueryTypeEnum.PickAndPack_Pick_AddNewInventoryItemListSAP:
          model.TransactionWMS = TransactionWMS.PickAndPack_Issue;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_AddNewInventoryItemListSAP;
          model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
          model.BindField = "ItemCode";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Issue, QueryTypeEnum.PickAndPack_Pick_AddNewInventoryItemListSAP);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.BaseDocEntry);
          model.AvailableParameters.Add(Parameters.WhsCode);

          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Issue, QueryTypeEnum.PickAndPack_Pick_AddNewInventoryItemListSAP);
          model.ResourceName = "AddNewInventoryItemListSAP";
          break;
        #endregion
        #region 82
        // Serial-number list: it binds on DistNumber rather than AbsEntry, although AbsEntry and
        // OnHandQty are still required columns.
        case QueryTypeEnum.PickAndPack_Pick_SerialListForWhsAndItemPF:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_SerialListForWhsAndItemPF;
          model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
          model.BindField = "DistNumber";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_SerialListForWhsAndItemPF);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.CardCode);
          model.AvailableParameters.Add(Parameters.BaseDocEntry);
          model.AvailableParameters.Add(Parameters.BaseDocLineNum);
          model.AvailableParameters.Add(Parameters.PickAbsEntry);
          model.AvailableParameters.Add(Parameters.PickLineNum);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.AvailableParameters.Add(Parameters.ItemCode);
          // BinAbsEntry is appended last here, after ItemCode, whereas the batch-list cases place
          // it before ItemCode. The order differs, but both lists hold the same first eight
          // parameters.
          model.AvailableParameters.Add(Parameters.BinAbsEntry);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_SerialListForWhsAndItemPF);
          model.ResourceName = "SerialListForWhsAndItemPF";
          break;
        #endregion
        #region 9
        // Twin of the serial list above; apart from the query type, reader key and resource name,
        // every member is set to the same values.
        case QueryTypeEnum.PickAndPack_Pick_SerialListForWhsAndItemSAP:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_SerialListForWhsAndItemSAP;
          model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
          model.BindField = "DistNumber";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_SerialListForWhsAndItemSAP);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.CardCode);
          model.AvailableParameters.Add(Parameters.BaseDocEntry);
          model.AvailableParameters.Add(Parameters.BaseDocLineNum);
          model.AvailableParameters.Add(Parameters.PickAbsEntry);
          model.AvailableParameters.Add(Parameters.PickLineNum);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.AvailableParameters.Add(Parameters.ItemCode);
          model.AvailableParameters.Add(Parameters.BinAbsEntry);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_SerialListForWhsAndItemSAP);
          model.ResourceName = "SerialListForWhsAndItemSAP";
          break;
        #endregion
        #region 11
        // Batch list: it adds a fourth required column, Loc, which its description allows to hold
        // either a bin code or a warehouse code. Like the serial lists, it binds on DistNumber.
        case QueryTypeEnum.PickAndPack_Pick_BatchListForWhsAndItemSAP:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_BatchListForWhsAndItemSAP;
          model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
          model.BindField = "DistNumber";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BatchListForWhsAndItemSAP);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.CardCode);
          model.AvailableParameters.Add(Parameters.BaseDocEntry);
          model.AvailableParameters.Add(Parameters.BaseDocLineNum);
          model.AvailableParameters.Add(Parameters.PickAbsEntry);
          model.AvailableParameters.Add(Parameters.PickLineNum);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.AvailableParameters.Add(Parameters.BinAbsEntry);
          model.AvailableParameters.Add(Parameters.ItemCode);
          // WMSSettingQueueByBatch and StatusBatchForTransaction are appended only in the two
          // batch-list cases, giving them eleven case-specific parameters, the longest list in
          // this method.
          model.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
          model.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BatchListForWhsAndItemSAP);
          model.ResourceName = "BatchListForWhsAndItemSAP";
          break;
        #endregion
        #region 10
        // Twin of the batch list above, with identical required columns and parameter order; only
        // the query type, reader key and resource name differ.
        case QueryTypeEnum.PickAndPack_Pick_BatchListForWhsAndItemPF:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_BatchListForWhsAndItemPF;
          model.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
          model.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
          model.BindField = "DistNumber";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BatchListForWhsAndItemPF);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.CardCode);
          model.AvailableParameters.Add(Parameters.BaseDocEntry);
          model.AvailableParameters.Add(Parameters.BaseDocLineNum);
          model.AvailableParameters.Add(Parameters.PickAbsEntry);
          model.AvailableParameters.Add(Parameters.PickLineNum);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.AvailableParameters.Add(Parameters.BinAbsEntry);
          model.AvailableParameters.Add(Parameters.ItemCode);
          model.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
          model.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_BatchListForWhsAndItemPF);
          model.ResourceName = "BatchListForWhsAndItemPF";
          break;
        #endregion
        #region 22
        // The customer list and the sales-order list append the same two parameters,
        // DocumentSeries and WhsCode. They differ in the required column and bind column: CardCode
        // here, DocEntry below.
        case QueryTypeEnum.PickAndPack_Pick_CustomerList:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_CustomerList;
          model.RequiredFields.Add(new KeyValuePair<string, string>("CardCode", "CardCode from OCRD"));
          model.BindField = "CardCode";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_CustomerList);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_CustomerList);
          model.ResourceName = "CustomerList";
          break;
        #endregion
        #region 32
        // Binds on DocEntry, the single required column, with a field count of 4.
        case QueryTypeEnum.PickAndPack_Pick_SalesOrderList:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_SalesOrderList;
          model.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "DocEntry from ORDR"));
          model.BindField = "DocEntry";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_SalesOrderList);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_SalesOrderList);
          model.ResourceName = "SalesOrderList";
          break;
        #endregion
        #region 44
        // SUList and SULocationsList append the same four parameters. These include BinCode, which
        // no other case in this method appends.
        case QueryTypeEnum.PickAndPack_Pick_SUList:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_SUList;
          model.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
          model.BindField = "Cde";
          // 6 is used only by this case.
          model.CountAvailableFields = 6;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_SUList);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.AvailableParameters.Add(Parameters.ItemCode);
          model.AvailableParameters.Add(Parameters.BinCode);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_SUList);
          model.ResourceName = "SUList";
          break;
        #endregion
        #region 7
        // SemaphorEnabled is appended first and appears in no other case here.
        // CountAvailableFields is 8, the highest value set in this method.
        case QueryTypeEnum.PickAndPack_Pick_DocumentTransferRequestList:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_DocumentTransferRequestList;
          model.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "Transfer Request Document DocEntry"));
          model.BindField = "DocEntry";
          model.CountAvailableFields = 8;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_DocumentTransferRequestList);
          model.AvailableParameters.Add(Parameters.SemaphorEnabled);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_DocumentTransferRequestList);
          model.ResourceName = "InventoryTransferRequestList";
          break;
        #endregion
        #region 85
        // Sales-item list: five case-specific parameters including CardCode and PickAbsEntry.
        // Unlike the pick-line cases, it has no BaseDocLineNum or PickLineNum.
        case QueryTypeEnum.PickAndPack_Pick_AddNewSalesItemListPF:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_AddNewSalesItemListPF;
          model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
          model.BindField = "ItemCode";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_AddNewSalesItemListPF);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.CardCode);
          model.AvailableParameters.Add(Parameters.BaseDocEntry);
          model.AvailableParameters.Add(Parameters.PickAbsEntry);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_AddNewSalesItemListPF);
          model.ResourceName = "AddNewSalesItemListPF";
          break;
        #endregion
        #region 23
        // Twin of the sales-item case above, configured with the same transaction, columns and
        // parameters.
        case QueryTypeEnum.PickAndPack_Pick_AddNewSalesItemListSAP:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_AddNewSalesItemListSAP;
          model.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
          model.BindField = "ItemCode";
          model.CountAvailableFields = 4;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_AddNewSalesItemListSAP);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.CardCode);
          model.AvailableParameters.Add(Parameters.BaseDocEntry);
          model.AvailableParameters.Add(Parameters.PickAbsEntry);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_AddNewSalesItemListSAP);
          model.ResourceName = "AddNewSalesItemListSAP";
          break;
        #endregion
        #region 79
        // Binds on Location, its single required column, and sets the field count to 2, a value no
        // other case uses.
        case QueryTypeEnum.PickAndPack_Pick_SULocationsList:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_SULocationsList;
          model.RequiredFields.Add(new KeyValuePair<string, string>("Location", "Bin Location"));
          model.BindField = "Location";
          model.CountAvailableFields = 2;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_SULocationsList);
          model.AvailableParameters.Add(Parameters.DocumentSeries);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.AvailableParameters.Add(Parameters.ItemCode);
          model.AvailableParameters.Add(Parameters.BinCode);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_SULocationsList);
          model.ResourceName = "SULocationsList";
          break;
        #endregion
        #region 97
        // The three first-location cases set no BindField, so the model keeps whatever value it
        // has after construction and AddBaseParameters. Each requires only BinCode and sets
        // CountAvailableFields to 1.
        case QueryTypeEnum.PickAndPack_Pick_FirstLocationForNonManagedItem:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_FirstLocationForNonManagedItem;
          model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
          model.CountAvailableFields = 1;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_FirstLocationForNonManagedItem);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.AvailableParameters.Add(Parameters.ItemCode);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_FirstLocationForNonManagedItem);
          model.ResourceName = "FirstLocationForNonManagedItem";
          break;
        #endregion
        #region 98
        // Beyond WhsCode and ItemCode, this case appends AllocUse, AdditionalColsInQuery and
        // OrderByQueryBatch, which no other case here uses.
        case QueryTypeEnum.PickAndPack_Pick_FirstLocationForBatchManagedItem:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_FirstLocationForBatchManagedItem;
          model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
          model.CountAvailableFields = 1;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_FirstLocationForBatchManagedItem);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.AvailableParameters.Add(Parameters.ItemCode);
          model.AvailableParameters.Add(Parameters.AllocUse);
          model.AvailableParameters.Add(Parameters.AdditionalColsInQuery);
          model.AvailableParameters.Add(Parameters.OrderByQueryBatch);
          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_FirstLocationForBatchManagedItem);
          model.ResourceName = "FirstLocationForBatchManagedItem";
          break;
        #endregion
        #region 99
        // Appends only WhsCode and ItemCode, the same parameter list as the non-managed
        // first-location case.
        case QueryTypeEnum.PickAndPack_Pick_FirstLocationForSerialManagedItem:
          model.TransactionWMS = TransactionWMS.PickAndPack_Pick;
          model.QueryTypeEnum = QueryTypeEnum.PickAndPack_Pick_FirstLocationForSerialManagedItem;
          model.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
          model.CountAvailableFields = 1;
          model.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_FirstLocationForSerialManagedItem);
          model.AvailableParameters.Add(Parameters.WhsCode);
          model.AvailableParameters.Add(Parameters.ItemCode);

          model.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, TransactionWMS.PickAndPack_Pick, QueryTypeEnum.PickAndPack_Pick_FirstLocationForSerialManagedItem);
          model.ResourceName = "FirstLocationForSerialManagedItem";
          break;
        #endregion
        #region default
        // Unlisted query types fall through with no reader call and no exception. Transaction,
        // query type, fields, SQL and resource name are left as construction and AddBaseParameters
        // set them, so callers cannot tell from the return alone that the type was not handled
        // here.
        default:
          break;
          #endregion
      }
      // Single exit for every branch, so a model is returned even when no case matched.
      return model;
    }
  }
}
