/*
 * One POST endpoint binds the minute segment of the URL to an int, passes it to
 * ICleanUpService.CleanUp and returns the result with HTTP 200.
 */
using System.Web.Http;
using CylaLia.AppEngine.BT360Plugin.Services;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;

namespace CylaLia.AppEngine.BT360Plugin.Controllers
{
    public class CleanUpController : AppEngineSecureController
    {
        [HttpPost, Route("CleanUp/{minute}")]
        public IHttpActionResult CleanUp([FromUri] int minute)
        {
            return Ok(GetService<ICleanUpService>().CleanUp(minute));
        }
    }
}
