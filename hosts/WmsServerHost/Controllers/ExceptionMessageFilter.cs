using System.Net;
using System.Net.Http;
using System.Web.Http.Filters;

namespace CylaLia.Service.Host.Configuration
{
    /// <summary>
    /// A failed request answers 500 with the exception's message as its plain body, which the client compares
    /// (WMSServerNoValidLicense); the lost or missing SAP connection also goes in the reason phrase, where the
    /// client looks for it.
    /// </summary>
    public class ExceptionMessageFilter : ExceptionFilterAttribute
    {
        public const string WMSConnectionError = ExceptionMessage.WMSConnectionError;

        public override void OnException(HttpActionExecutedContext context)
        {
            var message = context.Exception.GetBaseException().Message;
            context.Response = new HttpResponseMessage(HttpStatusCode.InternalServerError) { Content = new StringContent(message) };
            if (message == WMSConnectionError)
                context.Response.ReasonPhrase = WMSConnectionError;
        }
    }
}
