/*
 * Exposes the RSA public key over HTTP as text: the key string is UTF-8 encoded and then Base64
 * encoded, so clients undo both steps to recover it.
 */
using NLog;
using System;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using System.Web.Http.ExceptionHandling;

namespace CylaLia.LicenseServer.API
{
    [ExceptionHandlingAttribute]
    public class LicenseController : ApiController
    {

        
        private static Logger log = LogManager.GetLogger("CTLicenseServer");

        [HttpGet]
        public string PublicKey()
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(Tools.RsaEncryption.Instance.PublicKeyString);
            return Convert.ToBase64String(plainTextBytes);
        }
    }
}
