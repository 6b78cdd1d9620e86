/*
 * Declares queries for batch and serial details, free stock, FEFO and FMFO batch order, FIFO layer
 * correction, production order values and closing, resource time bookings and cost, substitutes,
 * branches and countries. Every member takes a token string as its first argument. Most members
 * return a CTRecordset; the others return dictionaries, integer lists, a DateTime, a double, a
 * string or a bool. GetProductionAccounts has the same signature as the member of that name in
 * IQueries.
 */
using CylaLia.Core2.DI.Database;
using System.Collections.Generic;

namespace CylaLia.Core2.Queries.SystemQueries
{

    public interface ISystemQueries
    {
        //Rebuild Item Details
        CTRecordset GetItemsToRestoreItemDetails(string Token);

        /// <summary>
        /// Batches are addressed here by item code and an int SysNumber, whereas GetBatchAllDetails
        /// and GetBatchQuantity take a DistNumber string.
        /// </summary>
        CTRecordset GetAlreadyDefinedAdditionaBatchDetails(string Token, string ItemCode, int SysNumber);

        CTRecordset GetItemDetailsExistsForBatch(string Token, string ItemCode, int SysNumber);

        CTRecordset GetBatchTemplateDetails(string Token, string ItemCode);

        CTRecordset GetBatchAllDetails(string Token, string ItemCode, string DistNumber);

        CTRecordset GetBaseTypeForbatch(string Token, string ItemCoe, int SysNumber);

        /// <summary>
        /// docType is an int here, while GetWhsJournal takes its TransType as a string.
        /// </summary>
        CTRecordset GetBatchesToCreateAddtitemCodes(string Toke, int DocEntry, int docType);

        CTRecordset FindBatchTampate(string Token, string ItemCode);

        CTRecordset FindSerialTemplate(string Token, string ItemCode);

        CTRecordset EnablePostResourceConfirmation(string token);

        CTRecordset GetDefaultValueForFields(string token, string TableID);

        /// <summary>
        /// Takes the aliases as a List, so one call covers several fields of a table, unlike
        /// GetDefaultValueForField, which takes a single AliasID.
        /// </summary>
        CTRecordset GetTypesOfListOfFields(string token, string TableID, List<string> aliases);

        CTRecordset GetDefaultValueForField(string token, string TableID, string AliasID);

        CTRecordset GetTableColumns(string Token, string TableID);

        CTRecordset GetTransValueFormOITM(string Token, int CreatedBy, string TransType);

        CTRecordset GetDynamicCostForReceipt(string Token, int MorEntry, int ItemBackFlushEntry, int CPSCRDocEntry);

        CTRecordset GetSumFreeItems(string Token, string itemcode, string whsCode);

        /// <summary>
        /// Only the batch variants take a revision, and its position differs: after itemcode here
        /// but after whsCode in GetFreeBatchItems, GetBatchesInFEFOOrder and GetBatchesInFMFOOrder.
        /// </summary>
        CTRecordset GetSumFreeBatchItems(string Token, string itemcode, string revision, string whsCode);

        CTRecordset GetSumFreeSerialItems(string Token, string itemcode, string whsCode);

        CTRecordset GetFreeItems(string Token, string itemcode, string whsCode);

        CTRecordset GetFreeBatchItems(string Token, string itemcode, string whsCode, string revision);

        CTRecordset GetFreeSerialItems(string Token, string itemcode, string whsCode);

        CTRecordset GetBatchesInFEFOOrder(string token, string ItemCode, string WhsCode, string revision);

        CTRecordset GetBatchesInFMFOOrder(string token, string ItemCode, string WhsCode, string revision);

        CTRecordset GetWhsJournal(string Tokne, string TransType, int DocEntry);

        CTRecordset GetFifoLayersForCorrection(string Token, int DocEntry, string OperType, int OperEntry, int OperLine);

        CTRecordset GetAdtJeForCompicatedTypes(string Token);

        CTRecordset GetCostCentres(string Token, string ocrCode);

        CTRecordset GetSeriesNameForJE(string Token, int TransId);

        CTRecordset GetUpdatePaymentDocumentAdditionalJournalEntries(string Token, string TableName, int DocNum);

        CTRecordset OperationTimeRecordingBookings(string Token, double WorkingHours, string TimeType, string RscCode, int BaseLineNum, int BaseEntry);
        /// <summary>
        /// The two booking calls take the same argument types in the same order; only the
        /// last-but-one name differs, BaseLineNum versus BaseLine.
        /// </summary>
        CTRecordset OperationAdjustmentTimeRecordingBookings(string Token, double WorkingHours, string TimeType, string RscCode, int BaseLine, int BaseEntry);

        CTRecordset GetResourceWIPAcct(string Token, int BaseEntry, int BaseLine);

        /// <summary>
        /// Takes the same line, entry, hours and time type as the booking calls, but with line and
        /// entry first and no RscCode, so positional arguments must be reordered.
        /// </summary>
        CTRecordset GetCostForResourceLine(string Token, int BaseLineNum, int BaseEntry, double WorkingHours, string TimeType);

        CTRecordset GetDataForRestoreAdditionaBatchDetails(string token);

        CTRecordset GetGlobalBatchSettings(string Token, string ItemCode);

        CTRecordset GetMissingBatchesForProdReceipt(string Token, int PickOrderDocEntry);

        CTRecordset RestoreBatchDetails(string Token);

        CTRecordset ReplicateBatchDetails(string Token);

        CTRecordset GetFirstBOMToOpen(string Token, string ItemCode);

        /// <summary>
        /// Takes several line numbers of one document in a single call; the ByType variant adds a
        /// Type string.
        /// </summary>
        CTRecordset GetResourceBookedTime(string Token, int DocEntry, IEnumerable<int> LineNums);

        CTRecordset GetResourceBookedTimeByType(string Token, int DocEntry, IEnumerable<int> LineNums, string Type);

        CTRecordset UpdateItemDescOnBOM(string Token, string ItemCode);

        CTRecordset UpdateItemDescOnBOMAll(string Token);

        CTRecordset GetItemBatchQueue(string Token, string ItemCode);

        Dictionary<string, string> GetOprNamesForCodes(string token, IEnumerable<string> ocrCodes);

        Dictionary<string, double> GetBatchQuantity(string token, string ItemCode, string DistNumber);

        List<int> PickReceiptNotToClose(string Token, int MorEntry, IEnumerable<int> PorDocEntry);

        List<int> PickOrdersNotToClose(string Token, int MorEntry, IEnumerable<int> PorDocEntry);

        List<int> GetOpenSalesOrderForItems(string Token, IEnumerable<string> Items);

        /// <summary>
        /// DateTime is a value type, so this call cannot return null.
        /// </summary>
        System.DateTime GetMinClosingDateForMor(string Token, int Docentry);

        CTRecordset GetProductionAccounts(string Token, string ParentItemCode, string ParentWhsCode, string ComponentItemCode, string ComponentWhsCode);

        CTRecordset MorReferencesToRemove(string Token, string DocEntry);

        CTRecordset GetMorLinesToUnlock(string Token, IEnumerable<int> docentrys);

        CTRecordset GetExpiryDateType(string Token, string ItemCode);

        CTRecordset GetExpiryDateTemplate(string Token, string ItemCode);

        CTRecordset GetSubstituteItems(string Token, string ItemCode, string Revision);

        CTRecordset GetSubstituteRevision(string Token, string originalItemCode, string originalRevision, string ReplacementItemCode);

        CTRecordset GetSubstituteRatio(string Token, string originalItemCode, string originalRevision, string ReplacementItemCode, string ReplacementRevision);

        CTRecordset GetMorBranch(string Token, int DocEntry);

        /// <summary>
        /// BOM codes are taken as an IList here, while most collection parameters in this interface
        /// are IEnumerable.
        /// </summary>
        CTRecordset GetBranchesForBOMS(string Token, IList<string> bomcodes);

        CTRecordset GetBranchesForBOMSBacflush(string Token, IList<string> bomcodes);

        double GetYieldForResource(string Token, int DocEntry, int LineNum);

        CTRecordset GetWhsInfo(string Token, string ItemCode, string WhsCode);

        CTRecordset MORUpdateValuesAddition(string Token, int DocEntry);

        /// <summary>
        /// Returns a string, not a bool, so the caller reads the result as text.
        /// </summary>
        string MORItemsValuationMethodValidation(string Token, IEnumerable<string> itemcodes);

        /// <summary>
        /// DocEntry is a string here and in MorReferencesToRemove, but an int in
        /// MORUpdateValuesAddition and GetMorBranch.
        /// </summary>
        CTRecordset MORUpdateValuesSubstraction(string Token, string DocEntry);

        CTRecordset GetBatchSerialDocumentInfo(string Token, int DocEntry, int DocType, int DocLine);

        CTRecordset GetCountiresList(string Token);

        /// <summary>
        /// GetCountryName and GetCountryCode each take one string and return one string, going from
        /// code to name and from name to code.
        /// </summary>
        string GetCountryName(string Token, string CountryCode);

        string GetCountryCode(string Token, string CountryName);

        bool IsPahtomMaterial(string Token, string itemCode, string revison);
    }
}
