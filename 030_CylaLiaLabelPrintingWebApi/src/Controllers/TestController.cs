/*
 * Answers GET requests routed to this controller with an empty response that carries no content.
 */
using System.Net.Http;
using System.Web.Http;

namespace CylaLia.LabelPrinting.WebApi.Controllers
{
    

    public class TestController : ApiController
    {

        [HttpGet]


        public HttpResponseMessage GTest()
        {
            // A newly constructed message defaults to status 200 OK.
            HttpResponseMessage responseMessage = new HttpResponseMessage();
       
            return responseMessage;
        }
    }
}
