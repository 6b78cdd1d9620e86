/*
 * Turns on Swagger document generation and the Swagger UI for the given Web API configuration,
 * using the assembly's file version as the API version.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Web.Http;
using Swashbuckle.Application;
using CylaLia.License.Data;
using CylaLia.LicenseServer.API;

namespace CylaLia.LicenseServer.API
{
    public class SwaggerConfig
    {
        public static void Register(HttpConfiguration congig)
        {
            var thisAssembly = typeof(SwaggerConfig).Assembly;

            congig.EnableSwagger(c => {
                // The executing assembly must carry an AssemblyFileVersionAttribute; otherwise
                // GetCustomAttribute returns null and reading Version throws.
                string version = ((AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(AssemblyFileVersionAttribute), false)).Version;
                // When several actions map to the same path and HTTP method, only the first is
                // documented.
                c.ResolveConflictingActions(apiDescriptions => apiDescriptions.First());
                c.SingleApiVersion(version, "CylaLia.LicenseServer.API");
                c.DescribeAllEnumsAsStrings(false);
                c.PrettyPrint();
            })
            .EnableSwaggerUi(c => {
                c.DocumentTitle("CylaLia AppEngine");
                c.DisableValidator();
            });
        }
    }
}
