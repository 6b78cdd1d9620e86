/*
 * Exposes a GET endpoint at route Test that asks the container for the plugin configuration and
 * returns its boolean AllUpdateInOneTransaction value, read without any section prefix, as the
 * response body.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Configuration;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using System.Net.Http;
using System.Web.Http;

namespace CylaLia.AppEngine.BulkChangePlugin.Controllers.Api
{
    public class TestController : AppEngineSecureController
    {
        [HttpGet]
        [Route("Test")]
        public IHttpActionResult Test()
        {
            var conf = GetService<IPluginConfiguration>();
            var tt = conf.Get<bool>("AllUpdateInOneTransaction");
            return Ok(tt);
        }
    }
}
