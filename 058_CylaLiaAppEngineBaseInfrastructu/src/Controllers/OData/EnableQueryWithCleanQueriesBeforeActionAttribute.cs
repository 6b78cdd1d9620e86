/*
 * Before the action runs, the request URI loses its query string, keeping only $count=true, and
 * the base attribute then applies the configured allowed options.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData
{
    using System.Linq;
    using System.Web.Http.Controllers;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Query;

    public class EnableQueryWithCleanQueriesBeforeActionAttribute : EnableQueryAttribute
    {
        public EnableQueryWithCleanQueriesBeforeActionAttribute(AllowedQueryOptions allowedQueryOptions)
        {
            this.AllowedQueryOptions = allowedQueryOptions;
        }

        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            string uri = actionContext.Request.RequestUri.OriginalString;
            string cleanUri = uri.Split('?').First();

            // This is a substring match: "/Items?$filter=x&$count=true" becomes
            // "/Items?$count=true".
            if (uri.Contains("$count=true"))
            {
                cleanUri += "?$count=true";
            }
            actionContext.Request.RequestUri = new System.Uri(cleanUri);

            base.OnActionExecuting(actionContext);
        }
    }
}
