/*
 * Declares the scheduling query contract: work resources, resource load, availability and
 * overload, received quantities, PDC tasks, sales order references, lead and delivery times,
 * holiday data, alternative resources and tools, and MOR relations. Most members return
 * CTRecordsets. Others return results already shaped as dictionaries keyed by string, lists of
 * strings, TimeSpans, DateTimes, or a bool with out dates. Every member takes a token-like string
 * first; in the two resource-load-from-database members that argument is named empty. One member
 * also takes a DbConnection supplied by the caller.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public interface ISchedulingQueries
    {
        CTRecordset GEtAllWorkResources(string Token);

        /// <summary>
        /// Takes a start date and a sequence of document entries besides the resource. The MO
        /// variant below takes only the resource.
        /// </summary>
        CTRecordset GetLoadAvalibliForResource(string Token, string Resource, DateTime FromDate,
            IEnumerable<int> ExludedDocEntrys);

        CTRecordset GetLoadAvalibliForResourceFromMO(string Token, string Resource);

        CTRecordset GEtReceiptedQuantityForMOR(string Token, int DocEntry);

        CTRecordset GEtReceiptedQuantityForMORLine(string Token, int DocEntry, int LineNum);

        CTRecordset GetResourceGroupOverload(string Token, DateTime StartDate, DateTime EndDate, string RscGroup);

        Dictionary<string, Tuple<string, string>> GetResourceGroups(string Token, List<string> RscCode);

        List<string> GetAllResourcesInCertainGroup(string Token, List<string> groups);

        List<string> GetAllInfiniteResources(string Token, List<string> RscCode);

        /// <summary>
        /// Returns a nested map: outer key string, inner key DateTime, value Avalibility. Callers
        /// can read availability per key and date without walking rows. The int period is passed
        /// together with the StartDate and EndDate range.
        /// </summary>
        Dictionary<string, Dictionary<DateTime, Avalibility>> GetResourceCalendarReportAvailability(string Token, DateTime StartDate, DateTime EndDate, List<string> RscCode, int period);

        CTRecordset GetResourceOverload(string Token, DateTime StartDate, DateTime EndDate, string RscCode);

        CTRecordset GetResourcesForSchedulingBackground(string Token, IEnumerable<int> DocEntrys);

        CTRecordset GetPDCTasks(string Token);

        CTRecordset GetTaskStatusByMOR(string Token, int DocEntry);

        CTRecordset GetTaskStatusForMors(string Token, IEnumerable<int> DocEntry);

        CTRecordset GetSalesOrderReferences(string Token, IEnumerable<int> docentry);

        /// <summary>
        /// The Yes and No validations take the same document entry, base line and PDC code.
        /// GetPDCTasksToClose takes the same entry and line but no code.
        /// </summary>
        CTRecordset ValidateCloseTaskFieldForCLoseSteToYes(string Token, int DocEntry, int baseLine, string PDCCode);

        CTRecordset ValidateCloseTaskFieldForCLoseSteToNo(string Token, int DocEntry, int baseLine, string PDCCode);

        CTRecordset GetPDCTasksToClose(string Token, int DocEntry, int baseLine);

        /// <summary>
        /// trueForFutureFalseForPast defaults to true, so a caller that wants the other direction
        /// must pass false explicitly. triggeredFromMatrix and dateTime are required.
        /// </summary>
        TimeSpan GetValueOfReceiveLeadTime(string Token, string shipToAddressValue, string customerCodeValue, string warehouseValue, bool triggeredFromMatrix, DateTime dateTime, bool trueForFutureFalseForPast = true);

        /// <summary>
        /// This overload takes shipToAddressValue. The next one drops it and keeps the same
        /// defaults: true for direction and true for useSAPCalendar.
        /// </summary>
        TimeSpan GetValueOfInternalLeadTime(string Token, string shipToAddressValue, string customerCodeValue, string itemCodeValue, string revisionCodeValue, string warehouseValue, DateTime dateTime, bool trueForFutureFalseForPast = true, bool useSAPCalendar = true);

        TimeSpan GetValueOfInternalLeadTime(string Token, string customerCodeValue, string itemCodeValue, string revisionCodeValue, string warehouseValue, DateTime dateTime, bool trueForFutureFalseForPast = true, bool useSAPCalendar = true);

        /// <summary>
        /// Two overloads, one with and one without shipToAddressValue. Both return a DateTime
        /// rather than a recordset.
        /// </summary>
        DateTime GetValueOfDeliveryTime(string Token, string shipToAddressValue,
            string customerCodeValue);

        DateTime GetValueOfDeliveryTime(string Token, string customerCodeValue);

        CTRecordset GetMinAndMaxActualDateTimesForOperationsRelations(string Token, int docEntry);
        CTRecordset GetQuantities(string Token, int docEntry, int oprId);
        CTRecordset GetStdHolidayCode(string Token);
        CTRecordset GetHolidayData(string Token, string hldCode);
        CTRecordset GetHolidayParam(string Token, string hldCode);
        CTRecordset CheckStatusOfTask(string Token, IEnumerable<int> DocEntrys);
        CTRecordset GetAllExtendedRelationsForSpecificMor(string Token, string docEntry);
        CTRecordset GetAllExtendedRelationsBetweenListOfMors(string token, List<string> docEntries);
        CTRecordset GetAllLinkedTools(string token, List<string> usedResources);

        CTRecordset GetAllAlternativeResources(string token, string queryWhere);
        DateTime GetMaximumPlannedResource(string token);
        CTRecordset GetAllAlternativeResourcesForCreatedMorsWithoutChangedRoutings(string token, List<string> mors);
        CTRecordset GetAllAlternativesForCreatedMorWithChangedRoutingsAndNotCreatedMors(string Token, string bom, string revision, string routing, int rtgOprCode);
        CTRecordset GetAllAlternativesFromOperations(string Token, string oprCode);
        CTRecordset GetInfiniteFieldOfResources(string Token, List<string> resources);
        /// <summary>
        /// Unlike the other members, this takes a caller-supplied DbConnection and the name of a
        /// table, so the caller controls which connection the call uses.
        /// </summary>
        CTRecordset GetAllAlternativeResourcesDirectAccess(string Token, DbConnection connection, string tempTableName);

        CTRecordset
            GetExtendedRelations(string token, string docEntry);
        CTRecordset GetAllRelations(string token, int docEntry);

        CTRecordset GetAllRelationsBulk(string token, List<int> docEntry);

        CTRecordset GetSumOfAllExtendedMorRelationsQuantitiesChild(string token, int docEntry, string type, int lineNum);
        CTRecordset GetSumOfAllExtendedMorRelationsQuantitiesParent(string token, int docEntry, int lineNum);
        /// <summary>
        /// The Except variants add a second document entry and line to leave out. The child form
        /// takes a type for the summed side; the parent form takes a type only for the excluded
        /// row.
        /// </summary>
        CTRecordset GetSumOfAllExtendedMorRelationsQuantitiesChildExcept(string token, int docEntry, string type, int lineNum,
            int docEntryExcept, int lineNumExcept);
        CTRecordset GetSumOfAllExtendedMorRelationsQuantitiesParentExcept(string token, int docEntry, int lineNum,
            int docEntryExcept, string typeExcept, int lineNumExcept);

        /// <summary>
        /// The four MORRelations members share one shape, a list of document entries as strings
        /// returning a recordset. They differ only as assign versus create and child versus parent.
        /// </summary>
        CTRecordset MORRelationsAssignChild(string token, List<string> docEntries);

        CTRecordset MORRelationsAssignParent(string token, List<string> docEntries);

        CTRecordset MORRelationsCreateChild(string token, List<string> docEntries);

        CTRecordset MORRelationsCreateParent(string token, List<string> docEntries);

        /// <summary>
        /// Returns, per string key, a tuple of three strings, a ResourceType and a
        /// DateTime-to-Avalibility map for startPeriod to endPeriod stepped by period. The filters
        /// come as from/to pairs for document number, item, planned end, planned start, required
        /// date and resource, plus a resource group and three status flags.
        /// </summary>
        Dictionary<string, Tuple<string, string, string, ResourceType, Dictionary<DateTime, Avalibility>>> GetResourcesLoadFromDatabase(string empty, DateTime startPeriod, DateTime endPeriod, int period, List<int> docEntriesToOmit, int documentNoFrom, int documentNoTo, string itemFrom, string itemTo, DateTime plannedEndFrom, DateTime plannedEndTo, DateTime plannedStartFrom, DateTime plannedStartTo, DateTime requiredDateFrom, DateTime requiredDateTo, string resourceFrom, string resourceTo, string resourceGroup, bool released, bool scheduled, bool started);

        /// <summary>
        /// Takes the same filters as GetResourcesLoadFromDatabase, without startPeriod, endPeriod
        /// and period. It returns a bool and gives minDate and maxDate through out parameters.
        /// </summary>
        bool GetFirstAndLastDateForResourcesLoadFromDatabase(string empty, List<int> docEntriesToOmit, int documentNoFrom, int documentNoTo, string itemFrom, string itemTo, DateTime plannedEndFrom, DateTime plannedEndTo, DateTime plannedStartFrom, DateTime plannedStartTo, DateTime requiredDateFrom, DateTime requiredDateTo, string resourceFrom, string resourceTo, string resourceGroup, bool released, bool scheduled, bool started, out DateTime minDate, out DateTime maxDate);
        CTRecordset GetPDCTilesToSynchronize(string token, int docEntry);
    }
}
