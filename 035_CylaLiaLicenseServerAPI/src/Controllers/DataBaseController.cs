/*
 * Web API endpoints that return encrypted database credentials for a company and server,
 * delegating to the shared credentials manager.
 */
using CylaLia.LicenseServer.API.Managers.DataBase;
using System.Web.Http;

namespace CylaLia.LicenseServer.API.Controllers
{
    using NLog;

    [ExceptionHandling]
    public class DatabaseController : ApiController
    {
        /// <summary>
        /// Web API builds a controller per request, so the credentials file is reread before each
        /// action runs.
        /// </summary>
        public DatabaseController()
        {
            DataBaseLicenceManager.Instance.LoadCredentials();
        }

        [HttpGet]
        public string Test()
        {
            return "Ok";
        }

        [HttpGet]
        public string[] GetDbCredentials(string companyName, string serverAddress)
        {
            return DataBaseLicenceManager.Instance.GetDbCredentialsnew(companyName, serverAddress);
        }
        private static Logger log = LogManager.GetLogger("CTLicenseServer");

    }
}
