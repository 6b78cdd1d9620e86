/*
 * Exposes HTTP endpoints for wizard manufacturing orders. Each action resolves
 * IWizardOrdersService and returns its WizardOrders result unchanged. One action reads a job code
 * from the route; the other two take the posted model, either to look up orders based on sales
 * orders or to reschedule them.
 */
using System.Dynamic;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.MOWizard.Api.Services;
using CylaLia.AppEngine.MOWizard.Models.WizardOrders;

namespace CylaLia.AppEngine.MOWizard.Controllers.Api
{
    public class WizardOrdersController : AppEngineSecureController
    {
        [HttpGet]
        [Route("Get/{WizardJobCode}")]
        public WizardOrders Get(string WizardJobCode)
        {
            return GetService<IWizardOrdersService>().GetManufacturingOrders(WizardJobCode);
        }
        [HttpPost]
        [Route("GetOrdersBaseOnSalesOrders")]
        public WizardOrders GetOrdersBaseOnSalesOrders([FromBody] WizardOrders model)
        {
            // The model overload of GetManufacturingOrders is used here, unlike the string
            // overload in Get.
            return GetService<IWizardOrdersService>().GetManufacturingOrders(model);
        }
        [HttpPost]
        [Route("RescheduleOrders")]
        public WizardOrders RescheduleOrders([FromBody] WizardOrders model)
        {
            return GetService<IWizardOrdersService>().RescheduleOrders(model);
        }
    }
}
