/*
 * Small static helpers for the web API: reading the server's file version and building error
 * responses.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Reflection;

namespace CylaLia.LabelPrinting.WebApi.Tools
{
    internal class Utilities
    {
        public static string GetServerVersion()
        {
            // Reads AssemblyFileVersion from the entry assembly, not this one.
            var attr = Attribute.GetCustomAttribute(Assembly.GetEntryAssembly(), typeof(AssemblyFileVersionAttribute),false) as AssemblyFileVersionAttribute;
            string version = attr.Version;
            return version.ToString();
        }
        public static HttpResponseMessage GetErrorResponse(string message)
        {
            // Returns status 500 with the message as a plain-text body.
            var response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
            response.Content = new StringContent(message);
            return response;
        }
    }
}
