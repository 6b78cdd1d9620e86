/*
 * Updates the standard price in item costing for one item of an inventory revaluation document,
 * and reports any failure as an error in the returned Result instead of throwing.
 */
using System;

using CylaLia.Core.Connection;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using static CylaLia.ProcessForce.API.Queries.Query;


namespace CylaLia.ProcessForce.API.Documents._Costing_.Synchronization
{
    class ItemCostingUpdater
    {
        internal static Result UpdateStandardPriceInItemCostingAfterInventoryRevaluation(string token, int docEntry, string itemCode)
        {
            Result result = new Result();
            try
            {
                // The user signature comes from the company connection held for the token.
                CostingQueries.UpdateStandardPriceInItemCosting(token, docEntry, itemCode, ConnectionHolder.GetCompany(token).UserSignature);
                return result;
            }
            catch (Exception ex)
            {
                // The message includes the DocEntry and ItemCode so the failed item can be traced.
                result.Add(new Error($"{Translation.GetTranslatedMessage("CT_PF_ItemGroup_CostingDataUpdateFailure")} '{ex.Message}'. {Translation.GetTranslatedMessage("CT_PF_Inventory_Revaluation")} DocEntry {docEntry}, ItemCode '{itemCode}'."));
                return result;
            }
        }
    }
}
