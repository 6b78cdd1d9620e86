using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Web.Http;
using Microsoft.Owin.Cors;
using Newtonsoft.Json;
using Owin;

namespace CylaLia.LabelPrinting.WinService
{
    /// <summary>
    ///     Represents a configurator for web application builder.
    /// </summary>
    public class Startup
    {
        
        /// <summary>
        ///     Configures the specified application builder.
        /// </summary>
        /// <param name="appBuilder">The application builder.</param>
        public void Configuration(IAppBuilder appBuilder)
        {
            // Configure Web API for self-host.
            HttpConfiguration config = new HttpConfiguration();

             config.MapHttpAttributeRoutes();

            config.Routes.MapHttpRoute(
                name: "API Default",
                routeTemplate: "api/{controller}/{action}/{id}",
                defaults: new {id = RouteParameter.Optional}
            );

            // Ignoring reference loops stops serialization from failing on object graphs that
            // point back to themselves.
            config.Formatters.JsonFormatter.SerializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
            // Sends JSON to clients that ask for text/html, such as browsers.
            config.Formatters.JsonFormatter.SupportedMediaTypes.Add(new MediaTypeHeaderValue("text/html"));

            // Setup errors surface here at startup rather than on the first request.
            config.EnsureInitialized();                     
            // Start OWIN host.
            appBuilder.UseCors(CorsOptions.AllowAll);


            appBuilder.UseWebApi(config);
        }
    }
}
