/*
 * Contract for a service that turns a multi-state performance indicator request model into a list
 * of result models.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Indicators;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public interface IMultiStatePerformanceIndicator {
        List<MultiStatePerformanceIndicatorResultModel> GetMultiStatePerformanceIndicator(MultiStatePerformanceIndicatorModel model);
    }
}
