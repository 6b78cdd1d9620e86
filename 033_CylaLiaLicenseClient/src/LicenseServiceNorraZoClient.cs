/*
 * Wraps the NorraZo license endpoints of a license server as blocking calls, using the Client and
 * Address that come from the base class. Each query method sends a GET under api/NorraZoLicense,
 * requires a success status and deserialises the JSON body to its return type. SavePrinterCodes
 * instead posts a JSON list and reads nothing back. LoadLicenceFile uploads a file as multipart
 * form data. Every call waits on .Result, so transport failures surface as AggregateException and
 * error statuses as the HttpRequestException from EnsureSuccessStatusCode, never as return values.
 */
using CylaLia.License.Client.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace CylaLia.License.Client
{
    public class LicenseServiceNorraZoClient : LicenseServerClientBase
    {
        public LicenseServiceNorraZoClient(string url) : base(url) { }

        public LicenseServiceNorraZoClient(Uri uri) : base(uri) { }

        /// <summary>
        /// Uploads the file at loc and returns the server's reply deserialised as a string. The
        /// file content goes under the form field "file", labelled with only its file name. The
        /// full path travels separately in the query string as the Base64 text of its UTF-8 bytes.
        /// </summary>
        public string LoadLicenceFile(string name, string loc)
        {
            HttpRequestMessage httpRequestMessage = new HttpRequestMessage();
            MultipartFormDataContent form = new MultipartFormDataContent();
            FileStream fs = new FileStream(loc, FileMode.Open);
            // Path.GetFileName keeps only the last path segment, e.g. C:\licences\site.lic becomes
            // site.lic, which is the file name the form part declares.
            string str_FilePath = Path.GetFileName(loc);
            string str_BASE_64_FilePath = Convert.ToBase64String(Encoding.UTF8.GetBytes(loc));

            form.Add(new StreamContent(fs), "file", str_FilePath);

            httpRequestMessage.Method = HttpMethod.Post;
            httpRequestMessage.Content = form;
            // The absolute URI is built from the base class's Address, while most other methods
            // hand a relative route straight to Client.
            httpRequestMessage.RequestUri = new Uri(Address, string.Format($"api/NorraZoLicense/LoadLicenceFile?loc={str_BASE_64_FilePath}"));

            var res = this.Client.SendAsync(httpRequestMessage).Result;
            res.EnsureSuccessStatusCode();
            // A success body must be a JSON string literal; a body of null deserialises to a null
            // result, and any other JSON type throws from Newtonsoft.
            var result = JsonConvert.DeserializeObject<string>(res.Content.ReadAsStringAsync().Result);
            return result;
        }

        public void SavePrinterCodes(List<string> printercodes)
        {
            // Posts the list as a JSON array and reads no body back, so only a non-success status
            // signals failure, through the exception from EnsureSuccessStatusCode.
            var resMessage = Client.PostAsJsonAsync(String.Format($"api/NorraZoLicense/SavePrinterCodes"), printercodes).Result;
            resMessage.EnsureSuccessStatusCode();
        }
        public List<string> GetPrinterCodes()
        {
            // The empty list is overwritten by the deserialised body, so a JSON null body yields
            // null rather than an empty list.
            var result = new List<string>();
            var resMessage = Client.GetAsync(String.Format($"api/NorraZoLicense/GetPrinterCodes")).Result;
            resMessage.EnsureSuccessStatusCode();
            result = JsonConvert.DeserializeObject<List<string>>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        /// <summary>
        /// IsLicenseValid and IsValid call different routes; the client only relays each boolean
        /// and does not combine them.
        /// </summary>
        public bool IsLicenseValid()
        {
            var resMessage = Client.GetAsync(String.Format($"api/NorraZoLicense/IsLicenseValid")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<bool>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public int DaysLeft()
        {
            var resMessage = Client.GetAsync(String.Format($"api/NorraZoLicense/DaysLeft")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<int>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public bool IsTrial()
        {
            var resMessage = Client.GetAsync(String.Format($"api/NorraZoLicense/IsTrial")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<bool>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public bool IsValid()
        {
            var resMessage = Client.GetAsync(String.Format($"api/NorraZoLicense/IsValid")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<bool>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public bool IsPrinterLicensed(string printercode)
        {
            // The printer code is placed directly in the query string, e.g. code P1 gives
            // IsPrinterLicensed?printercode=P1.
            var resMessage = Client.GetAsync(String.Format($"api/NorraZoLicense/IsPrinterLicensed?printercode={printercode}")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<bool>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public int NumberOfAvailablePrinters()
        {
            // The available and total printer counts each come straight from the server; the
            // client does no arithmetic between them.
            var resMessage = Client.GetAsync(String.Format($"api/NorraZoLicense/NumberOfAvailablePrinters")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<int>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public int NumberOfPrinterLicenses()
        {
            var resMessage = Client.GetAsync(String.Format($"api/NorraZoLicense/NumberOfPrinterLicenses")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<int>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public string GetHardwareKey()
        {
            var resMessage = Client.GetAsync(String.Format($"api/NorraZoLicense/GetHardwareKey")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<string>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
    }
}
