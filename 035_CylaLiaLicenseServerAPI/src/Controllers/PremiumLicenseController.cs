/*
 * Web API endpoints for the premium license that pass each call straight to one static
 * PremiumLicenseManager, shared by all requests and without logging. Unlike the NorraZo
 * controller, LoadLicenceFile passes loc to the manager as received, with no Base64 decoding.
 */
using System.Web.Http;
using System.Collections.Generic;
using CylaLia.License.Data.Models.Premium;
using NLog;

namespace CylaLia.LicenseServer.API.Controllers
{
    public class PremiumLicenseController : ApiController
    {
        private static Logger log = LogManager.GetLogger("CTLicenseServer");
        /// <summary>
        /// Created once per application domain, so all requests see the same loaded license.
        /// </summary>
        private static CylaLia.LicenseServer.API.Managers.Premium.PremiumLicenseManager LicenseManager = new Managers.Premium.PremiumLicenseManager();
        
        public string Test()
        {
            return "Ok";
        }

        public string LoadLicenceFile(string loc)
        {
            if(LicenseManager.LoadLicenseFile(loc))
                return "OK";
            else
                return "Error";
        }

        [HttpGet]
        public int DaysLeft()
        {
            return LicenseManager.DaysLeft;
        }

        [HttpGet]
        public bool IsTrial()
        {
            return LicenseManager.IsTrial;
        }

        [HttpGet]
        public bool IsValid(string version)
        {
            return LicenseManager.IsValid(version);
        }

        [HttpGet]
        public string GetHardwareKey()
        {
            return LicenseManager.GetHardwareKey;
        }

        [HttpGet]
        public PremiumCompany GetCompany()
        {
            return LicenseManager.GetCompany;
        }

        [HttpGet]
        public List<string> GetLegalVersions()
        {
            return LicenseManager.GetLegalVersions;
        }

        /// <summary>
        /// Always returns true, regardless of license state.
        /// </summary>
        [HttpGet]
        public bool GetTest()
        {
            return true;
        }

    }
}
