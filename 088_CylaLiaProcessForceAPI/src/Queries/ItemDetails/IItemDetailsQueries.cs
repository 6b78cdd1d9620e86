using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.ItemDetails.Models;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
    /// <summary>
    /// The item details queries (revisions, properties, groups, batch statuses, origins) that
    /// Query.ItemDetailsQueries hands out; ItemDetailsBaseQuerties implements them.
    /// </summary>
    public interface IItemDetailsQueries
    {
        /// <summary>
        /// Every member takes the connection token first, and its query runs under that connection.
        /// </summary>
        IReadOnlyCollection<ComponentDefinition> GetActiveBomRevisionsByCOmponentItemCode(string Token, string componentItemCode);
        CTRecordset GetAlternativeOrigins(string Token, string ItemCode);
        int GetCountOpenedDocumentsForObsoleteRevision(string token, string itemCode, string revision);
        string GetDefaultMRPBomCode(string token, string itemCode);
        string GetDefaultOrigin(string Token, string ItemCode);
        CTRecordset GetDefaultRevision(string token, string itemCode);
        string GetGroupGroupName(string Token, string grpCode);
        CTRecordset GetItemDetailsBatchQueue(string Token, string ItemCode);
        /// <summary>
        /// Takes any sequence of item codes, while GetItemsNames needs a List.
        /// </summary>
        CTRecordset GetItemDetailsMaxMinOrderQuantities(string Token, IEnumerable<string> itemCodes);
        CTRecordset GetItemDetailsPFBatchQCStatus(string Token, string ItemCode);
        CTRecordset GetItemDetailsPFBatchStatus(string Token, string ItemCode);
        CTRecordset GetItemDetailsSAPBatchQCStatus(string Token, string ItemCode);
        CTRecordset GetItemDetailsSAPBatchStatus(string Token, string ItemCode);
        CTRecordset GetItemDetailsSubGroupDescription(string Token, string GrpCode, int LineNum);
        CTRecordset GetItemNameAndRevisonName(string Token, string ItemCode, string RevisionCode);
        CTRecordset GetItemsNames(string Token, List<string> ItemCodes);
        CTRecordset GetListOfWordCodesForProperty(string Token, string PropertyCode);
        IReadOnlyCollection<ComponentDefinition> GetObsoleteComponentsForBom(string Token, string itemCode);
        IReadOnlyCollection<BomActiveRevision> GetOpenedMorsByRevision(string Token, string headerItemCode);
        IReadOnlyCollection<BomActiveRevision> GetOpenedMorsByRevisionComponent(string Token, string componentItemCode);
        CTRecordset GetRevisionDetailsByBomCode(string Token, string BomCode);
        /// <summary>
        /// These two members return nothing, and their itemCode may be left out, which passes null.
        /// </summary>
        void UpdateInventoryLines(string Token, string itemCode = null);
        void UpdateItemRevisionObjectTable(string Token, string itemCode = null);
    }
}
