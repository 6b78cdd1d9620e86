using System.Net;
using System.Web.Http.Filters;

namespace CylaLia.LicenseServer.API
{
    /// <summary>
    /// Logs an action's exception through ErrorLogger and answers 500 with the exception's message.
    /// </summary>
    public class ExceptionHandlingAttribute : ExceptionFilterAttribute
    {
        public override void OnException(HttpActionExecutedContext context)
        {
            ErrorLogger.LogEx(context.Exception);
            throw ErrorLogger.GetException(context.Exception.Message, "Licence server error", HttpStatusCode.InternalServerError);
        }
    }
}
