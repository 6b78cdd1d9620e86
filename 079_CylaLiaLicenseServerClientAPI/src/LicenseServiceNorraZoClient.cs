/*
 * Wraps the license endpoints under api/NorraZoLicense in blocking calls on the inherited Client.
 * Each method sends its request, calls EnsureSuccessStatusCode and deserializes the JSON body with
 * JsonConvert into a bool, int, string or string list. None of the methods catches anything, so a
 * non-success status leaves as HttpRequestException and a failed send as the AggregateException
 * from .Result. The one upload builds a multipart request and resolves its URI against Address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Formatting;
using Newtonsoft.Json;

namespace CylaLia.LicenseServer.Client.API
{
    public class LicenseServiceNorraZoClient : LicenseServerClientBase
    {
        public LicenseServiceNorraZoClient(string url):base(url)
        {

        }

        public LicenseServiceNorraZoClient(Uri uri) : base(uri)
        {

        }

        /// <summary>
        /// loc is both the local path of the uploaded file and the value of the loc query key; the
        /// multipart field is named "file" and carries only the file name.
        /// </summary>
        public string LoadLicenceFile(string name, string loc)
        {
            HttpRequestMessage message = new HttpRequestMessage();
            var content = new MultipartFormDataContent();

            // FileMode.Open throws if no file exists at loc, before any request is sent.
            var fileStream = new FileStream(loc, FileMode.Open);
            var fileName = System.IO.Path.GetFileName(loc);
            content.Add(new StreamContent(fileStream), "file", fileName);
            message.Method = HttpMethod.Post;
            message.Content = content;
            message.RequestUri = new Uri(Address, $"api/NorraZoLicense/LoadLicenceFile?loc={loc}");

            HttpResponseMessage response = Client.SendAsync(message).Result;
            response.EnsureSuccessStatusCode();


            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }

        public void SavePrinterCodes([System.Web.Http.FromBody] List<string> printercodes)
        {
            // Sends the list as a JSON array in the POST body; apart from the status check, no
            // reply content is read.
            HttpResponseMessage response = Client.PostAsJsonAsync($"api/NorraZoLicense/SavePrinterCodes", printercodes).Result;

            response.EnsureSuccessStatusCode();
        }

        public List<string> GetPrinterCodes()
        {
            List<String> codes = new List<string>();
            HttpResponseMessage response = Client.GetAsync($"api/NorraZoLicense/GetPrinterCodes").Result;

            response.EnsureSuccessStatusCode();
            // The reply must be a JSON array of strings; a JSON null body yields a null list, not
            // an empty one.
            return JsonConvert.DeserializeObject<List<String>>(response.Content.ReadAsStringAsync().Result);
        }

        public bool IsLicenseValid()
        {
            HttpResponseMessage response = Client.GetAsync($"api/NorraZoLicense/IsLicenseValid").Result;

            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
        }

        public int DaysLeft()
        {
            HttpResponseMessage response = Client.GetAsync($"api/NorraZoLicense/DaysLeft").Result;

            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// IsTrial, IsValid and IsLicenseValid each read a bare JSON boolean from their own route;
        /// the client does not combine them.
        /// </summary>
        public bool IsTrial()
        {
            HttpResponseMessage response = Client.GetAsync($"api/NorraZoLicense/IsTrial").Result;

            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
        }

        public bool IsValid()
        {
            HttpResponseMessage response = Client.GetAsync($"api/NorraZoLicense/IsValid").Result;

            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
        }

        public bool IsPrinterLicensed(string printercode)
        {
            // The printer code goes into the query text as given, and the reply is read as a
            // boolean.
            HttpResponseMessage response = Client.GetAsync($"api/NorraZoLicense/IsPrinterLicensed?printercode={printercode}").Result;

            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Both printer counts read a plain integer body; a body that is not numeric makes
        /// DeserializeObject throw.
        /// </summary>
        public int NumberOfAvailablePrinters()
        {
            HttpResponseMessage response = Client.GetAsync($"api/NorraZoLicense/NumberOfAvailablePrinters").Result;

            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
        }

        public int NumberOfPrinterLicenses()
        {
            HttpResponseMessage response = Client.GetAsync($"api/NorraZoLicense/NumberOfPrinterLicenses").Result;

            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Unlike the GetHardwareKey in LicenseServiceClient, failures here are not wrapped in
        /// license exceptions.
        /// </summary>
        public string GetHardwareKey()
        {
            HttpResponseMessage response = Client.GetAsync($"api/NorraZoLicense/GetHardwareKey").Result;

            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }
    }
}
