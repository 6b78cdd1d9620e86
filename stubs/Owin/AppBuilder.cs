// Stand-in for OWIN's IAppBuilder (Owin) and the Web API / CORS middleware registrations
// (Microsoft.AspNet.WebApi.Owin's UseWebApi, Microsoft.Owin.Cors's UseCors and CorsOptions.AllowAll).
using System.Collections.Generic;
using System.Web.Http;

namespace Owin
{
    public interface IAppBuilder
    {
        IDictionary<string, object> Properties { get; }
        /// <summary>The Web API configuration the pipeline ends in.</summary>
        HttpConfiguration WebApiConfiguration { get; set; }
        /// <summary>Whether every origin, header and method is allowed (CORS).</summary>
        bool AllowAllCors { get; set; }
    }

    public class AppBuilder : IAppBuilder
    {
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
        public HttpConfiguration WebApiConfiguration { get; set; }
        public bool AllowAllCors { get; set; }
    }

    public static class WebApiAppBuilderExtensions
    {
        public static IAppBuilder UseWebApi(this IAppBuilder builder, HttpConfiguration configuration)
        {
            builder.WebApiConfiguration = configuration;
            return builder;
        }

        public static IAppBuilder UseCors(this IAppBuilder builder, Microsoft.Owin.Cors.CorsOptions options)
        {
            builder.AllowAllCors = options.AllowsAll;
            return builder;
        }
    }
}

namespace Microsoft.Owin.Cors
{
    public class CorsOptions
    {
        /// <summary>Every origin, header and method allowed.</summary>
        public static CorsOptions AllowAll { get; } = new CorsOptions { AllowsAll = true };
        public bool AllowsAll { get; private set; }
    }
}
