/*
 * Returns with HTTP 200 whatever string the configuration holds under
 * General:Common:GoogleMapsAPIKey.
 */
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Configuration;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;

namespace CylaLia.AppEngine.BT360Plugin.Controllers
{
    public class BT360CommonController : AppEngineSecureController
    {
        [HttpGet, Route("GetGoogleMapsApiKey")]
        public IHttpActionResult GetGoogleMapsApiKey()
        {
            return Ok(GetService<IAppEngineConfiguration>().Get<string>("General:Common:GoogleMapsAPIKey"));
        }
    }
}
