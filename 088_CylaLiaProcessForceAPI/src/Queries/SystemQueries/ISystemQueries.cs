/*
 * Declares a broad system query contract. It covers restoring item and batch details, templates
 * and defaults for fields, free stock and batch ordering, FIFO and journal data, resource time
 * bookings, substitutes, branches, countries, table checks and the closing of pick documents.
 * Members return CTRecordsets, typed collections, scalars or nothing. Each member takes a token
 * string first. Several members return void, so their signatures report nothing back to the
 * caller. The pick-document members at the end come in receipt and order pairs that work on arrays
 * of document entries.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public interface ISystemQueries
    {
        /// <summary>
        /// Overload pair: one without an item filter, one narrowed by ItemCode.
        /// GetItemsToRestoreItemDetailsInventory further down is a separate member, not a third
        /// overload.
        /// </summary>
        CTRecordset GetItemsToRestoreItemDetails(string Token);
        CTRecordset GetItemsToRestoreItemDetails(string Token, string ItemCode);

        /// <summary>
        /// Returns nothing. The caller names the table through tableName.
        /// </summary>
        void RestoreItemDetailsRemoveOldData(string token, string tableName);

        /// <summary>
        /// The batch detail lookups identify a batch by ItemCode plus an int SysNumber.
        /// GetBatchAllDetails below uses a DistNumber string instead.
        /// </summary>
        CTRecordset GetAlreadyDefinedAdditionaBatchDetails(string Token, string ItemCode, int SysNumber);

        CTRecordset GetItemDetailsExistsForBatch(string Token, string ItemCode, int SysNumber);

        CTRecordset GetBatchTemplateDetails(string Token, string ItemCode);

        CTRecordset GetBatchAllDetails(string Token, string ItemCode, string DistNumber);

        CTRecordset GetBaseTypeForbatch(string Token, string ItemCoe, int SysNumber);

        CTRecordset GetBatchesToCreateAddtitemCodes(string Toke, int DocEntry, int docType);

        CTRecordset FindBatchTampate(string Token, string ItemCode);

        CTRecordset FindSerialTemplate(string Token, string ItemCode);

        CTRecordset EnablePostResourceConfirmation(string token);

        CTRecordset GetDefaultValueForFields(string token, string TableID);

        CTRecordset GetTypesOfListOfFields(string token, string TableID, List<string> aliases);

        CTRecordset GetDefaultValueForField(string token, string TableID, string AliasID);

        CTRecordset GetTableColumns(string Token, string TableID);

        CTRecordset GetTransValueFormOITM(string Token, int CreatedBy, string TransType);

        CTRecordset GetDynamicCostForReceipt(string Token, int MorEntry, int ItemBackFlushEntry, int CPSCRDocEntry);

        /// <summary>
        /// The Sum members mirror the row members below for plain, batch and serial stock. In the
        /// batch pair, revision comes before whsCode in the sum form but after it in the row form,
        /// so positional calls must not be copied between them.
        /// </summary>
        CTRecordset GetSumFreeItems(string Token, string itemcode, string whsCode);

        CTRecordset GetSumFreeBatchItems(string Token, string itemcode, string revision, string whsCode);

        CTRecordset GetSumFreeSerialItems(string Token, string itemcode, string whsCode);

        CTRecordset GetFreeItems(string Token, string itemcode, string whsCode);

        CTRecordset GetFreeBatchItems(string Token, string itemcode, string whsCode, string revision);

        CTRecordset GetFreeSerialItems(string Token, string itemcode, string whsCode);

        /// <summary>
        /// Both batch-ordering members take the same item, warehouse and revision arguments and
        /// differ only in the order rule their names give.
        /// </summary>
        CTRecordset GetBatchesInFEFOOrder(string token, string ItemCode, string WhsCode, string revision);

        CTRecordset GetBatchesInFMFOOrder(string token, string ItemCode, string WhsCode, string revision);

        CTRecordset GetWhsJournal(string Tokne, string TransType, int DocEntry);

        /// <summary>
        /// The maintenance order variant further down takes exactly the same arguments in the same
        /// order.
        /// </summary>
        CTRecordset GetFifoLayersForCorrection(string Token, int DocEntry, string OperType, int OperEntry, int OperLine);

        CTRecordset GetFifoLayersForCorrectionMaintenanceOrder(string Token, int DocEntry, string OperType, int OperEntry,
            int OperLine);

        CTRecordset GetAdtJeForCompicatedTypes(string Token);

        CTRecordset GetCostCentres(string Token, string ocrCode);

        CTRecordset GetSeriesNameForJE(string Token, int TransId);

        CTRecordset GetUpdatePaymentDocumentAdditionalJournalEntries(string Token, string TableName, int DocNum);

        /// <summary>
        /// The booking members take WorkingHours as a double with a TimeType and a resource code.
        /// This one adds BaseLineNum and BaseEntry, the no-resource variant takes a CostType
        /// instead, and the adjustment variant takes BaseLine and BaseEntry.
        /// </summary>
        CTRecordset
            OperationTimeRecordingBookings(string Token, double WorkingHours, string TimeType, string RscCode,
                int BaseLineNum, int BaseEntry);
        CTRecordset OperationTimeRecordingBookingsWithNoRscInMor(string Token, double WorkingHours, string TimeType, string RscCode,
            string CostType);

        /// <summary>
        /// Returns int pairs for the given document entries rather than a recordset.
        /// </summary>
        List<Tuple<int, int>>
            GetAllResourcesFromMOR16ThatAreInactive(string Token, List<int> docEntries);

        CTRecordset OperationAdjustmentTimeRecordingBookings(string Token, double WorkingHours, string TimeType,
            string RscCode, int BaseLine, int BaseEntry);

        CTRecordset GetResourceWIPAcct(string Token, int BaseEntry, int BaseLine, string RscCode);

        CTRecordset GetCostForResourceLine(string Token, int BaseLineNum, int BaseEntry, double WorkingHours,
            string TimeType);

        CTRecordset GetDataForRestoreAdditionaBatchDetails(string token);

        /// <summary>
        /// The zero-run-time checks come in two kinds. The recordset members take only the token;
        /// the bool members are narrowed to one docEntry or one bomCode.
        /// </summary>
        CTRecordset IsThereAnyResourceWithRunTimeZeroAtMor(string token);

        bool IsThereAnyResourceWithRunTimeZeroAtSpecMor(string token, int docEntry);

        bool IsThereAnyResourceWithRunTimeZeroAtSpecBom(string token, string bomCode);

        CTRecordset IsThereAnyResourceWithRunTimeZeroAtBom(string token);

        void BatchInherienceUpdate(string Token);

        CTRecordset GetGlobalBatchSettings(string Token, string ItemCode);

        CTRecordset GetMissingBatchesForProdReceipt(string Token, int PickOrderDocEntry);

        CTRecordset RestoreBatchDetails(string Token);

        CTRecordset RestoreBatchDetailsByAbsEntry(string Token, int absEntry);

        CTRecordset ReplicateBatchDetails(string Token);

        CTRecordset GetFirstBOMToOpen(string Token, string ItemCode);

        /// <summary>
        /// The ByType variant below takes the same document entry and line numbers plus a Type
        /// string.
        /// </summary>
        CTRecordset GetResourceBookedTime(string Token,
            int DocEntry, IEnumerable<int> LineNums);

        CTRecordset GetResourceBookedTimeByType(string Token,
            int DocEntry, IEnumerable<int> LineNums,
            string Type);

        CTRecordset UpdateItemDescOnBOM(string Token, string ItemCode);

        CTRecordset UpdateItemDescOnBOMAll(string Token);

        CTRecordset GetItemBatchQueue(string Token, string ItemCode);

        Dictionary<string, string> GetOprNamesForCodes(string token, IEnumerable<string> ocrCodes);

        /// <summary>
        /// Both return a string-to-double map. The batch form identifies the batch by DistNumber,
        /// the serial form by an int SysNumber.
        /// </summary>
        Dictionary<string, double> GetBatchQuantity(string token, string ItemCode, string DistNumber);

        Dictionary<string, double> GetSerialNumberQuantity(string token, string ItemCode, int SysNumber);

        List<int> GetSerialNumbersFromWarehouse(string token, string ItemCode, string WhsCode);

        /// <summary>
        /// The close lookups return lists of int entries for one MorEntry. The NotPicked variants
        /// also take a sequence of PorDocEntry values.
        /// </summary>
        List<int> PickReceiptsToClose(string Token, int MorEntry);

        List<int> PickOrdersToClose(string Token, int MorEntry);

        List<int> PickReceiptNotPicked(string Token, int MorEntry, IEnumerable<int> PorDocEntry);

        List<int> PickOrdersNotPicked(string Token, int MorEntry, IEnumerable<int> PorDocEntry);

        List<int> GetOpenSalesOrderForItems(string Token, IEnumerable<string> Items);
        DateTime GetMinClosingDateForMor(string Token, int Docentry);

        CTRecordset GetProductionAccounts(string Token, string ParentItemCode, string ParentWhsCode,
            string ComponentItemCode, string ComponentWhsCode);

        CTRecordset MorReferencesToRemove(string Token, string DocEntry);
        CTRecordset GetMorLinesToUnlock(string Token, IEnumerable<int> docentrys);

        CTRecordset GetExpiryDateType(string Token, string ItemCode);

        CTRecordset GetExpiryDateTemplate(string Token, string ItemCode);

        /// <summary>
        /// This overload takes only item and revision. The one below adds BOM item and revision, a
        /// date, the order id and line, a ManufacturingComponentType and a warehouse.
        /// </summary>
        CTRecordset GetSubstituteItems(string Token, string ItemCode, string Revision);

        CTRecordset GetSubstituteItems(string Token, string itemCode, string itemRevCode, string bomItemCode, string bomRevCode, DateTime date, int manOrderId, ManufacturingComponentType substituteType, int manOrderLineNo, string whsCode);

        /// <summary>
        /// GetSubstituteRevision and GetSubstituteRatio take the original item and revision plus
        /// the replacement item. The ratio lookup also takes the replacement revision.
        /// </summary>
        CTRecordset GetSubstituteRevision(string Token, string originalItemCode, string originalRevision,
            string ReplacementItemCode);

        CTRecordset GetSubstituteRatio(string Token, string originalItemCode, string originalRevision,
            string ReplacementItemCode, string ReplacementRevision);

        CTRecordset GetMatchingBomCodes(string Token, string itemCode, string itemRevCode);

        CTRecordset GetMorBranch(string Token, int DocEntry);

        CTRecordset GetMaintenanceOrderBranch(string Token, int DocEntry);

        /// <summary>
        /// Both branch lookups for BOMs take an IList of BOM codes, so several codes go in one
        /// call.
        /// </summary>
        CTRecordset GetBranchesForBOMS(string Token, IList<string> bomcodes);

        CTRecordset GetBranchesForBOMSBacflush(string Token, IList<string> bomcodes);

        double GetYieldForResource(string Token, int DocEntry, int LineNum);

        CTRecordset GetWhsInfo(string Token, string ItemCode, string WhsCode);

        CTRecordset MORUpdateValuesAddition(string Token, int DocEntry);

        /// <summary>
        /// Takes a sequence of item codes and returns a single string rather than a recordset.
        /// </summary>
        string MORItemsValuationMethodValidation(string Token, IEnumerable<string> itemcodes);

        CTRecordset MORSubcontactingItemsInOpenPurchaseOrderOrRequestLines(string token, int docEntry, int lineNum);

        CTRecordset MORUpdateValuesSubstraction(string Token, string DocEntry);
        

        CTRecordset GetBatchSerialDocumentInfo(string Token, int DocEntry, int DocType, int DocLine);

        CTRecordset GetCountiresList(string Token);

        CTRecordset GetRevisionFromGoodsReceiptDoc(string Token, int DocEntry);

        CTRecordset GetRevisionFromGoodsReceiptPODoc(string Token, int DocEntry);

        void UpdateGRPODocumentReferences(string Token, int DocEntry);

        string GetCountryName(string Token, string CountryCode);

        string GetCountryCode(string Token, string CountryName);

        bool IsPahtomMaterial(string Token, string itemCode, string revison);

        void RestoreAutoCloseTask(string Token);

        void FixBOM16Tools(string Token);

        CTRecordset GetItemsToRestoreItemDetailsInventory(string Token);

        CTRecordset GetBatchGenerationSettingsForItem(string Token, string ItemCode);

        CTRecordset GetMORsWithBatchCreateSettings(string Token);

        CTRecordset GetOffsetAccounts(string Token, string RscCode);

        CTRecordset GetLinesForProfitAndLossJorunalEntry(string Token, int docEntry, string docType);

        /// <summary>
        /// The table check takes a schemaName as well as tableName. The two GetDuplicatedULineNums
        /// members return strings.
        /// </summary>
        CTRecordset CheckTableExistQuery(string Token, string tableName, string schemaName);
        string GetDuplicatedULineNumsObj(string Token);
        string GetDuplicatedULineNumsLogs(string Token);

        CTRecordset GetMORDataFromProductionOrder(string Token, int oworDocEntry);

        CTRecordset GetPFObjectCodes(string Token);

        /// <summary>
        /// The close pair takes a timeStamp along with the entry arrays. The update,
        /// remove-picked-items and remove-relations pairs take only the arrays. The log pair takes
        /// one docEntry and a userSign instead of an array.
        /// </summary>
        void ClosePickReceipts(string Token, int[] DocEntries, DateTime timeStamp);

        void ClosePickOrders(string Token, int[] DocEntries, DateTime timeStamp);

        void UpdatePickReceiptsReqItems(string Token, int[] DocEntries);

        void UpdatePickOrdersReqItems(string Token, int[] DocEntries);

        void RemovePickReceiptPickedItems(string Token, int[] DocEntries);

        void RemovePickOrderPickedItems(string Token, int[] DocEntries);

        void RemovePickReceiptRelations(string Token, int[] DocEntries);

        void RemovePickOrderRelations(string Token, int[] DocEntries);

        void CreateLogForPickReceipts(string Token, int docEntry, int userSign);

        void CreateLogForPickOrders(string Token, int docEntry, int userSign);
    }
}
