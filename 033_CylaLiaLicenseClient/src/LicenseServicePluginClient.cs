/*
 * Client for the plugin license endpoints under api/PluginLicense, built on the base class's
 * Client and Address. Most methods send a GET, require a success status and deserialise the JSON
 * body. Update and Delete post a MessageInfo, and LoadLicense uploads a file. TestConnection,
 * LicenseExists and GetTerminalName turn failures into CT_ code strings or false, while
 * TrialPeriod and TrialLeft route them through ThrowException or LicenseServerException. Aprove
 * runs a round trip in which a fresh GUID goes out through EncryptRSA with the server's public key
 * and must come back through DecryptRSA with a private key held by this client.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Net.Http;
using CylaLia.License.Client.Exceptions;
using CylaLia.License.Client.Helpers;
using System.IO;
using System.Net;
using CylaLia.License.Client.Models;
using System.Text;

namespace CylaLia.License.Client
{
    public class LicenseServicePluginClient : LicenseServerClientBase
    {
        /// <summary>
        /// Key passed to DecryptRSA by Aprove(int); the two constructors without a key leave it
        /// null.
        /// </summary>
        private string privateKey;
        public LicenseServicePluginClient(string url,string privateKey) : base(url)
        {
            this.privateKey = privateKey;
        }

        public LicenseServicePluginClient(Uri uri, string privateKey) : base(uri)
        {
            this.privateKey = privateKey;
        }

        public LicenseServicePluginClient(string url):base(url) { }
        
        public LicenseServicePluginClient(Uri uri) : base(uri) { }

        /// <summary>
        /// Uploads the file at loc under the form field "file" with its bare file name, puts loc
        /// itself in the query string, and returns the server's boolean answer.
        /// </summary>
        public bool LoadLicense(string loc)
        {

            HttpRequestMessage httpRequestMessage = new HttpRequestMessage();
            MultipartFormDataContent form = new MultipartFormDataContent();
            FileStream fs = new FileStream(loc, FileMode.Open);
            string str_FilePath = Path.GetFileName(loc);

            form.Add(new StreamContent(fs), "file", str_FilePath);

            httpRequestMessage.Method = HttpMethod.Post;
            httpRequestMessage.Content = form;
            httpRequestMessage.RequestUri = new Uri(Address, string.Format($"api/PluginLicense/LoadLicense?loc={loc}"));

            var res = this.Client.SendAsync(httpRequestMessage).Result;
            res.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<bool>(res.Content.ReadAsStringAsync().Result);
            return result;
        }

        /// <summary>
        /// Returns the server's JSON string on success, or a CT_ code string when the request
        /// itself fails.
        /// </summary>
        public string TestConnection()
        {
            string result = "";
            HttpResponseMessage response = null;
            try
            {
                response = this.Client.GetAsync($"api/PluginLicense/TestConnection").Result;
                response.EnsureSuccessStatusCode();

                result = response.Content.ReadAsStringAsync().Result;
                result = JsonConvert.DeserializeObject<string>(result);
            }
            catch (HttpRequestException exc)
            {
                // A non-success status lands here, raised by EnsureSuccessStatusCode, and the
                // response is handed to the ThrowException extension.
                response.ThrowException(exc);
            }
            catch (Exception ex)
            {
                // Transport failures from GetAsync arrive wrapped in an AggregateException by
                // .Result, so the HttpRequestException is looked for one level down; if it in turn
                // wraps a WebException, the server could not be reached and
                // CT_CannotConnectLicenceService is returned at once.
                if (ex.InnerException != null && ex.InnerException is HttpRequestException)
                {
                    HttpRequestException reqExc = ex.InnerException as HttpRequestException;
                    if (reqExc.InnerException != null && reqExc.InnerException is WebException)
                    {
                        return "CT_CannotConnectLicenceService";
                    }
                }
                // Any other failure, including a body that is not a JSON string, maps to
                // CT_LicenceServerError.
                result = "CT_LicenceServerError";
            }
            return result;
        }

        public string ValidateLicence()
        {
            // Calls the ValidLicense route and returns its reply as a string, not a boolean.
            var resMessage = Client.GetAsync(String.Format($"api/PluginLicense/ValidLicense")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<string>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public string InitializePluginManager()
        {
            // The route called is InitializeWMSManager.
            var resMessage = Client.GetAsync("api/PluginLicense/InitializeWMSManager").Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<string>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public bool IsLicenseValid()
        {
            var resMessage = Client.GetAsync(String.Format($"api/PluginLicense/IsLicenseValid")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<bool>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public string LoadTerminals()
        {
            var resMessage = Client.GetAsync(String.Format($"api/PluginLicense/LoadTerminals")).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<string>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        /// <summary>
        /// Returns false on a non-success status or an unreadable body, because both exceptions are
        /// caught and b_result keeps its initial false.
        /// </summary>
        public bool LicenseExists()
        {
            string result = "";
            bool b_result = false;
            HttpResponseMessage response = null;

            // The request sits outside the try, so a failure to reach the server is not caught
            // here and propagates as an AggregateException from .Result.
            response = this.Client.GetAsync($"api/PluginLicense/LicenseExists").Result;
            try
            {
                response.EnsureSuccessStatusCode();

                result = response.Content.ReadAsStringAsync().Result;
                b_result = JsonConvert.DeserializeObject<bool>(result);
            }
            catch (HttpRequestException)
            {
            }
            catch (Exception)
            {
            }
            return b_result;
        }
        public string GetTerminalName()
        {
            string result = null;
            HttpResponseMessage response = null;
            // As in LicenseExists, the request is outside the try, so only status and body
            // failures are turned into codes below.
            response = this.Client.GetAsync("api/PluginLicense/TerminalName").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                result = JsonConvert.DeserializeObject<string>(result);
            }
            catch (HttpRequestException)
            {
                // The status code splits the failure: 404 gives CT_LicenseServerNotFound, and any
                // other non-success code gives CT_PF_CannotConnectLicenceService.
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    result = "CT_LicenseServerNotFound";
                }
                else
                {
                    result = "CT_PF_CannotConnectLicenceService";
                }
            }
            catch (Exception)
            {
                // A body that fails to deserialise as a string gives CT_LicenceServerError, so
                // callers receive a code string in place of a terminal name.
                result = "CT_LicenceServerError";
            }
            return result;
        }

        public List<MessageInfo> GetAllTerminals()
        {
            var resMessage = Client.GetAsync("api/PluginLicense/GetAllTerminals").Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<List<MessageInfo>>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }

        public string GetLicenseTerminalsFolderPath()
        {
            var resMessage = Client.GetAsync("api/PluginLicense/GetLicenseTerminalsFolderPath").Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<string>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }

        public void ClearAvailableTerminals()
        {
            // Issues a GET on the ClearAvailableTerminals route and checks only the status; no
            // body is read.
            var resMessage = Client.GetAsync("api/PluginLicense/ClearAvailableTerminals").Result;
            resMessage.EnsureSuccessStatusCode();
        }

        public int GetNumberOfLicenses()
        {
            var resMessage = Client.GetAsync("api/PluginLicense/GetNumberOfLicenses").Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<int>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public int GetNumberOfAvailableLicenses()
        {
            var resMessage = Client.GetAsync("api/PluginLicense/GetNumberOfAvailableLicenses").Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<int>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }

        public bool IsTerminalLicensed(String tkey,int port)
        {
            // tkey and port go directly into the query, e.g. tkey T1 and port 9100 give
            // IsTerminalLicensed?tkey=T1&port=9100.
            var resMessage = Client.GetAsync($"api/PluginLicense/IsTerminalLicensed?tkey={tkey}&port={port}").Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<bool>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public bool TrialPeriod()
        {
            bool result = false;
            HttpResponseMessage response = null;
            response = Client.GetAsync("api/PluginLicense/TrialPeriod").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                result = JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
            }
            catch (HttpRequestException reqException)
            {
                // Non-success statuses are passed to ThrowException together with the response.
                response.ThrowException(reqException);
            }
            catch (Exception ex)
            {
                // Any other failure, such as a body that is not a JSON boolean, is wrapped in a
                // LicenseServerException carrying CT_LicenceServerError and the original message.
                throw new LicenseServerException("CT_LicenceServerError", ex.Message, ex);
            }
            return result;
        }

        public int TrialLeft()
        {
            // -1 is the value held before the server's answer is deserialised.
            int result = -1;
            HttpResponseMessage response = null;
            response = Client.GetAsync("api/PluginLicense/TrialLeft").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                result = JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
            }
            catch (HttpRequestException reqException)
            {
                response.ThrowException(reqException);
            }
            catch (Exception ex)
            {
                throw new LicenseServerException("CT_LicenceServerError", ex.Message, ex);
            }
            return result;
        }
        public int DaysLeft()
        {
            var resMessage = Client.GetAsync("api/PluginLicense/DaysLeft").Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<int>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public string GetFilePath()
        {
            string result = string.Empty;
            var resMessage = Client.GetAsync("api/PluginLicense/GetFilePath").Result;
            resMessage.EnsureSuccessStatusCode();
            result = JsonConvert.DeserializeObject<string>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }
        public DateTime? DebugGetDateTime()
        {
            var resMessage = Client.GetAsync("api/PluginLicense/DebugGetDateTime").Result;
            resMessage.EnsureSuccessStatusCode();
            // The body is read as a non-nullable DateTime and then widened to DateTime?, so a
            // successful call returns a value and never null.
            return JsonConvert.DeserializeObject<DateTime>(resMessage.Content.ReadAsStringAsync().Result);
        }

        public string Update(MessageInfo messageInfo)
        {
            // Update and Delete both post the MessageInfo as JSON and return the server's string
            // reply.
            var resMessage = Client.PostAsJsonAsync(String.Format($"api/PluginLicense/Update"), messageInfo).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<string>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }

        public string Delete(MessageInfo messageInfo)
        {
            var resMessage = Client.PostAsJsonAsync(String.Format($"api/PluginLicense/Delete"), messageInfo).Result;
            resMessage.EnsureSuccessStatusCode();
            var result = JsonConvert.DeserializeObject<string>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }

        public string GetPublicKey()
        {
            string result = string.Empty;
            var resMessage = Client.GetAsync("api/PluginLicense/GetPublicKey").Result;
            resMessage.EnsureSuccessStatusCode();
            // Returns the key deserialised as a JSON string; Aprove reads the same route raw and
            // decodes it from Base64 itself.
            result = JsonConvert.DeserializeObject<string>(resMessage.Content.ReadAsStringAsync().Result);
            return result;
        }

        /// <summary>
        /// Challenges the server to prove it can read a message for this port, using the privateKey
        /// field for the reply; see the steps below.
        /// </summary>
        public bool Aprove(int port)
        {
            try
            {
                // The 15-second timeout is set on the Client before the exchange and remains set
                // afterwards.
                this.Client.Timeout = TimeSpan.FromSeconds(15);
                var url = Address;
                var requestUrl = new System.Uri(url, "api/PluginLicense/GetPublicKey");
                var resMessage = Client.GetAsync(requestUrl).Result;
                resMessage.EnsureSuccessStatusCode();
                // The raw body is a JSON string, so surrounding double quotes are trimmed off; the
                // rest is decoded from Base64 and read as UTF-8 text to obtain the public key.
                var result = resMessage.Content.ReadAsStringAsync().Result.Trim('\"');
                string publicKey = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(result));
                // A new GUID per call makes each challenge distinct; the port travels in the same
                // MessageID.
                var guid = Guid.NewGuid();
                MessageID mesID = new MessageID();
                mesID.port = port;
                mesID.message = guid.ToString();
                // The MessageID is serialised to JSON and passed to EncryptRSA with the public
                // key; the result is URL-encoded because it is placed in the query string.
                string message = WebUtility.UrlEncode(RequestExtension.EncryptRSA(JsonConvert.SerializeObject(mesID), publicKey));
                requestUrl = new System.Uri(url, "api/PluginLicense/Aprove?message=" + message);
                var resultMessage = Client.GetAsync(requestUrl).Result;
                resultMessage.EnsureSuccessStatusCode();
                // The reply is again a quoted JSON string; it is unquoted and passed to DecryptRSA
                // with the stored privateKey.
                var decResult = RequestExtension.DecryptRSA(resultMessage.Content.ReadAsStringAsync().Result.Trim('\"'), privateKey);

                var returnMessageID = JsonConvert.DeserializeObject<MessageID>(decResult);
                // Approval holds only if the returned message equals the GUID sent, ignoring case;
                // e.g. the same GUID written in upper case still matches.
                return returnMessageID.message.Equals(mesID.message, StringComparison.InvariantCultureIgnoreCase);
            }
            catch (Exception exc)
            {
                // Any failure along the way, such as a timeout, an error status, a reply that will
                // not decrypt or a null message, yields false rather than an exception.
                return false;
            }
        }
        /// <summary>
        /// Same exchange as Aprove(int), but it decrypts with the key passed in instead of the
        /// stored field.
        /// </summary>
        public bool Aprove(int port,string privateKey)
        {
            try
            {
                this.Client.Timeout = TimeSpan.FromSeconds(15);
                var url = Address;
                var requestUrl = new System.Uri(url, "api/PluginLicense/GetPublicKey");
                var resMessage = Client.GetAsync(requestUrl).Result;
                resMessage.EnsureSuccessStatusCode();
                var result = resMessage.Content.ReadAsStringAsync().Result.Trim('\"');
                string publicKey = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(result));
                var guid = Guid.NewGuid();
                MessageID mesID = new MessageID();
                mesID.port = port;
                mesID.message = guid.ToString();
                string message = WebUtility.UrlEncode(RequestExtension.EncryptRSA(JsonConvert.SerializeObject(mesID), publicKey));
                requestUrl = new System.Uri(url, "api/PluginLicense/Aprove?message=" + message);
                var resultMessage = Client.GetAsync(requestUrl).Result;
                resultMessage.EnsureSuccessStatusCode();
                var decResult = RequestExtension.DecryptRSA(resultMessage.Content.ReadAsStringAsync().Result.Trim('\"'), privateKey);

                var returnMessageID = JsonConvert.DeserializeObject<MessageID>(decResult);
                return returnMessageID.message.Equals(mesID.message, StringComparison.InvariantCultureIgnoreCase);
            }
            catch (Exception exc)
            {
                return false;
            }
        }
    }
}
