/*
 * Wraps an HttpClient bound to one base address and calls two GET endpoints on it, blocking on
 * each result. GetPulk reads api/license/publickey, and Aprove sends a message as a query
 * parameter. Both throw HttpRequestException on a non-success status and return the body
 * deserialized as a JSON string.
 */
using CylaLia.License.Data.Tools;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Web;

namespace CylaLia.LicenseServer.API.Managers.WMS
{
    class PluginClient
    {
        readonly Uri address;
        HttpClient client = new HttpClient();
        public PluginClient(Uri uri)
        {
            address = uri;
            client.BaseAddress = address;
        }

        /// <summary>
        /// Gets a public key from an endpoint
        /// </summary>
        /// <returns></returns>
        public string GetPulk()
        {
            // The 30-second limit stays on the shared client for every later request, including
            // Aprove.
            client.Timeout = new TimeSpan(0, 0, 30);
            string PUK = string.Empty;
            var response = client.GetAsync(String.Format($"api/license/publickey")).Result;
            response.EnsureSuccessStatusCode();
            var test = response.Content.ReadAsStringAsync().Result;
            PUK = JsonConvert.DeserializeObject<string>(test);
            return PUK;
        }

        /// <summary>
        /// Sends signed request to endpoint
        /// </summary>
        /// <param name="message">message</param>
        /// <returns></returns>
        public string Aprove(string message)
        {
            string PUK = string.Empty;
            var response = client.GetAsync(String.Format($"api/PluginLicense/Aprove?message={message}")).Result;
            response.EnsureSuccessStatusCode();
            var test = response.Content.ReadAsStringAsync().Result;
            // The body must be a JSON string literal, because a quoted value deserializes to its
            // text.
            PUK = JsonConvert.DeserializeObject<string>(test);
            return PUK;
        }
    }
}
