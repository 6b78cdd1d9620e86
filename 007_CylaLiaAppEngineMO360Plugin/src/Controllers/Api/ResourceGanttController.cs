/*
 * Exposes resource Gantt data through three GET routes. Each route resolves IResourceGanttService,
 * which DIRegistry binds to ResourceGanttService, and passes its route values straight through.
 * The first takes a date range for all entries, the second a date range plus a saved view code,
 * and the third a document entry with a resource line number for extended planning information.
 */
namespace CylaLia.AppEngine.MO360.Plugin.Controllers.Api
{
  using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
  using CylaLia.AppEngine.MO360.Plugin.Api.Services;
  using CylaLia.AppEngine.MO360.Plugin.Models.ResourceGantt;
  using System;
  using System.Collections.Generic;
  using System.Web.Http;

  public class ResourceGanttController : AppEngineSecureController
  {
    [HttpGet]
    [Route("{DateFrom}/{DateTo}")]
    public IEnumerable<ResourceGantt> Get(DateTimeOffset dateFrom, DateTimeOffset dateTo)
    {
      return GetService<IResourceGanttService>().GetAll(dateFrom, dateTo);
    }

    [HttpGet]
    [Route("{DateFrom}/{DateTo}/{ViewCode}")]
    public IEnumerable<ResourceGantt> Get(DateTimeOffset dateFrom, DateTimeOffset dateTo, string ViewCode)
    {
      return GetService<IResourceGanttService>().Get(dateFrom, dateTo, ViewCode);
    }

    [HttpGet]
    [Route("GetExtendedInformations/{MORDocEntry}/{MORResLineNum}")]
    public IEnumerable<ResourceGanttExtendedInformation> GetExtendedInformations(int MORDocEntry, int MORResLineNum)
    {
      return GetService<IResourceGanttService>().GetPlanningInformationForResource(MORDocEntry, MORResLineNum);
    }
  }
}
