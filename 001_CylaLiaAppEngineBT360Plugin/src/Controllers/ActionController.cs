/*
 * Exposes two GET endpoints, one for placing batches and one for recalling them. Each passes the
 * item code, system number and guid from the URL unchanged to the matching IActionService method
 * and returns the result with HTTP 200. The service is fetched through GetService on every call.
 */
using System.Web.Http;
using CylaLia.AppEngine.BT360Plugin.Models;
using CylaLia.AppEngine.BT360Plugin.Services;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;

namespace CylaLia.AppEngine.BT360Plugin.Controllers
{
    public class ActionController : AppEngineSecureController
    {
        [HttpGet, Route("ActionPlaceBatches/{itemCode}/{sysNumber}/{guid}")]
        public IHttpActionResult ActionPlaceBatches([FromUri] string itemCode, [FromUri] string sysNumber, [FromUri] string guid)
        {
            return Ok(GetService<IActionService>().GetActionPlaceBatches(itemCode, sysNumber, guid));
        }

        [HttpGet, Route("ActionRecallBatches/{itemCode}/{sysNumber}/{guid}")]
        public IHttpActionResult ActionRecallBatches([FromUri] string itemCode, [FromUri] string sysNumber, [FromUri] string guid)
        {
            return Ok(GetService<IActionService>().GetActionRecallBatches(itemCode, sysNumber, guid));
        }
    }
}
