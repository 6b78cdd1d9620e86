/*
 * Web API endpoints for the NorraZo license, each logging its method name at trace level and
 * delegating to one static manager. That manager is created once, when the class is first used,
 * and reads the license and printer codes at that point. Later requests share its in-memory state,
 * and only LoadLicenceFile and SavePrinterCodes change it.
 */
using NLog;
using System.Web.Http;
using System.Reflection;
namespace CylaLia.LicenseServer.API.Controllers
{
    public class NorraZoLicenseController : ApiController
    {
  
        public string Test()
        {
            log.Trace("Test");
            return "Ok";
        }

        /// <summary>
        /// The loc argument is Base64 of a UTF-8 file path; Convert.FromBase64String throws
        /// FormatException on malformed input before the parameters are logged.
        /// </summary>
        public string LoadLicenceFile(string loc)
        {
            log.Trace("Method: {0}",MethodInfo.GetCurrentMethod());
            byte[] base64EncodedBytes = System.Convert.FromBase64String(loc);
             string cp = System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
             log.Trace("Parameters: {0}",cp);

            // Returns "OK" whenever the manager copied and reloaded the file, even if the reloaded
            // license then fails validation and falls back to trial.
            if (LicenseManager.LoadLicenseFile(cp))
                return "OK";
            else
                return "Error";
        }

        /// <summary>
        /// Replaces the whole stored code list with the request body rather than adding to it.
        /// </summary>
        [HttpPost]
        public void SavePrinterCodes([FromBody]System.Collections.Generic.List<string> printercodes)
        {
            log.Trace("Method: {0}", MethodInfo.GetCurrentMethod());
            LicenseManager.SavePrinterCodes(printercodes);
        }

        [HttpGet]
        public System.Collections.Generic.List<string> GetPrinterCodes()
        {
            log.Trace("Method: {0}", MethodInfo.GetCurrentMethod());
            return LicenseManager.GetPrinterCodes();
        }

        /// <summary>
        /// Same result as IsValid; both read the manager's IsValid property.
        /// </summary>
        [HttpGet]
        public bool IsLicenseValid()
        {
            log.Trace("Method: {0}", MethodInfo.GetCurrentMethod());
            return LicenseManager.IsValid;
        }

        [HttpGet]
        public int DaysLeft()
        {
            log.Trace("Method: {0}", MethodInfo.GetCurrentMethod());
            return LicenseManager.DaysLeft;
        }

        [HttpGet]
        public bool IsTrial()
        {
            log.Trace("Method: {0}", MethodInfo.GetCurrentMethod());
            return LicenseManager.IsTrial;
        }

        [HttpGet]
        public bool IsValid()
        {
            log.Trace("Method: {0}", MethodInfo.GetCurrentMethod());
            return LicenseManager.IsValid;
        }

        /// <summary>
        /// Trial licenses report every printer as licensed; otherwise the code must appear exactly
        /// in the saved list.
        /// </summary>
        [HttpGet]
        public bool IsPrinterLicensed(string printercode)
        {
            log.Trace("Method: {0}", MethodInfo.GetCurrentMethod());
            return LicenseManager.IsPrinterLicensed(printercode);
        }

        [HttpGet]
        public int NumberOfAvailablePrinters()
        {
            log.Trace("Method: {0}", MethodInfo.GetCurrentMethod());
            return LicenseManager.NumberOfAvailablePrinters;
        }

        [HttpGet]
        public int NumberOfPrinterLicenses()
        {
            log.Trace("Method: {0}", MethodInfo.GetCurrentMethod());
            return LicenseManager.NumberOfPrinterLicenses;
        }

        [HttpGet]
        public string GetHardwareKey()
        {
            log.Trace("Method: {0}", MethodInfo.GetCurrentMethod());
            return LicenseManager.GetHardwareKey;
        }
       
        private static Logger log = LogManager.GetLogger("CTLicenseServer");
        /// <summary>
        /// Static, so the file-backed license state survives across per-request controller
        /// instances.
        /// </summary>
        private static CylaLia.LicenseServer.API.Managers.NorraZo.NorraZoLicenseManager LicenseManager = new Managers.NorraZo.NorraZoLicenseManager();
    }
}
