/*
 * Holds an HttpClient whose base address is set from a string or a Uri, and sends a stop-service
 * request to that address.
 */
using System;
using System.Net.Http;

namespace CylaLia.LabelPrinting.Manager.ServerInfo.Tools
{
    class ClientWebApiCall
    {
        readonly Uri _address;
        HttpClient client = new HttpClient();

        public ClientWebApiCall(string url)
        {
            _address = new Uri(url);
            client.BaseAddress = _address;
        }
        public ClientWebApiCall(Uri uri)
        {
            _address = uri;
            client.BaseAddress = _address;
        }


        public void StopService()
        {
            try
            {
                var getResource = "api/LabelPrint/StopService";

                // The relative path resolves against the base address, and the call blocks on
                // Result. Any exception, including a non-success status raised by
                // EnsureSuccessStatusCode, is caught and ignored, so the caller sees no outcome.
                HttpResponseMessage response = client.GetAsync(getResource).Result;
                response.EnsureSuccessStatusCode();
            }
            catch (Exception)
            {

            }
        }
    }

}
