/*
 * Offers three read-only endpoints that look up ProcessForce object types through
 * PFObjectTypeService: all of them, one by id, or several by a list of ids. Each call resolves the
 * service anew and passes it the session language converted to a string.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.PF
{
    using System.Collections.Generic;
    using System.Web.Http;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PFObjectType;
    using CylaLia.ProcessForce.AppEngine.Plugin.Services;

    public class PFObjectTypeController : AppEngineSecureController
    {
        [HttpGet]
        [Route("GetAllObjectTypes")]
        public IHttpActionResult GetAllObjectTypes()
        {
            return Ok(GetService<PFObjectTypeService>().GetAllObjectTypes(Session.Language.ToString()));
        }

        [HttpGet]
        [Route("GetObjectType/{id}")]
        public IHttpActionResult GetObjectType([FromUri] string id)
        {
            return Ok(GetService<PFObjectTypeService>().GetObjectType(Session.Language.ToString(), id));
        }

        [HttpPost]
        [Route("GetObjectTypes")]
        public IHttpActionResult GetObjectTypes(List<string> ids)
        {
            return Ok(GetService<PFObjectTypeService>().GetObjectTypes(Session.Language.ToString(), ids));
        }
    }
}
