/*
 * Database lookups for the MRP plugin, each taking a session token and returning a CTRecordset.
 * The document-number queries take lists of DocEntries, one method per document kind.
 * GetRecommendationsCommand returns command text for the caller to run instead of a recordset.
 */
using CylaLia.Core2.DI.Database;
using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.MRPPlugin.Queries.BaseQueries
{
    public interface IBaseQueries
    {
        CTRecordset GetSpecialPriceInfo(string token, string ItemCode, string CardCode,
            DateTime PostingDate, decimal UomQty, int UoMEntry);
        CTRecordset GetUoMQtyInfoForItemAndGivenUoMCode(string token, string ItemCode, int UoMEntry);
        CTRecordset GetDocumentNumbersForPurchaseOrders(string token, List<int> DocEntries);
        CTRecordset GetDocumentNumbersForMORs(string token, List<int> DocEntries);
        CTRecordset GetDocumentNumbersForInventoryTR(string token, List<int> DocEntries);

        CTRecordset GetDocumentNumbersForPurchaseRequest(string token, List<int> DocEntries);
        CTRecordset GetDocumentNumbersForPurchaseQuotation(string token, List<int> DocEntries);
        string GetRecommendationsCommand();

    }
}
