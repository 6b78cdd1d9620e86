/*
 * Declares the pick-and-pack query contract. It covers lookups of MOR and maintenance documents
 * linked to pick documents, prices, last and next document entries, bin quantities, serial and
 * batch checks, operation items, inventory limits, settlement journal data and serial generation.
 * Results come back as CTRecordsets, ints, strings, or bools with out values. Every member except
 * GetInformationsForSelectedBatches takes a token string first. A signature change here must be
 * made in each implementing class too.
 */
using CylaLia.Core.DI.Database;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace CylaLia.ProcessForce.API.Queries.PickAndPack
{
    public interface IPickAndPackQueries
    {
        
        CTRecordset GetMORDocToUpdateByCopyFromOnPickReceipt(string Token, int pickDocEntry);

        CTRecordset GetPriceForItemForDocument(string token, string itemCode, string revision, string whsCode, int MorDocEntry);

        int GetClassificationCountForPre1(string token);

        /// <summary>
        /// GetLastPickOrderDocEntry and GetLastPickReceiptDocEntry take the same token and DocDate
        /// and both return a plain int. GetPickOrderNextDocEntry below takes only the token.
        /// </summary>
        int GetLastPickOrderDocEntry(string token, DateTime DocDate);

        int GetLastPickReceiptDocEntry(string token, DateTime DocDate);

        CTRecordset GetMORDocToUpdateByCopyFromOnPickOrder(string Token, int pickDocEntry);

        CTRecordset GetMaintenanceDocToUpdateByCopyFromOnPickOrder(string Token, int pickDocEntry);

        int GetPickOrderNextDocEntry(string token);
        
        CTRecordset CheckIfThereIsDistNumberInMorQuery(string token, string morDocNum);

        CTRecordset BinQtyForitemNotManagedItem(string token, string ItemCode, string WhsCode, int PODocEntry);
        
        /// <summary>
        /// The batch-managed lookup puts DistNumber before the item code. After that it takes the
        /// same item, warehouse and PODocEntry as the unmanaged variant above, so positional
        /// arguments shift by one between the two.
        /// </summary>
        CTRecordset BinQtyForItemManagedByBatches(string tokem, string DistNumber, string ItemCode, string WhsCode, int PODocEntry);

        /// <summary>
        /// Gets interal or manufacturer serial number for item, and searches it in OSRN table to return warhouse of the serial number
        /// </summary>
        bool
            CheckIfThereIsSerialInOSRN(string token, string itemCode, string whsCode, List<string> mnfSerials, List<string> intSerials, List<string> batchIds, out int quantity, out Tuple<string, string, string, string> outTuple);

        /// <summary>
        /// Gets interal or manufacturer serial number for item, and searches it in picked items of pick receipt to return warhouse of the serial number
        /// </summary>
        bool CheckIfThereIsSerialAtPickedItemsOfPickReceipt(string token, List<string> mnfSerials, List<string> intSerials, List<string> batchIds, out Tuple<string, string, string, string> outTuple);
        
        /// <summary>
        /// The issue and receipt members share one parameter list: a document entry plus a sequence
        /// of operation line numbers, so one call covers several lines. Only the receipt member
        /// carries AppEngineQuery.
        /// </summary>
        CTRecordset GetIssueItemsFromOperations(string token, int docentry, IEnumerable<int> OprlineNUms);

        [AppEngineQuery]
        CTRecordset GetReceiptItemsFromOperations(string token, int docentry, IEnumerable<int> OprlineNUms);
        
        CTRecordset AdjustServiceItem(string Token, int MorEntry, int BaseEnty);

        [AppEngineQuery]
        CTRecordset GetBinLoactionForDocument(string Token, int DocTyp, int DocEntry, int DocLine);

        /// <summary>
        /// Each tuple pairs two strings, so one call covers many items instead of one call per
        /// item.
        /// </summary>
        CTRecordset GetItemsInventoryLimits(string token, IEnumerable<Tuple<string, string>> items);

        CTRecordset GetOnPorReport(string Token, string batch, string itemCode, string warehouse);

        CTRecordset CheckIfToUseDataSelectorForMORS(string token);

        string GetInformationsForSelectedBatches(string itemCode, List<string> batches);

        CTRecordset CreateStlmntJournalOIGE(string Token, int DocEntry);

        CTRecordset CreateStlmntJournalOIGEParent(string Token, int DocEntry);
        bool AdditionalBatchDetailsMmustBeCreated(string Token, int AbsEntry);
        CTRecordset GetPotentialQtyProblem(string Token, int DocEntry);
        /// <summary>
        /// Besides the recordset, this returns callBody through an out parameter. The caller picks
        /// the procedure through procedureName; the signature does not fix it.
        /// </summary>
        CTRecordset GenerateSerials(string token, string procedureName, int numberOfSerials, int counter, string date, string classification, string itemCode, int MORNumber, int PickNumber, out string callBody);
    }
}
