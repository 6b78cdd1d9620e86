/*
 * Serves batch trees, batch details and document numbers. Trees and details each come in two
 * forms. A GET takes one item code, system number and guid from the URL. A POST takes a
 * BatchDetailsAnalysis body covering several lines. Each pair calls two overloads of the same
 * IBatchService method. GetDocumentNumber passes an object type and a key straight through, and
 * every result is returned with HTTP 200.
 */
using System.Web.Http;
using CylaLia.AppEngine.BT360Plugin.Models;
using CylaLia.AppEngine.BT360Plugin.Services;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;

namespace CylaLia.AppEngine.BT360Plugin.Controllers
{
    public class BatchController : AppEngineSecureController
    {
        [HttpGet, Route("BatchTree/{itemCode}/{sysNumber}/{guid}")]
        public IHttpActionResult BatchTree([FromUri] string itemCode, [FromUri] string sysNumber, [FromUri] string guid)
        {
            return Ok(GetService<IBatchService>().GetBatchTree(itemCode, sysNumber, guid));
        }

        /// <summary>
        /// Same service method as BatchTree, but its overload takes the whole conditions body
        /// instead of three URL values.
        /// </summary>
        [HttpPost, Route("BatchTreeForMultipleLines")]
        public IHttpActionResult BatchTreeForMultipleLines([FromBody] BatchDetailsAnalysis conditions)
        {
            return Ok(GetService<IBatchService>().GetBatchTree(conditions));
        }

        [HttpGet, Route("BatchDetails/{itemCode}/{sysNumber}/{guid}")]
        public IHttpActionResult BatchDetails([FromUri] string itemCode, [FromUri] string sysNumber, [FromUri] string guid)
        {
            return Ok(GetService<IBatchService>().GetBatchDetails(itemCode, sysNumber, guid));
        }

        [HttpPost, Route("BatchDetailsForMultipleLines")]
        public IHttpActionResult BatchDetailsForMultipleLines([FromBody] BatchDetailsAnalysis conditions)
        {
            return Ok(GetService<IBatchService>().GetBatchDetails(conditions));
        }

        /// <summary>
        /// Both segments are passed on as strings, and the service decides how to read them.
        /// </summary>
        [HttpGet, Route("GetDocumentNumber/{objType}/{key}")]
        public IHttpActionResult GetDocumentNumber([FromUri] string objType, [FromUri] string key)
        {
            return Ok(GetService<IBatchService>().GetDocumentNumber(objType, key));
        }
    }
}
