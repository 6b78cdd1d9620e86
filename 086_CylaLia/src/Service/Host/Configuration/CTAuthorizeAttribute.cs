/*
 * Web API authorization filter that passes every request that does not throw. For all paths except
 * the printer-name listing, it resolves the request's WMS connection and has the licence server
 * manager check the server licence for the request's port.
 */
using CylaLia.Base.Connection;
using CylaLia.Base.Extensions.Http;
using System;
using System.Net.Http.Headers;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Routing;

namespace CylaLia.Service.Host.Configuration
{
    public class ExceptionMessage
    {
        public const string WMSConnectionError = "SAPConnectionError";
    }

    public class CTAuthorizeAttribute : AuthorizeAttribute
    {
        protected override bool IsAuthorized(HttpActionContext actionContext)
        {
            // The match uses path plus query, ignoring case, so the same path with any query
            // string still goes through both checks.
            if (!actionContext.Request.RequestUri.PathAndQuery.Equals(@"/api/Printer/getallprintername", StringComparison.InvariantCultureIgnoreCase))
            {
                object obj = actionContext.Request.GetWMSConnection();
                // An invalid licence throws an exception instead of returning false, so the
                // request fails with an error rather than an authorization refusal.
                if (!LicenceServerConnection.Manager.WMSServerLicenceValid(actionContext.Request.RequestUri.Port))
                    throw new Exception("WMSServerNoValidLicense");
            }
            return true;
        }
        public override bool AllowMultiple
        {
            get
            {
                return false;
            }
        }
        public override void OnAuthorization(HttpActionContext actionContext)
        {
            base.OnAuthorization(actionContext);
        }
    }
}
