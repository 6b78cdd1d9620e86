/*
 * Wraps the premium license endpoints under api/PremiumLicense as blocking calls, using the Client
 * and Address from the base class. Each method sends a request, requires a success status and
 * deserialises the JSON body to its return type. LoadLicenceFile uploads a file as multipart form
 * data instead of sending a GET. HasConnection alone catches every failure and reports it as
 * false; the other methods let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Net.Http;
using CylaLia.License.Client.Models;
using System.IO;

namespace CylaLia.License.Client
{
    public class LicenseServicePremiumClient : LicenseServerClientBase
    {
        public LicenseServicePremiumClient(string url) : base(url) { }

        public LicenseServicePremiumClient(Uri uri) : base(uri) { }
        /// <summary>
        /// Returns true only when the GetTest route answers with a success status and a JSON true;
        /// an unreachable server, an error status or an unreadable body all give false.
        /// </summary>
        public bool HasConnection()
        {
            try
            {
                var resMessage = Client.GetAsync(String.Format($"api/PremiumLicense/GetTest")).Result;
                resMessage.EnsureSuccessStatusCode();
                var result = JsonConvert.DeserializeObject<bool>(resMessage.Content.ReadAsStringAsync().Result);
                return result;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Uploads the file at loc under the form field "file" with its bare file name, puts loc
        /// itself in the query string, and returns the server's reply as a string.
        /// </summary>
        public string LoadLicenceFile(string loc)
        {
            HttpRequestMessage httpRequestMessage = new HttpRequestMessage();
            MultipartFormDataContent form = new MultipartFormDataContent();
            FileStream fs = new FileStream(loc, FileMode.Open);
            string str_FilePath = Path.GetFileName(loc);
           
            form.Add(new StreamContent(fs), "file", str_FilePath);

            httpRequestMessage.Method = HttpMethod.Post;
            httpRequestMessage.Content = form;
            httpRequestMessage.RequestUri = new Uri(Address, string.Format($"api/PremiumLicense/LoadLicenceFile?loc={loc}"));

            var res = this.Client.SendAsync(httpRequestMessage).Result;
            res.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<string>(res.Content.ReadAsStringAsync().Result);
            return result;
        }

        public int DaysLeft()
        {
            var resMessage = Client.GetAsync(String.Format($"api/PremiumLicense/DaysLeft")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<int>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public bool IsTrial()
        {
            var resMessage = Client.GetAsync(String.Format($"api/PremiumLicense/IsTrial")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<bool>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        /// <summary>
        /// The version text is placed directly in the query string, e.g. version 2.1 gives
        /// IsValid?version=2.1.
        /// </summary>
        public bool IsValid(string version)
        {
            var resMessage = Client.GetAsync(String.Format($"api/PremiumLicense/IsValid?version={version}")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<bool>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public string GetHardwareKey()
        {
            var resMessage = Client.GetAsync(String.Format($"api/PremiumLicense/GetHardwareKey")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<string>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }

        public List<string> GetLegalVersions()
        {
            // The empty list is replaced by the deserialised body, so a JSON null reply returns
            // null.
            var result = new List<string>();
            var resMessage = Client.GetAsync(String.Format($"api/PremiumLicense/GetLegalVersions")).Result;
            resMessage.EnsureSuccessStatusCode();
            result = JsonConvert.DeserializeObject<List<string>>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }

        public PremiumCompany GetCompany()
        {
            // As in GetLegalVersions, the new PremiumCompany is overwritten by the deserialised
            // body, so a JSON null reply returns null.
            var result = new PremiumCompany();
            var resMessage = Client.GetAsync(String.Format($"api/PremiumLicense/GetCompany")).Result;
            resMessage.EnsureSuccessStatusCode();
            result = JsonConvert.DeserializeObject<PremiumCompany>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
    }
}
