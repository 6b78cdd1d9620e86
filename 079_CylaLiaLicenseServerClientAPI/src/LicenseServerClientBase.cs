/*
 * Wraps one HttpClient whose BaseAddress is the server URL, so relative routes such as the
 * server-version path resolve against it; derived clients issue their own calls through Client and
 * Address.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace CylaLia.License.Client
{
    public class LicenseServerClientBase
    {
        private Uri _address;
        private HttpClient _client;
        /// <summary>
        /// Each public constructor first chains to the private one, so _client exists before
        /// BaseAddress is set; new Uri throws UriFormatException on a malformed or relative string.
        /// </summary>
        public LicenseServerClientBase(string url) : this()
        {
            this._address = new Uri(url);
            this._client.BaseAddress = this._address;
        }
        public LicenseServerClientBase(Uri uri) : this()
        {
            this._address = uri;
            this._client.BaseAddress = this._address;
        }

        private LicenseServerClientBase()
        {
            this._client = new HttpClient();
        } 
        public Uri Address { get { return this._address; } }
        public HttpClient Client { get { return this._client; } }
        /// <summary>
        /// Blocks on the GET, throws HttpRequestException on a non-success status, and unwraps the
        /// JSON-encoded string body.
        /// </summary>
        public string GetServerVersion()
        {
            var response = this.Client.GetAsync("api/PluginLicense/GetServerVersion").Result;

            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }
    }
}
