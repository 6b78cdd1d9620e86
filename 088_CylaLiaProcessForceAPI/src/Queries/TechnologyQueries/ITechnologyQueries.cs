using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    /// <summary>
    /// The technology queries (bills of materials, routings, operations, resources, manufacturing
    /// orders) that Query.TechnologyQueries hands out; BaseTechnologyQueries implements them.
    /// </summary>
    public interface ITechnologyQueries
    {
        void AddContainer(string token, StructureMap.IContainer container);
        CTRecordset BillOfMaterialExistsWithEmptyRevision(string token, string ItemCode);
        CTRecordset CallCT_PF_CalculateWiPVariancesOnMORClose(string Token, int DocEntry);
        CTRecordset CheckIfLinkedToolsAreToolsTypes(string token, IEnumerable<string> lst);
        CTRecordset CheckIfThereIsResourceInNotClosedMor(string Token, string RscCode);
        CTRecordset CreateManufacturingOrdersForSemiProducts(string Token, int DocEntry);
        CTRecordset CreateManufacturingOrdersForSemiProductsRows(string Token, int DocEntry, IEnumerable<int> rows);
        /// <summary>
        /// Looks up by item code and keeps only the requested item and revision pairs that have a
        /// stored bill of materials. Missing pairs have no key, and an empty request list gives an
        /// empty dictionary. The query must not return the same pair twice.
        /// </summary>
        Dictionary<(string itemCode, string Revision), string> GetBomsCodes(string Token, List<(string itemCode, string Revision)> itemsRevisions);
        CTRecordset GetAllFormulaBasedOnItemCode(string Token, string ItemCode);
        CTRecordset GetAllFormulaYieldsBasedOnItemCode(string Token, string ItemCode);
        /// <summary>
        /// Builds the query text around the given temporary table name without running it. The
        /// caller runs the text and owns the table.
        /// </summary>
        string GetBomTreeQuery(string tempTable);
        List<string> GetBomsToReschedule(string Token);
        CTRecordset GetCompleatedTime(string Token, int DocEntry, int LineNum, string TimeType, string RscCode);
        int GetDefaultPriority(string token);
        List<int> GetDoubledUnsynchronizedMOR_WOR(string Token);
        Dictionary<int, List<int>> GetDoubledUnsynchronizedMOR_WORTuple(string Token);
        int GetItemLeadTime(string Token, string ItemCode, string Revision);
        CTRecordset GetItemParameters(string Token, string itemCode, string revisionCode);
        CTRecordset GetLastCodeForBOM(string Token);
        CTRecordset GetLineNumsForOperation(string Token, int DocEntry, int LineNum);
        CTRecordset GetListOfRevisonsForItemWhichHasBOM(string Token, string ItemCode);
        CTRecordset GetMorRowDetails(string Token, IEnumerable<string> ItemCodes);
        CTRecordset GetOpenedDownTimeForResources(string Token, string RscCode);
        CTRecordset GetOperationAndResourceCodes(string Token, int docEntry, int lineNum);
        /// <summary>
        /// Runs the stored query with DocEntry bound as a parameter. The caller disposes the
        /// returned recordset.
        /// </summary>
        CTRecordset GetOperationNames(string Token, int DocEntry);
        CTRecordset GetOperationSequence(string Token, int DocEntry, int LineNum);
        CTRecordset GetOperationStatus(string Token, int DocEntry, int LineNum);
        CTRecordset GetResourcePropertyNames(string token, IEnumerable<string> lst);
        CTRecordset GetResourceWordNames(string token, IEnumerable<string> lst);
        CTRecordset GetRevisonsForManufacturingOrder(string Token, string itemcode);
        CTRecordset GetRoutingCodesAndNames(string token, IEnumerable<string> RoutingCodes);
        CTRecordset GetRoutingOperationNames(string token, IEnumerable<string> lst);
        CylaLia.ProcessForce.API.Documents.ManufacturingOrder.PF_MORSchedulingMthd GetSchedulingMethod(string Token);
        List<string> GetUnsynchronizedBOM(string Token);
        List<int> GetUnsynchronizedMOR_WOR(string Token);
        CTRecordset IsResourceUsed(string token, string rscCode);
        CTRecordset IsRoutingUsed(string token, string RtgCode);
        void RemoveContainer(string token);
        CTRecordset ValidateComponentsAgainstLoop(string token, string ParentItemCode, IEnumerable<string> components);
        CTRecordset ValidateCoproductsScraps(string Token, List<Tuple<string, string>> itmcodes);
        CTRecordset ValidateItemNotUsedCoproductsScrap(string token, string ItemCode, string Revision);
    }
}
