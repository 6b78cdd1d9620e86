/*
 * Synchronous client for the license server's PDCLicense and Database routes: each method sends a
 * request relative to the inherited base address, blocks on .Result and JSON-deserializes the body
 * into a bool, int, string, list or model object. Most methods let the HttpRequestException from
 * EnsureSuccessStatusCode escape to the caller. TestConnection and GetTerminalName instead return
 * CT_ message-key strings. LicenseExists turns status or body failures into false. TrialPeriod,
 * TrialLeft and GetDbCredentials rethrow failures as license-server exceptions carrying those
 * keys. Query values pass through EncodeQueryValue, and the only shared state is the base class's
 * HttpClient.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using CylaLia.License.Data;
using CylaLia.License.Data.Exceptions;
using CylaLia.License.Data.Models.TerminalUsers;
using CylaLia.License.Data.Models.Terminals;
using Newtonsoft.Json;

namespace CylaLia.LicenseServer.Client.API
{
    public class LicenseServiceWmsPdcClient : LicenseServerClientBase
    {
        public LicenseServiceWmsPdcClient(string url) : base(url)
        {
        }
        public LicenseServiceWmsPdcClient(Uri uri) : base(uri)
        { 
        }
        /// <summary>
        /// Posts the file at path loc as the multipart field "file", named by its file name, and
        /// also sends loc itself as a Base64 string of its UTF-8 bytes in the query. FileMode.Open
        /// throws FileNotFoundException for a missing file before any request is made. Returns the
        /// server's JSON bool.
        /// </summary>
        public bool LoadLicense(string loc)
        {
            var requestMessage = new HttpRequestMessage();

            var content = new MultipartFormDataContent();

            FileStream fs = new FileStream(loc, FileMode.Open);
            string fileName = Path.GetFileName(loc);
            content.Add(new StreamContent(fs), "file", fileName);

            string locBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(loc));

            requestMessage.Method = HttpMethod.Post;

            requestMessage.Content = content;

            requestMessage.RequestUri = new Uri(this.Address, string.Format("api/PDCLicense/LoadLicense?loc={0}", locBase64));

            var response = this.Client.SendAsync(requestMessage).Result;
            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Returns the server's string on success; on failure it returns a message key instead of
        /// throwing.
        /// </summary>
        public string TestConnection()
        {
            string responseString = "";
            HttpResponseMessage response = null;
            try
            {
                response = this.Client.GetAsync(string.Format("api/PDCLicense/TestConnection")).Result;
                response.EnsureSuccessStatusCode();
                responseString = response.Content.ReadAsStringAsync().Result;
                responseString = JsonConvert.DeserializeObject<string>(responseString);
            }
            catch (HttpRequestException e)
            {
                Console.WriteLine(e.ToString());
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    responseString = "CT_LicenseServerNotFound";
                }
                else
                {
                    responseString = "CT_CannotConnectLicenceService";
                }
            }
            catch (Exception e)
            {
                // A send failure arrives as an AggregateException. If its inner
                // HttpRequestException itself wraps a WebException, the result is
                // CT_CannotConnectLicenceService. Every other error, including a body that is not
                // a JSON string, yields CT_LicenceServerError.
                if(e.InnerException != null && e.InnerException is HttpRequestException)
                {
                    HttpRequestException httpRequestException = e.InnerException as HttpRequestException; ;

                    if (httpRequestException.InnerException != null && httpRequestException.InnerException is WebException)
                    {
                        return "CT_CannotConnectLicenceService";
                    }
                }
                responseString = "CT_LicenceServerError";
            }
            return responseString;
        }
        public string ValidateLicence()
        {
            // string.Format receives an already-interpolated string with no braces, so it returns
            // that string unchanged.
            var response = this.Client.GetAsync(string.Format($"api/PDCLicense/ValidLicense")).Result;
            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }
        public string InitializePDCManager()
        {
            var response = this.Client.GetAsync("api/PDCLicense/InitializePDCManager").Result;
            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }
        public bool IsLicenseValid()
        {
            var response = this.Client.GetAsync(string.Format($"api/PDCLicense/IsLicenseValid")).Result;
            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
        }
        public string LoadTerminals()
        {
            var response = this.Client.GetAsync(string.Format($"api/PDCLicense/LoadTerminals")).Result;
            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// Asks about a single hardware key, sent as hkey.
        /// </summary>
        public bool IsUserAllowed(string hardwareKey)
        {
            // Values are escaped by EncodeQueryValue before string.Format sees them, so a brace in
            // hardwareKey becomes %7B and cannot break the format string.
            var response = this.Client.GetAsync(string.Format($"api/PDCLicense/IsUserAllowed?hkey={EncodeQueryValue(hardwareKey)}")).Result;
            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// Same route as the one-key overload, with terminal and server names added as tname and
        /// servername. A null argument is sent as an empty value, e.g. "tname=".
        /// </summary>
        public bool IsUserAllowed(string hardwareKey, string terminalName,string serverName)
        {
            var response = this.Client.GetAsync(string.Format($"api/PDCLicense/IsUserAllowed?hkey={EncodeQueryValue(hardwareKey)}&tname={EncodeQueryValue(terminalName)}&servername={EncodeQueryValue(serverName)}")).Result;
            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// Sends both the old and the new key (oldkey, newkey) with the terminal and server names.
        /// The server's bool answer is returned as is.
        /// </summary>
        public bool IsUserAllowed(string oldhardwareKey,string newhardwarekey, string terminalName, string serverName)
        {
            var response = this.Client.GetAsync(string.Format($"api/PDCLicense/IsUserAllowed?oldkey={EncodeQueryValue(oldhardwareKey)}&newkey={EncodeQueryValue(newhardwarekey)}&tname={EncodeQueryValue(terminalName)}&servername={EncodeQueryValue(serverName)}")).Result;
            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Looks the user up by a single user code. A JSON null body yields null rather than an
        /// exception.
        /// </summary>
        public HttpSapUser ValidateTerminalUser(string usercode)
        {
            var response = this.Client.GetAsync(string.Format($"api/PDCLicense/GetTerminalUser?usercode={EncodeQueryValue(usercode)}")).Result;
            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<HttpSapUser>(response.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// Looks the user up by name and password, both carried in the query string. A JSON null
        /// body yields null.
        /// </summary>
        public HttpSapUser ValidateTerminalUser(string username,string userpassword)
        {
            var response = this.Client.GetAsync(string.Format($"api/PDCLicense/GetTerminalUser?username={EncodeQueryValue(username)}&userpassword={EncodeQueryValue(userpassword)}")).Result;
            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<HttpSapUser>(response.Content.ReadAsStringAsync().Result);
        }
        public string TestAvail()
        {
            var response = this.Client.GetAsync(string.Format($"api/PDCLIcense/TestAvail")).Result;

            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// The GET and its .Result sit outside the try, so a send failure escapes as
        /// AggregateException. Only a non-success status or an unparsable body is swallowed and
        /// reported as false.
        /// </summary>
        public bool LicenseExists()
        {
            bool licenseExists = false;
            var response = this.Client.GetAsync("api/PDCLicense/LicenseExists").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                licenseExists = JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
            }
            catch (HttpRequestException)
            {
            }
            catch (Exception)
            {
            }
            return licenseExists;
        }

        /// <summary>
        /// Returns the terminal name or a message key. A 404 gives CT_LicenseServerNotFound, and
        /// any other non-success status gives CT_PF_CannotConnectLicenceService, a different key
        /// from the one TestConnection returns. A body that fails to parse gives
        /// CT_LicenceServerError. A send failure is outside the try and propagates.
        /// </summary>
        public string GetTerminalName()
        {
            string responseString = null;
            var response = this.Client.GetAsync("api/PDCLicense/TerminalName").Result;
            try
            {
                response.EnsureSuccessStatusCode();

                responseString = response.Content.ReadAsStringAsync().Result;
                responseString = JsonConvert.DeserializeObject<string>(responseString);
            }
            catch (HttpRequestException e)
            {
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    responseString = "CT_LicenseServerNotFound";
                }
                else
                {
                    responseString = "CT_PF_CannotConnectLicenceService";
                }
            }
            catch (Exception e)
            {
                responseString = "CT_LicenceServerError";
            }
            return responseString;
        }

        /// <summary>
        /// A JSON null body returns null, and an empty array returns an empty list.
        /// </summary>
        public List<TerminalUser> GetTerminalsUsers()
        {
            var response = this.Client.GetAsync("api/PDCLicense/GetTerminalUsers").Result;

            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<List<TerminalUser>>(response.Content.ReadAsStringAsync().Result);
        }
        public List<TerminalInfo> GetAllTerminals()
        {
            var response = this.Client.GetAsync("api/PDCLicense/GetAllTerminals").Result;

            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<List<TerminalInfo>>(response.Content.ReadAsStringAsync().Result);
        }

        public string GetLicenseTerminalsFolderPath()
        {
            var response = this.Client.GetAsync("api/PDCLicense/GetLicenseTerminalsFolderPath").Result;

            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// Issued as a GET; only the status is checked and the body is ignored.
        /// </summary>
        public void ClearAvailableTerminals()
        {
            var response = this.Client.GetAsync("api/PDCLicense/ClearAvailableTerminals").Result;

            response.EnsureSuccessStatusCode();
        }
        public int GetNumberOfLicenses()
        {
            var response = Client.GetAsync("api/PDCLicense/GetNumberOfLicenses").Result;
            
            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
        }
        public int GetNumberOfAvailableLicenses()
        {
            var response = Client.GetAsync("api/PDCLicense/GetNumberOfAvailableLicenses").Result;

            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// tkey is escaped by EncodeQueryValue, and null is sent as an empty value.
        /// </summary>
        public bool IsTerminalLicensed(string tkey)
        {
            var response = this.Client.GetAsync(string.Format($"api/PDCLicense/IsTerminalLicensed?tkey={EncodeQueryValue(tkey)}")).Result;

            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
        }
        public string GetHardwareKey()
        {
            var response = this.Client.GetAsync("api/PDCLicense/HardwareKey").Result;

            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// The status is mapped to a key just as in GetTerminalName. Here, though, the key is
        /// thrown inside a LicenseServerException together with the original message and the inner
        /// exception. A send failure is outside the try and propagates as AggregateException.
        /// </summary>
        public bool TrialPeriod()
        {
            bool trialPeriod = false;
            var response = this.Client.GetAsync("api/PDCLicense/TrialPeriod").Result;
            try
            {
                response.EnsureSuccessStatusCode();

                trialPeriod = JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
            }
            catch (HttpRequestException e)
            {
                string exMessage = "";
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    exMessage = "CT_LicenseServerNotFound";
                }
                else
                {
                    exMessage = "CT_PF_CannotConnectLicenceService";
                }
                throw new LicenseServerException(exMessage, e.Message, e);
            }
            catch (Exception e)
            {
                throw new LicenseServerException("CT_LicenceServerError", e.Message, e);
            }
            return trialPeriod;
        }
        /// <summary>
        /// Uses the same error mapping as TrialPeriod. Every path either assigns trialLeft from the
        /// body or throws.
        /// </summary>
        public int TrialLeft()
        {
            int trialLeft = -1;
            var response = this.Client.GetAsync("api/PDCLicense/TrialLeft").Result;
            try
            {
                response.EnsureSuccessStatusCode();

                trialLeft = JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
            }
            catch (HttpRequestException e)
            {
                string exMessage = "";
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    exMessage = "CT_LicenseServerNotFound";
                }
                else
                {
                    exMessage = "CT_PF_CannotConnectLicenceService";
                }
                throw new LicenseServerException(exMessage, e.Message, e);
            }
            catch (Exception e)
            {
                throw new LicenseServerException("CT_LicenceServerError", e.Message, e);
            }
            return trialLeft;
        }
        public int DaysLeft()
        {
            var response = this.Client.GetAsync("api/PDCLicense/DaysLeft").Result;

            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
        }

        public string GetFilePath()
        {
            var response = this.Client.GetAsync("api/PDCLicense/GetFilePath").Result;

            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// The body is read as a non-nullable DateTime, so a returned value always has HasValue
        /// true.
        /// </summary>
        public DateTime? DebugGetDateTime()
        {
            var response = this.Client.GetAsync("api/PDCLicense/DebugGetDateTime").Result;

            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<DateTime>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Expects a JSON string array whose first three items are passed positionally to DbData.
        /// For example, ["a","b","c"] becomes new DbData("a","b","c").
        /// </summary>
        public DbData GetDbCredentials(string companyName,string serverAddress)
        {
            DbData dbData;
            var response = this.Client.GetAsync($"api/Database/GetDbCredentials?companyName={EncodeQueryValue(companyName)}&serverAddress={EncodeQueryValue(serverAddress)}").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                var strArr = JsonConvert.DeserializeObject<string[]>(response.Content.ReadAsStringAsync().Result);
                // An array with fewer than three items throws IndexOutOfRangeException. The
                // general catch turns that into a LicenseServerException with the key
                // CT_LicenceServerError.
                dbData = new DbData(strArr[0], strArr[1], strArr[2]);
            }
            catch (HttpRequestException e)
            {
                string exMessage = "";
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    exMessage = "CT_LicenseServerNotFound";
                }
                else
                {
                    exMessage = "CT_PF_CannotConnectLicenceService";
                }
                // Any non-success status, not only 404, is thrown as LicenseServerNotFound. The
                // key inside it still tells a 404 apart from other statuses.
                throw new LicenseServerNotFound(exMessage, e.Message, e);
            }
            catch (Exception e)
            {
                throw new LicenseServerException("CT_LicenceServerError", e.Message, e);
            }
            return dbData;
        }

        /// <summary>
        /// Returns an empty string for null; otherwise it percent-escapes every character outside
        /// the unreserved set. For example, "a b&amp;c" becomes "a%20b%26c", so spaces and
        /// ampersands cannot split the query.
        /// </summary>
        private static string EncodeQueryValue(string value)
        {
            return value == null ? string.Empty : Uri.EscapeDataString(value);
        }
    }
}
