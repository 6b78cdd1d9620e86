/*
 * Serves manufacturing order wizard scenarios, keyed by a string Code, on top of
 * ProcessForceController. Creation is guarded so that a scenario needs a name that is not already
 * taken. Three extra routes recalculate sub-order quantities, reschedule the scenario's orders and
 * check whether rescheduling is needed. All three routes go through GetWizardService, which caches
 * one service instance in the session's custom data, so any state the service holds carries across
 * requests within the same session.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Services;
using Newtonsoft.Json;
using System.Net.Http;
using System.Web.Http;
using Microsoft.AspNet.OData;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ManufacturingOrderWizardController : ProcessForceController<ManufacturingOrderWizard, IManufacturingOrderWizard, string>
    {
        [HttpPost]
        public override IHttpActionResult Post(ManufacturingOrderWizard model)
        {
            // A null model or a null or empty Code is rejected before any lookup, with a
            // translated message saying that a scenario needs a name.
            if (model == null || string.IsNullOrEmpty(model.Code))
            {
                throw new AppEngineException(Translation.GetTranslatedMessage("CT_PF_CannotAddNewScenarioWithoutName"));
            }

            var pfObject = (IManufacturingOrderWizard)Company.CreatePFObject(PFObjectType);
            try
            {
                // A GetByKey result of 0 is taken to mean that a scenario with this Code already
                // exists, so the add is refused. Any other return value falls through to base.Post
                // below.
                if (pfObject.GetByKey(model.Code) == 0)
                {
                    throw new AppEngineException(Translation.GetTranslatedMessage("CT_PF_CannotAddScenarioWithTheSameName"));
                }
            }
            catch (System.Exception e)
            {
                // If the lookup throws NotFoundException or UDOException, the key is treated as
                // free and the add goes ahead. Any other exception, including the duplicate-name
                // error raised just above, is thrown on to the caller.
                if (e is NotFoundException ||
                    e is CylaLia.ProcessForce.API.Core.UDOException)
                {
                    return base.Post(model);
                }

                throw e;
            }

            return base.Post(model);
        }

        /// <summary>
        /// The flat segment is optional and defaults to false. When the service returns null for
        /// the given code, line and quantity, the response is 404; otherwise the result is returned
        /// in a 200 response.
        /// </summary>
        [HttpGet]
        [Route("GetRecalculatedSubOrdersQuantities/{Code}/{sourceLineNum}/{quantity}/{flat?}")]
        public IHttpActionResult RecalculateSubOrdersTreeQuantities([FromODataUri] string code, int sourceLineNum, double quantity, bool flat = false)
        {
            var model = GetWizardService().GetRecalculatedSubOrdersQuantities(Company, code, sourceLineNum, quantity, flat);

            if (model == null)
            {
                return NotFound();
            }

            return Ok(model);
        }

        [HttpPost]
        [Route("RescheduleManufacturingOrders/{code}")]
        public IHttpActionResult RescheduleManufacturingOrders([FromODataUri] string code)
        {
            // The wizard is loaded with the third argument set to true, and rescheduling runs with
            // the session token. The action returns an empty 200 response.
            var manufacturingOrderWizard = GetWizardService().GetManufacturingOrderWizard(Company, code, true);
            manufacturingOrderWizard.RescheduleManufacturingOrders(Session.Token);

            return Ok();
        }

        [HttpGet]
        [Route("CheckIfReschedulingRequired/{code}")]
        public IHttpActionResult CheckIfReschedulingRequired([FromODataUri] string code)
        {
            return Ok(GetWizardService().CheckIfReschedulingRequired(Company, code));
        }

        /// <summary>
        /// SessionCustomData must be a ConcurrentDictionary&lt;string, object&gt;, or the cast
        /// throws. If two requests miss the cache at the same time, TryAdd keeps only the first
        /// instance, and the other request uses its own instance, which is not stored.
        /// </summary>
        private IManufacturingOrderWizardService GetWizardService()
        {
            if (((ConcurrentDictionary<string, object>)Session.SessionCustomData).TryGetValue(nameof(IManufacturingOrderWizardService), out var wizardService))
            {
                return (IManufacturingOrderWizardService)wizardService;
            }

            var workOrderWizardService = GetService<IManufacturingOrderWizardService>();

            ((ConcurrentDictionary<string, object>)Session.SessionCustomData).TryAdd(nameof(IManufacturingOrderWizardService), workOrderWizardService);
            return workOrderWizardService;
        }

        protected override string TableName => "@CT_PF_OMOW";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ManufacturingOrderWizard";

        protected override eUDOVersion UDOVersion => eUDOVersion.V2;
    }
}
