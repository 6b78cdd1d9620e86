/*
 * Serves one POST route that hands the posted MultiStatePerformanceIndicatorModel to the
 * IMultiStatePerformanceIndicator service and returns its result list as is. Unlike the record
 * controllers here, it derives straight from AppEngineSecureController and maps no table.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Indicators;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class MultiStatePerformanceIndicatorController : AppEngineSecureController
    {
        [HttpPost]
        [Route("MultiStatePerformanceIndicator")]
        public List<MultiStatePerformanceIndicatorResultModel> MultiStatePerformanceIndicator(MultiStatePerformanceIndicatorModel model)
        {
            return GetService<IMultiStatePerformanceIndicator>().GetMultiStatePerformanceIndicator(model);
        }
    }
}
