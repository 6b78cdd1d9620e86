using NLog;
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http.Filters;

namespace CylaLia.Server.Tools.WMSConfiguration
{
    /// <summary>
    /// Generic exception filter attribute for all WMS calls
    /// </summary>
    internal class CylaLiaExceptionAttribute : ExceptionFilterAttribute
    {
        /// <summary>
        /// Logger reference - to change CylaLia WMS Server - name use NLog.config file logger tag
        /// </summary>
        private static Logger _log = LogManager.GetLogger("CylaLia WMS Server");

        /// <summary>
        /// Called when [exception].
        /// </summary>
        /// <param name="actionExecutedContext">The action executed context.</param>
        public override void OnException(System.Web.Http.Filters.HttpActionExecutedContext actionExecutedContext)
        {
            // The message is logged first, then the full exception at Fatal level.
            _log.Error("Error occured with mesage: {0}", actionExecutedContext.Exception.Message);
            _log.Fatal("Error details", actionExecutedContext.Exception);
            // Throwing HttpResponseException replaces the original failure with a 500 response
            // whose fixed text does not reveal the exception details to the client.
            throw new System.Web.Http.HttpResponseException(new HttpResponseMessage(HttpStatusCode.InternalServerError)
            {
                Content = new StringContent(
                    "An error occurred, please try again or contact the administrator."
                   ),
                ReasonPhrase = "Critical Exception"
            });
        }
    }
}
