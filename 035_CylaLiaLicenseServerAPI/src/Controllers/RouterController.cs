/*
 * Answers GET requests at the site root and at "doc" with a 302 redirect, sending "/doc" to the
 * Swagger UI page and every other path to the administration web page.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace CylaLia.LicenseServer.API.Controllers
{
    public class RouterController : ApiController
    {
        [HttpGet]
        [Route]
        [Route("doc")]
        public HttpResponseMessage RedirectToAdministration()
        {
            // AbsolutePath excludes the query string, so "/doc?x=1" still matches the "/doc" case.
            string path = Request.RequestUri.AbsolutePath;
            var response = new HttpResponseMessage(HttpStatusCode.Found);
            switch (path)
            {
                case "doc":
                case "/doc":
                    response.Headers.Location = new Uri("/swagger/ui/index", UriKind.Relative);
                    break;

                default:
                    // The root request yields "/" and lands here.
                    response.Headers.Location = new Uri("/webcontent/uaa/Index.html", UriKind.Relative);
                    break;
            }
            return response;
        }
    }
}
