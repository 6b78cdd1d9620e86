/*
 * Declares the database queries that the MRP code depends on. They cover vendor prices, preferred
 * vendors, series, recommendations, batches and serials, and the document loaders. Every member
 * takes the session token as its first argument. Most return a CTRecordset for the caller to read.
 * IsVendorTheDefaultPreferredVendor returns a bool, and ChangeRecommendationsStatus,
 * DeleteOMRBData and FillOMRBData return nothing. Most loaders pair a scenario code with a GUID,
 * and DeleteOMRBData, FillOMRBData and GetMRPItems take the same GUID argument.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public interface IMRPQueries
    {

        CTRecordset GetVendorDefaultPriceListName(string token, string vendorCode);
        /// <summary>
        /// Batch form of GetVendorDefaultPriceListName. The implementation folds every vendor code
        /// into a single parameter, so one query serves the whole set instead of one call per
        /// vendor.
        /// </summary>
        CTRecordset GetVendorDefaultPriceListNames(string token, IEnumerable<string> vendorCodes);
        /// <summary>
        /// Answers with a bool instead of rows. The implementation returns true when the query
        /// yields at least one row and false when it yields none.
        /// </summary>
        bool IsVendorTheDefaultPreferredVendor(string token, string itemCode, string vendorCode);
        CTRecordset GetManufacturingOrderSeriesWhenAllSeriesAreEnabledForAllDocuments(string token, string objType);
        CTRecordset GetSpecialPriceForMrpVendor(string token, string itemCode, string vendorCode);

        CTRecordset APReserveInvoicesLoader(string Token, string ScenarioCode, string GUID);
        CTRecordset ARReserveInvoicesLoader(string Token, string ScenarioCode, string GUID);
        CTRecordset BaseManufacturingOrderLoader(string Token, bool includerevisions, string GUID);
        /// <summary>
        /// Unlike BaseManufacturingOrderLoader, this takes the item codes as a single string in
        /// place of a GUID.
        /// </summary>
        CTRecordset BaseManufacturingOrderLoaderShortages(string Token, bool includerevisions, string ItemCodes);
        CTRecordset BaseSalesOrderLoader(string Token, bool includerevisions, string scenarioCode, string GUID);
        CTRecordset BlanketPurchaseAgreementsLoder(string Token, string ScenarioCode, string GUID);
        CTRecordset BlanketSalesAgreementsLoader(string Token, string ScenarioCode, string GUID);
        /// <summary>
        /// Writes instead of reads. It takes a scenario code and two codes and returns nothing, so
        /// callers get no rows back to confirm the change.
        /// </summary>
        void ChangeRecommendationsStatus(string token, string scenarioCode, string baseCode, string changeCode);
        CTRecordset CoproductsBOMList(string Token);
        CTRecordset CT_PF_RecommendationTree(string Token, string recomendationCode);
        void DeleteOMRBData(string Token, string GUID);
        void FillOMRBData(string Token, string ScenarioCode, string GUID);
        CTRecordset GetAllBatchesForScenario(string Token, string scenarioCode);
        CTRecordset GetAllSerialsForScenario(string Token, string scenarioCode);
        CTRecordset GetBatchesForItem(string Token, string itemCode, string scenarioCode);
        CTRecordset GetBPLeadTime(string Token, string CardCode, int TrnspCode, string Address);
        CTRecordset GetItemsForShortages(string Token);
        /// <summary>
        /// These four take a list of integer keys, so one call covers a whole set of manufacturing
        /// orders instead of one call per order.
        /// </summary>
        CTRecordset GetManufacturingOrdersCoproducts(string Token, List<int> collection);
        CTRecordset GetManufacturingOrdersHeaders(string Token, List<int> collection);
        CTRecordset GetManufacturingOrdersItems(string Token, List<int> collection);
        CTRecordset GetManufacturingOrdersScraps(string Token, List<int> collection);
        CTRecordset GetMRPItems(string Token, string GUID);
        CTRecordset GetMRPMORChildsDocs(string Token, string recomendationCode, string childRecDoc);
        CTRecordset GetMRPMORParentsDocs(string Token, string recomendationCode, string parentRecDoc);
        CTRecordset GetPrefferedVendors(string Token);
        CTRecordset GetRecommendationChildren(string Token, string parentRecommendationCode);
        /// <summary>
        /// The statuses argument may be omitted, in which case it arrives as null.
        /// </summary>
        CTRecordset GetRecommendationsCodesForScenario(string token, string scenarioCode, List<CylaLia.ProcessForce.API.Enumerators.RecommendationStatus> statuses = null);
        CTRecordset GetSeries(string token, string objectCode, int series);
        CTRecordset GetShippingTypes(string Token);
        CTRecordset GetVendorsData(string Token);
        CTRecordset InventoryTransferRequestLoader(string Token, string ScenarioCode, string GUID);
        CTRecordset PurchaseOrderLoader(string Token, string ScenarioCode, string GUID);
        CTRecordset PurchaseQuotationLoader(string Token, string ScenarioCode, string GUID);
        CTRecordset PurchaseRequestLoader(string Token, string ScenarioCode, string GUID);
        CTRecordset SalesQuotationLoader(string Tokem, string scenarioCode, string GUID);

    }
}
