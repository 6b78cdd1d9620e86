/*
 * Declares plant-maintenance query members that take a token and return CTRecordsets.
 * GetPMScheduleServicedMIs has two overloads: one selects by time, meter, date, schedule code and
 * manual-trigger flags, the other by a document entry. Both return a string through an out
 * parameter.
 */
using CylaLia.Core.DI.Database;
using System;

namespace CylaLia.ProcessForce.API.Queries.PlantMaintenance
{
    public interface IPlantMaintenanceQueries
    {
        CTRecordset GetPMScheduleServicedMIs(string token, bool timeBased, bool meterBased, DateTime companyDateTime, string pmScheduleCode, bool manualTrigger, out string itemsSQLQuery);
        CTRecordset GetPMScheduleServicedMIs(string token, int moDocEntry, out string itemsSQLQuery);
        CTRecordset GetEMData(string token, string miCode, string emType);
        CTRecordset GetMaintenanceOrdersForReport(string token, string miCode, string pmScheduleCode, int pmScheduleLineId);
        CTRecordset GetPMSchedulesForReport(string token, string miCode);
        CTRecordset GetMIsForStructureReport(string token, string miCode);
    }
}
