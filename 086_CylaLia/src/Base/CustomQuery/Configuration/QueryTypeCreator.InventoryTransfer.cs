/*
 * Turns one QueryTypeEnum value into a ready CustomQueryModel for a configurable lookup. The model
 * carries the columns a stored query must return, the column whose value is handed back, a field
 * count, the parameters the query may use, a resource name, and the stored filter and SQL text.
 * GetInventoryTransferQueryTypeModel creates the model, seeds it through AddBaseParameters, and
 * then a switch on the requested kind fills in everything else. Every matched case writes the
 * model's transaction and kind, then calls CustomQueryConfigReader.Manager twice over the given
 * connection, once for filter parameters and once for SQL, so each matched call makes exactly two
 * reads. Cases share no code, so a change to one lookup has to be repeated by hand in any twin
 * case.
 */
using CylaLia.Connection;
using CylaLia.Tools.CustomQuery;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.ExtraFieldSQL;
using System.Collections.Generic;

namespace CylaLia.Base.CustomQuery.Configuration
{
    public partial class QueryTypeCreator
    {
        /// <summary>
        /// Builds the query model for one lookup kind. The screen uses the required columns, the
        /// bound column and the offered parameters to run the user's stored query. If queryType
        /// matches no case, the model still comes back, but it carries only the base parameters, no
        /// required columns, no bound column, and whatever defaults CustomQueryModel gives for the
        /// transaction, SQL and resource name.
        /// </summary>
        public CustomQueryModel GetInventoryTransferQueryTypeModel(WMSConnection conn, QueryTypeEnum queryType)
        {
            // A new model is built on every call, so settings from one query kind cannot carry
            // over into another. The RequiredFields.Add and AvailableParameters.Add calls below
            // rely on a new CustomQueryModel already holding those collections, because this
            // method never assigns them.
            var result = new CustomQueryModel();

            // Runs before the switch, so every model, including one for an unmatched queryType,
            // starts with the base parameters. The per-case AvailableParameters.Add calls below
            // add to that list; they do not replace it.
            AddBaseParameters(result);

            // Within each case, TransactionWMS and QueryTypeEnum are assigned before the two
            // config reads, because those reads take the values from result. Moving a read above
            // those assignments would pass the defaults and load the wrong stored record.
            switch (queryType)
            {
                #region InventoryTransferDocumentInput

                // Same columns and parameters as InventoryTransferWarehousePicking below. The two
                // differ only in query kind and resource name, WarehouseList against
                // WarehouseListForItem, so each keeps its own stored configuration.
                case QueryTypeEnum.InventoryActionInputWarehouse:
                    // Nearly every case here, including the sales, pick list, document series and
                    // stock unit ones, is keyed by InventoryTransferPickingInput. Stored
                    // configuration is looked up by the pair of this transaction and the query
                    // kind, so changing the transaction here orphans existing saved queries.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    // Keep this value equal to the case label. The two reads below take the kind
                    // from result, not from queryType, so a mismatch would load the stored record
                    // of whatever kind is written here.
                    result.QueryTypeEnum = QueryTypeEnum.InventoryActionInputWarehouse;
                    // Each entry pairs a column name, the Key, with a description, the Value. Here
                    // the column is WhsCode and the description is Warehouse Code, and the Key is
                    // the name the stored query's result has to use.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    // In every case that sets BindField, its value equals the Key of one
                    // RequiredFields entry in the same case, so a query that returns all required
                    // columns also returns the bound one. Keep that pairing when renaming a
                    // column.
                    result.BindField = "WhsCode";
                    // CountAvailableFields differs by case: 1 for the first location queries, 2
                    // for the document series and stock unit locations, 4 for most lists, 6 for
                    // stock unit lists and pick lists, and 8 for transfer requests.
                    result.CountAvailableFields = 4;
                    // conn is used only by the two reads in each case. Neither read sits in a try
                    // block here, so an exception from the reader leaves this method and the
                    // caller gets no model at all.
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    // This is added after the base parameters from AddBaseParameters, not in place
                    // of them. For this kind, DocumentSeries is the only addition.
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    // This read takes the same two keys as the filter read, so the filter and the
                    // SQL text are looked up under one pair of transaction and kind.
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    // ResourceName is a literal that is set after both reads and passed to
                    // neither, so editing it changes no stored lookup. It also differs from the
                    // kind's name, because InventoryActionInputWarehouse maps to WarehouseList.
                    result.ResourceName = "WarehouseList";

                    // C# does not let control fall from one case into the next, so this break is
                    // required, and no two cases share assignments by falling through.
                    break;

                #endregion InventoryTransferDocumentInput

                #region InventoryTransferPicking

                // This is the twin of InventoryActionInputWarehouse. Nothing links the two cases,
                // so a change to columns or parameters made in one is not picked up by the other.
                case QueryTypeEnum.InventoryTransferWarehousePicking:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.InventoryTransferWarehousePicking;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("WhsCode", "Warehouse Code"));
                    result.BindField = "WhsCode";
                    result.CountAvailableFields = 4;
                    // The reads depend only on conn, TransactionWMS and QueryTypeEnum. Where they
                    // sit relative to RequiredFields, BindField and CountAvailableFields has no
                    // effect on which record is loaded.
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "WarehouseListForItem";

                    break;

                // Transfer request list: it binds on DocEntry and offers SemaphorEnabled,
                // DocumentSeries and WhsCode. It offers none of the item-level parameters, such as
                // ItemCode, BaseDocEntry or BaseDocLineNum.
                case QueryTypeEnum.InventoryTransferRequestListPicking:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.InventoryTransferRequestListPicking;
                    // The bound DocEntry identifies the chosen transfer request document, so a
                    // custom query must return that column under exactly this name.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DocEntry", "Transfer Request Document DocEntry"));
                    // DocEntry is bound here and in no other case of this method. The other list
                    // kinds hand back entry numbers through AbsEntry instead.
                    result.BindField = "DocEntry";
                    // Eight is the highest CountAvailableFields value set in this method. This is
                    // also the only case that offers SemaphorEnabled.
                    result.CountAvailableFields = 8;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.SemaphorEnabled);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    // WhsCode is offered here, while the two warehouse lookups above add only
                    // DocumentSeries to the base parameters.
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    // Like the filter read, this one ignores AvailableParameters, so the three
                    // additions above have no bearing on which stored SQL is returned.
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "InventoryTransferRequestList";

                    break;

                // The PF and SAP item lists are configured identically. Separate query kinds let
                // each have its own stored SQL and resource name.
                case QueryTypeEnum.AddNewInventoryItemListPFPick:
                    // Item list with ItemCode bound. It adds BaseDocEntry and WhsCode besides
                    // DocumentSeries, but not BaseDocLineNum, which the picking bin, serial and
                    // batch lists below all offer.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.AddNewInventoryItemListPFPick;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    // Both inventory item lists and the sales item list bind on ItemCode. No other
                    // case in this method does.
                    result.BindField = "ItemCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    // The resource name drops the Pick ending of the query kind, so
                    // AddNewInventoryItemListPFPick maps to AddNewInventoryItemListPF.
                    result.ResourceName = "AddNewInventoryItemListPF";

                    break;

                // SAP counterpart of the item list above. For this kind the model holds ItemCode
                // as its only required and bound column, a count of 4, and DocumentSeries,
                // BaseDocEntry and WhsCode on top of the base parameters.
                case QueryTypeEnum.AddNewInventoryItemListSAPPick:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.AddNewInventoryItemListSAPPick;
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

                // The batch bin lists offer DistNumber so a stored query can narrow bins to one
                // batch. The serial bin lists below do not offer it, and the None list offers
                // neither.
                case QueryTypeEnum.BinLocationListPickBatchPF:
                    // Five picking bin lists follow: batch PF and SAP, serial PF and SAP, and None
                    // PF. All of them require AbsEntry, BinCode and OnHandQty in that order, bind
                    // on AbsEntry and use a count of 4. They differ only in kind, resource name
                    // and whether DistNumber is offered.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.BinLocationListPickBatchPF;
                    // All three columns must be present in a custom query's result. AbsEntry is
                    // bound, while BinCode and OnHandQty are also required by name.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    result.BindField = "AbsEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    // BaseDocLineNum is added right after BaseDocEntry here and in every later
                    // list that offers both. The item lists above offer BaseDocEntry alone.
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    // DistNumber is the last parameter added, and only the two batch bin lists
                    // offer it. The serial lists below return DistNumber as a column instead of
                    // taking it as a parameter.
                    result.AvailableParameters.Add(Parameters.DistNumber);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "BinLocationListForWarehouseAndItemBatchPF";

                    break;

                // Worked example for this kind: the model comes back with three required columns,
                // BindField AbsEntry and CountAvailableFields 4. It holds the base parameters plus
                // six more ending in DistNumber, the filter and SQL read under the picking
                // transaction and this kind, and ResourceName
                // BinLocationListForWarehouseAndItemBatchSAP.
                case QueryTypeEnum.BinLocationListPickBatchSAP:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.BinLocationListPickBatchSAP;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    result.BindField = "AbsEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.AvailableParameters.Add(Parameters.DistNumber);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "BinLocationListForWarehouseAndItemBatchSAP";

                    break;

                // Serial bin list: it has the same columns, binding and count as the batch bin
                // lists above. Its parameters stop at ItemCode, so it adds five to the base ones
                // instead of six.
                case QueryTypeEnum.BinLocationListPickSerialPF:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.BinLocationListPickSerialPF;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    result.BindField = "AbsEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "BinLocationListForWarehouseAndItemSerialPF";

                    break;

                // SAP twin of the serial bin list above. Only the kind and the resource name
                // differ.
                case QueryTypeEnum.BinLocationListPickSerialSAP:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.BinLocationListPickSerialSAP;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    result.BindField = "AbsEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "BinLocationListForWarehouseAndItemSerialSAP";

                    break;

                // The resource name ends in None without a PF suffix, unlike the batch and serial
                // bin lists, which have PF and SAP pairs.
                case QueryTypeEnum.BinLocationListPickNonePF:
                    // The parameters this case adds, DocumentSeries, BaseDocEntry, BaseDocLineNum,
                    // WhsCode and ItemCode, match those of the two serial bin lists exactly.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.BinLocationListPickNonePF;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    result.BindField = "AbsEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "BinLocationListForWarehouseAndItemNone";

                    break;

                // Binds on DistNumber, the serial number, not on AbsEntry, although AbsEntry is
                // also required. BinAbsEntry is offered so the list can be limited to one bin.
                case QueryTypeEnum.SerialListForWhsAndItemPF:
                    // Serial list: like the bin lists it has three required columns, but
                    // DistNumber comes first. Its AbsEntry entry carries a different description
                    // from the bin lists' AbsEntry, although the column name is the same.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.SerialListForWhsAndItemPF;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    // OnHandQty is required in all serial, batch and picking bin lists and in the
                    // warehouse bin list. Its description varies among quantity on bin, plain
                    // quantity, quantity on batch in bin and quantity on batch.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    // BinAbsEntry is offered by both serial lists, both plain batch lists and the
                    // SAP next-bin list. None of the five picking bin lists offers it.
                    result.AvailableParameters.Add(Parameters.BinAbsEntry);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "SerialListForWhsAndItemPF";

                    break;

                // SAP twin of the serial list above. It has the same three columns in the same
                // order, DistNumber as the bound column, and six added parameters.
                case QueryTypeEnum.SerialListForWhsAndItemSAP:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.SerialListForWhsAndItemSAP;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OSRN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OSRN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.BinAbsEntry);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "SerialListForWhsAndItemSAP";

                    break;

                // Plain batch list. Its four required columns are the most any case here asks for.
                // Only the other plain batch list and the two with-bin lists ask for as many.
                case QueryTypeEnum.BatchListForWhsAndItemSAP:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.BatchListForWhsAndItemSAP;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    // Loc is described as either a bin code or a warehouse code. The query must
                    // fill it for both bin-managed and non-bin-managed warehouses.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.BinAbsEntry);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    // WMSSettingQueueByBatch and StatusBatchForTransaction are added, in this
                    // order, by all six batch lists: plain, next-bin and with-bin, each in SAP and
                    // PF form. No other case adds them.
                    result.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    result.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    // For the batch and serial lists, the resource name is the query kind's name
                    // unchanged.
                    result.ResourceName = "BatchListForWhsAndItemSAP";

                    break;

                // The PF batch list adds RevisionPickingBasedOnBaseDoc, which the SAP variant
                // above does not offer. Apart from that, the two carry the same columns and
                // parameters.
                case QueryTypeEnum.BatchListForWhsAndItemPF:
                    // PF plain batch list. It adds DocumentSeries, BaseDocEntry, BaseDocLineNum,
                    // WhsCode, BinAbsEntry, ItemCode, the two batch settings and
                    // RevisionPickingBasedOnBaseDoc: nine in all, as many as any case in this
                    // method.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.BatchListForWhsAndItemPF;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode or WhsCode"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.BinAbsEntry);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    result.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    // Only the PF plain and PF with-bin batch lists add this parameter. The PF
                    // next-bin list does not, so the PF lists are not uniform on it.
                    result.AvailableParameters.Add(Parameters.RevisionPickingBasedOnBaseDoc);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "BatchListForWhsAndItemPF";

                    break;

                // The SAP variant of this next bin list offers both BinEnabled and BinAbsEntry.
                // The PF variant below offers BinEnabled but not BinAbsEntry.
                case QueryTypeEnum.BatchNextBinListForWhsAndItemFilteredSAP:
                    // BinEnabled is offered by the two next-bin lists and the two with-bin lists
                    // and by no other kind. This SAP next-bin list also reaches nine added
                    // parameters, because it keeps BinAbsEntry.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.BatchNextBinListForWhsAndItemFilteredSAP;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    // The description says quantity on the batch, not on the batch in a bin,
                    // unlike the other batch lists. No Loc column is required here.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.BinEnabled);
                    result.AvailableParameters.Add(Parameters.BinAbsEntry);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    result.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "BatchNextBinListForWhsAndItemFilteredSAP";

                    break;

                // PF next-bin list: three required columns with no Loc, DistNumber as the bound
                // column, and eight added parameters, one fewer than its SAP twin.
                case QueryTypeEnum.BatchNextBinListForWhsAndItemFilteredPF:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.BatchNextBinListForWhsAndItemFilteredPF;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.BinEnabled);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    result.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "BatchNextBinListForWhsAndItemFilteredPF";

                    break;

                // Loc must be a bin code here, unlike the plain batch list, where it may also be a
                // warehouse code. BinAbsEntry is not offered, but BinEnabled is.
                case QueryTypeEnum.BatchWithBinListForWhsAndItemSAP:
                    // With-bin batch list: four required columns like the plain batch list, but
                    // its added parameters swap BinAbsEntry for BinEnabled, giving eight in all
                    // for this SAP form.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.BatchWithBinListForWhsAndItemSAP;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode from OBIN"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.BinEnabled);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    result.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "BatchWithBinListForWhsAndItemSAP";

                    break;

                // As with the plain batch lists, only the PF variant offers
                // RevisionPickingBasedOnBaseDoc.
                case QueryTypeEnum.BatchWithBinListForWhsAndItemPF:
                    // PF with-bin list: the SAP form's eight parameters plus
                    // RevisionPickingBasedOnBaseDoc, nine in all.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.BatchWithBinListForWhsAndItemPF;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("DistNumber", "DistNumber from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBTN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on batch in bin"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Loc", "BinCode from OBIN"));
                    result.BindField = "DistNumber";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.BinEnabled);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.AvailableParameters.Add(Parameters.WMSSettingQueueByBatch);
                    result.AvailableParameters.Add(Parameters.StatusBatchForTransaction);
                    result.AvailableParameters.Add(Parameters.RevisionPickingBasedOnBaseDoc);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "BatchWithBinListForWhsAndItemPF";

                    break;

                #endregion InventoryTransferPicking

                #region InventoryTransferPutAway

                // Offers both WhsCode and ToWhsCode, so a put-away query can tell the source
                // warehouse from the target warehouse. PutAwaySelectedBinAbs carries the bin
                // already chosen.
                case QueryTypeEnum.BinLocationListToWarehouse:
                    // Put-away bin list: only AbsEntry is required here, while the picking bin
                    // lists also require BinCode and OnHandQty. BaseDocEntry is offered without
                    // BaseDocLineNum.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.BinLocationListToWarehouse;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OBIN"));
                    result.BindField = "AbsEntry";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    // ToWhsCode and PutAwaySelectedBinAbs appear in no other case of this method.
                    result.AvailableParameters.Add(Parameters.ToWhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.AvailableParameters.Add(Parameters.PutAwaySelectedBinAbs);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    // The resource name inserts For into the kind's name, so
                    // BinLocationListToWarehouse maps to BinLocationListForToWarehouse.
                    result.ResourceName = "BinLocationListForToWarehouse";

                    break;

                // Offers StockTransferDocEntry rather than BaseDocEntry, unlike the picking lists.
                case QueryTypeEnum.SuListPutAwayFromWarehouse:
                    // Stock unit list: like ExistingSUList it binds on Cde with a count of 6. It
                    // also offers DocumentSeries and StockTransferDocEntry, which ExistingSUList
                    // does not.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.SuListPutAwayFromWarehouse;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                    result.BindField = "Cde";
                    // Stock unit lists use 6 here and in ExistingSUList.
                    result.CountAvailableFields = 6;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    // StockTransferDocEntry is added by this case alone.
                    result.AvailableParameters.Add(Parameters.StockTransferDocEntry);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    // BinCode is offered as a parameter only by the three stock unit lookups: this
                    // one, SULocationsList and ExistingSUList.
                    result.AvailableParameters.Add(Parameters.BinCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    // The short name SUList does not follow the query kind's name. SULocationsList
                    // and ExistingSUList, by contrast, reuse their kind names unchanged.
                    result.ResourceName = "SUList";

                    break;

                // Project list: PrjCode is the only required and bound column. Just DocumentSeries
                // and WhsCode are added, the smallest set in the put-away group.
                case QueryTypeEnum.ProjectListForPutAwayInput:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.ProjectListForPutAwayInput;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("PrjCode", "Project Code"));
                    result.BindField = "PrjCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "ProjectList";

                    break;

                #endregion InventoryTransferPutAway

                #region Sales

                // This sales item list is still keyed by InventoryTransferPickingInput, so its
                // stored configuration sits with the transfer picking records. It is the only case
                // offering CardCode and PickAbsEntry.
                case QueryTypeEnum.AddNewSalesItemListPFPick:
                    // Its required column, binding and count match those of the inventory item
                    // lists. Its parameters add CardCode and PickAbsEntry alongside
                    // DocumentSeries, BaseDocEntry and WhsCode.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.AddNewSalesItemListPFPick;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("ItemCode", "ItemCode from OITM"));
                    result.BindField = "ItemCode";
                    result.CountAvailableFields = 4;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.CardCode);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.PickAbsEntry);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    // This resource name drops Pick from the kind's name, like those of the two
                    // inventory item lists.
                    result.ResourceName = "AddNewSalesItemListPF";

                    break;

                #endregion Sales

                #region Common with GroupRadioButtons

                // Warehouse bin list: it has the same required columns and the same added
                // parameters as the serial and None picking bin lists. It differs in binding on
                // BinCode and in reading its stored configuration under None.
                case QueryTypeEnum.BinLocationListWarehouse:
                    // The model still reports the picking transaction, although neither read in
                    // this case uses it.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.BinLocationListWarehouse;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry Bin Location"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "BinCode FROM OBIN"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("OnHandQty", "Quantity available on bin"));
                    // Unlike the other bin lists, which bind on AbsEntry, this one binds on
                    // BinCode. Callers of this kind therefore receive the bin code string, not the
                    // numeric entry.
                    result.BindField = "BinCode";
                    result.CountAvailableFields = 4;
                    // The stored filter is read under TransactionWMS.None, not under
                    // result.TransactionWMS. So this bin list shares one stored filter and query
                    // text with every screen that reads this query kind under None. Changing the
                    // key to InventoryTransferPickingInput would stop loading any configuration
                    // already saved under None.
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.None, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.BaseDocEntry);
                    result.AvailableParameters.Add(Parameters.BaseDocLineNum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    // Must use the same None key as the filter read above. Otherwise the query
                    // text and the filter would come from two different stored records.
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.None, result.QueryTypeEnum);
                    result.ResourceName = "BinLocationListForWarehouse";

                    break;

                #endregion Common with GroupRadioButtons

                #region SU

                // Stock unit locations: it requires and binds Location, a column name no other
                // case uses. It has a count of 2 and offers WhsCode, ItemCode and BinCode besides
                // DocumentSeries.
                case QueryTypeEnum.SULocationsList:
                    // The model is tagged StockUnits, but both reads below use
                    // InventoryTransferPickingInput. The stored filter and SQL for this list live
                    // under the picking transaction, while the model reports the stock unit
                    // transaction.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.StockUnits;
                    // The kind is still taken from the case label, so both reads use
                    // result.QueryTypeEnum even though their transaction differs from
                    // result.TransactionWMS.
                    result.QueryTypeEnum = QueryTypeEnum.SULocationsList;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Location", "Bin Location"));
                    result.BindField = "Location";
                    result.CountAvailableFields = 2;
                    // The picking transaction is passed here on purpose instead of
                    // result.TransactionWMS. Passing StockUnits would look up a different stored
                    // record.
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.AvailableParameters.Add(Parameters.BinCode);
                    // Keep this key in step with the filter read above. Both use
                    // InventoryTransferPickingInput, not the StockUnits value set on the model.
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput, result.QueryTypeEnum);
                    result.ResourceName = "SULocationsList";

                    break;

                // Unlike most cases, DocumentSeries is not offered here. Only the warehouse, item
                // and bin code are available to the stored query.
                case QueryTypeEnum.ExistingSUList:
                    // It has the same required column, binding and count as the put-away stock
                    // unit list, so a stored query that returns Cde meets the column needs of
                    // either kind. Only the offered parameters differ.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.ExistingSUList;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Cde", "SU Code"));
                    result.BindField = "Cde";
                    result.CountAvailableFields = 6;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.AvailableParameters.Add(Parameters.BinCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "ExistingSUList";

                    break;

                #endregion SU

                #region PickList

                // Pick list lookup: AbsEntry is bound, and only DocumentSeries and WhsCode are
                // added, with no item or base document parameters.
                case QueryTypeEnum.InventoryTransferPickLists:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.InventoryTransferPickLists;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("AbsEntry", "AbsEntry from OPKL"));
                    // Status and BaseObject are required as column names whose data is to be
                    // translated. A custom query must keep these exact aliases, or those columns
                    // cannot be found by name.
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Status", "Column name with Status data to translate"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BaseObject", "Column name with BaseObject data to translate"));
                    result.BindField = "AbsEntry";
                    result.CountAvailableFields = 6;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "InventoryTransferPickLists";

                    break;

                #endregion PickList

                #region DocumentSeries

                // Document series lookup: Series is bound, and SeriesName is also required.
                // SeriesObjectCode is offered by this case alone.
                case QueryTypeEnum.DocumentSeries:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.DocumentSeries;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("Series", "Series Code"));
                    result.RequiredFields.Add(new KeyValuePair<string, string>("SeriesName", "Series Name"));
                    result.BindField = "Series";
                    result.CountAvailableFields = 2;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    // The document series lookup also offers the DocumentSeries parameter,
                    // alongside SeriesObjectCode.
                    result.AvailableParameters.Add(Parameters.DocumentSeries);
                    result.AvailableParameters.Add(Parameters.SeriesObjectCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "DocumentSeries";

                    break;

                #endregion DocumentSeries

                #region FirstLocation

                // The first location queries set no BindField, so it keeps its default value. They
                // require only BinCode, with a count of 1.
                case QueryTypeEnum.FirstLocationForNonManagedItem:
                    // Non-managed first location: one required BinCode column and a count of 1.
                    // Unlike most kinds in this method, it does not offer DocumentSeries.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.FirstLocationForNonManagedItem;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    result.CountAvailableFields = 1;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "FirstLocationForNonManagedItem";

                    break;

                case QueryTypeEnum.FirstLocationForBatchManagedItem:
                    // Batch-managed first location: it has the same column and count as the
                    // non-managed one, but five added parameters instead of two.
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.FirstLocationForBatchManagedItem;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    result.CountAvailableFields = 1;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    // Only the batch-managed variant offers AllocUse, AdditionalColsInQuery and
                    // OrderByQueryBatch. The non-managed and serial variants offer only the
                    // warehouse and item.
                    result.AvailableParameters.Add(Parameters.AllocUse);
                    // AllocUse, AdditionalColsInQuery and OrderByQueryBatch are offered by no
                    // other case in this whole method, not just among the first location lookups.
                    result.AvailableParameters.Add(Parameters.AdditionalColsInQuery);
                    result.AvailableParameters.Add(Parameters.OrderByQueryBatch);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "FirstLocationForBatchManagedItem";

                    break;

                // Serial-managed first location: it has the same shape as the non-managed lookup.
                // Only the kind and the resource name differ.
                case QueryTypeEnum.FirstLocationForSerialManagedItem:
                    result.TransactionWMS = CylaLia.Tools.Documents.TransactionWMS.InventoryTransferPickingInput;
                    result.QueryTypeEnum = QueryTypeEnum.FirstLocationForSerialManagedItem;
                    result.RequiredFields.Add(new KeyValuePair<string, string>("BinCode", "Bin Location Code"));
                    result.CountAvailableFields = 1;
                    result.FilterParameters = CustomQueryConfigReader.Manager.ReadFilterParameters(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.AvailableParameters.Add(Parameters.WhsCode);
                    result.AvailableParameters.Add(Parameters.ItemCode);
                    result.SQLValue = CustomQueryConfigReader.Manager.ReadValueSQL(conn, result.TransactionWMS, result.QueryTypeEnum);
                    result.ResourceName = "FirstLocationForSerialManagedItem";

                    break;

                    #endregion FirstLocation
            }

            // Returned even when no case matched; see the method comment for what such a model
            // holds.
            return result;
        }
    }
}
