/*
 * Declares the resource Gantt service. It returns resources over a date range, either all of them
 * or those of one saved view, plus extended planning details for one document line.
 */
using CylaLia.AppEngine.MO360.Plugin.Models.ResourceGantt;
using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.MO360.Plugin.Api.Services
{
    public interface IResourceGanttService
    {
        IEnumerable<ResourceGantt> GetAll(DateTimeOffset dateFrom, DateTimeOffset dateTo);

        IEnumerable<ResourceGantt> Get(DateTimeOffset dateFrom, DateTimeOffset dateTo, string viewCode);
        IEnumerable<ResourceGanttExtendedInformation> GetPlanningInformationForResource(int MORDocEntry, int MOR16LineNum);
    }
}
