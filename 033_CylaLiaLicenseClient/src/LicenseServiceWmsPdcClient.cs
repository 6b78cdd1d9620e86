/*
 * Exposes a license server's HTTP API as blocking calls on the Client and Address inherited from
 * LicenseServerClientBase; the class keeps no state of its own. Almost every method sends one
 * request to an api/PDCLicense route (GetDbCredentials uses api/Database) and waits on .Result.
 * EnsureSuccessStatusCode then turns a non-2xx reply into HttpRequestException, and Json.NET
 * parses the body into the return type. The methods differ mainly in how they handle failure. Most
 * let exceptions propagate, and TestConnection, GetTerminalName and LicenseExists turn failures
 * into a return value. TrialPeriod, TrialLeft and GetDbCredentials rethrow them as
 * LicenseServerException carrying a LicenseServerMessages member name produced by nameof.
 */
using CylaLia.License.Client.Exceptions;
using CylaLia.License.Client.Helpers;
using CylaLia.License.Client.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;

namespace CylaLia.License.Client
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
        /// Uploads the file at loc as a multipart part named "file" that carries its file name. The
        /// full path goes in the loc query value as Base64 of its UTF-8 bytes, so "C:" becomes
        /// "Qzo=". FileMode.Open throws if the file does not exist. The request is sent and the
        /// reply read inside the using block because the StreamContent reads from the open
        /// FileStream while sending.
        /// </summary>
        public bool LoadLicense(string loc)
        {
            var httpRequestMessage = new HttpRequestMessage();
            var form = new MultipartFormDataContent();
            using (FileStream filestream = new FileStream(loc, System.IO.FileMode.Open))
            {
                string fileName = System.IO.Path.GetFileName(loc);
                form.Add(new StreamContent(filestream), "file", fileName);
                var locationParamValue = Convert.ToBase64String(Encoding.UTF8.GetBytes(loc));

                httpRequestMessage.Method = HttpMethod.Post;
                httpRequestMessage.Content = form;
                httpRequestMessage.RequestUri = new Uri(Address, $"api/PDCLicense/LoadLicense?loc={locationParamValue}");
                var response = Client.SendAsync(httpRequestMessage).Result;
                response.EnsureSuccessStatusCode();
                // The server answers with a JSON boolean, parsed only after the status check above
                // has passed.
                return JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
            }
        }
        /// <summary>
        /// Returns the server's JSON string on success. For status and connection failures it
        /// returns a LicenseServerMessages member name as plain text, such as
        /// "CT_LicenseServerNotFound", instead of throwing.
        /// </summary>
        public string TestConnection()
        {
            string result = "";
            HttpResponseMessage resp = null;
            try
            {
                 resp = Client.GetAsync($"api/PDCLicense/TestConnection").Result;
                resp.EnsureSuccessStatusCode();
                result = resp.Content.ReadAsStringAsync().Result;
                result = JsonConvert.DeserializeObject<string>(result);
            }
            catch(HttpRequestException ex) {
                // Reached when EnsureSuccessStatusCode rejects the status: 404 maps to the
                // not-found key, every other non-success status to CT_CannotConnectLicenceService.
                Console.WriteLine(ex.ToString());
                if (resp.StatusCode == HttpStatusCode.NotFound)
                {
                    result = nameof(LicenseServerMessages.CT_LicenseServerNotFound);
                }
                else
                {
                    result = nameof(LicenseServerMessages.CT_CannotConnectLicenceService);
                }
            }
            catch (Exception ex)
            {
                // Failures raised while waiting on .Result arrive wrapped in AggregateException,
                // so this unwraps two levels. An HttpRequestException whose own inner exception is
                // a WebException yields the cannot-connect key. Anything else, including a body
                // that isn't a JSON string, yields CT_LicenceServerError.
                if (ex.InnerException != null)
                    if (ex.InnerException is HttpRequestException)
            	    {
                        var ex2 = ex.InnerException as HttpRequestException;
                        if (ex2.InnerException != null)
                            if (ex2.InnerException is WebException)
                            {
                                var webEx = ex2.InnerException;
                                return nameof(LicenseServerMessages.CT_CannotConnectLicenceService);
                            }
                    }
                result = nameof(LicenseServerMessages.CT_LicenceServerError);
            }
            return result;
        }
        /// <summary>
        /// Follows the pattern most methods below share. A non-2xx status throws
        /// HttpRequestException, a failure inside GetAsync surfaces from .Result as
        /// AggregateException, and the body is a JSON string literal. A body of "abc" in JSON
        /// quotes therefore parses to abc without the quotes.
        /// </summary>
        public string ValidateLicence()
        {
            var resp = Client.GetAsync($"api/PDCLicense/ValidLicense").Result;
            resp.EnsureSuccessStatusCode();
            
            return JsonConvert.DeserializeObject<string>(resp.Content.ReadAsStringAsync().Result);
        }
        public string InitializePDCManager()
        {
            var resp = Client.GetAsync($"api/PDCLicense/InitializePDCManager").Result;
            resp.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<string>(resp.Content.ReadAsStringAsync().Result);
        }
        public bool IsLicenseValid()
        {
            var resp = Client.GetAsync($"api/PDCLicense/IsLicenseValid").Result;
            resp.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<bool>(resp.Content.ReadAsStringAsync().Result);
        }
        public string LoadTerminals()
        {
            var resp = Client.GetAsync($"api/PDCLicense/LoadTerminals").Result;
            resp.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<string>(resp.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// The three IsUserAllowed overloads call the same route and differ only in query keys.
        /// They send hkey alone, hkey with tname and servername, or oldkey and newkey with tname
        /// and servername.
        /// </summary>
        public bool IsUserAllowed(string hardwareKey)
        {
            var resp = Client.GetAsync($"api/PDCLicense/IsUserAllowed?hkey={hardwareKey}").Result;
            resp.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<bool>(resp.Content.ReadAsStringAsync().Result);
        }
        public bool IsUserAllowed(string hardwareKey, string terminalName, string serverName)
        {
            var resp = Client.GetAsync($"api/PDCLicense/IsUserAllowed?hkey={hardwareKey}&tname={terminalName}&servername={serverName}").Result;
            resp.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<bool>(resp.Content.ReadAsStringAsync().Result);
        }
        public bool IsUserAllowed(string oldhardwareKey, string newhardwarekey, string terminalName, string serverName)
        {
            var resp = Client.GetAsync($"api/PDCLicense/IsUserAllowed?oldkey={oldhardwareKey}&newkey={newhardwarekey}&tname={terminalName}&servername={serverName}").Result;
            resp.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<bool>(resp.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// Passes the two arguments as the username and userpassword query values and maps the JSON
        /// reply onto HttpSapUser's SapUsername and SapPasswordCrypt fields.
        /// </summary>
        public HttpSapUser ValidateTerminalUser(string username, string userpassword)
        {
            var resp = Client.GetAsync($"api/PDCLicense/GetTerminalUser?username={username}&userpassword={userpassword}").Result;
            resp.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<HttpSapUser>(resp.Content.ReadAsStringAsync().Result);
        }
     

        public string TestAvail()
        {
            var resp = Client.GetAsync($"api/PDCLIcense/TestAvail").Result;
            resp.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<string>(resp.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// Returns false rather than throwing when the status is non-2xx or the body is not a JSON
        /// boolean, since both catch blocks drop the error. GetAsync runs before the try, so a
        /// connection failure still escapes as AggregateException.
        /// </summary>
        public bool LicenseExists()
        {
            var result = false;
            var resp = Client.GetAsync($"api/PDCLicense/LicenseExists").Result;
            try
            {
                resp.EnsureSuccessStatusCode();

                result = JsonConvert.DeserializeObject<bool>(resp.Content.ReadAsStringAsync().Result);
            }
            catch (HttpRequestException ex)
            {
               var statusCode = resp.StatusCode;
            }
            catch (Exception ex)
            {

            }
            return result;
        }
        /// <summary>
        /// Maps a 404 to the not-found key, like TestConnection, but any other non-success status
        /// yields CT_PF_CannotConnectLicenceService. Other errors inside the try give
        /// CT_LicenceServerError. The request itself sits outside the try, so connection failures
        /// propagate.
        /// </summary>
        public string GetTerminalName()
        {
            string result = null;
            var resp = Client.GetAsync($"api/PDCLicense/TerminalName").Result;
            try
            {
                resp.EnsureSuccessStatusCode();
                result = resp.Content.ReadAsStringAsync().Result;
                result = JsonConvert.DeserializeObject<string>(result);
            }
            catch(HttpRequestException ex)
            {
                if (resp.StatusCode == HttpStatusCode.NotFound)
                {
                    result = nameof(LicenseServerMessages.CT_LicenseServerNotFound);
                }
                else
                {
                    result = nameof(LicenseServerMessages.CT_PF_CannotConnectLicenceService);
                }
            }
            catch (Exception ex)
            {
                result = nameof(LicenseServerMessages.CT_LicenceServerError);
            }
            return result;
        }
        public List<TerminalUserInfo> GetTerminalsUsers()
        {

            var resp = Client.GetAsync($"api/PDCLicense/GetTerminalUsers").Result;
            resp.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<List<TerminalUserInfo>>(resp.Content.ReadAsStringAsync().Result);
        }
        public List<TerminalInfo> GetAllTerminals()
        {

            var resp = Client.GetAsync($"api/PDCLicense/GetAllTerminals").Result;
            resp.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<List<TerminalInfo>>(resp.Content.ReadAsStringAsync().Result);
        }
        public string GetLicenseTerminalsFolderPath()
        {
            var resp = Client.GetAsync($"api/PDCLicense/GetLicenseTerminalsFolderPath").Result;
            resp.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<string>(resp.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// Calls the route only for its effect: the body is ignored, and only a non-2xx status
        /// throws.
        /// </summary>
        public void ClearAvailableTerminals()
        {
            var resp = Client.GetAsync($"api/PDCLicense/ClearAvailableTerminals").Result;
            resp.EnsureSuccessStatusCode();
        }
        public int GetNumberOfLicenses()
        {
            var resp = Client.GetAsync($"api/PDCLicense/GetNumberOfLicenses").Result;
            resp.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<int>(resp.Content.ReadAsStringAsync().Result);
        }
        public int GetNumberOfAvailableLicenses()
        {
            var resp = Client.GetAsync($"api/PDCLicense/GetNumberOfAvailableLicenses").Result;
            resp.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<int>(resp.Content.ReadAsStringAsync().Result);
        }
        public bool IsTerminalLicensed(string tkey)
        {
            var resp = Client.GetAsync($"api/PDCLicense/IsTerminalLicensed?tkey={tkey}").Result;
            resp.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<bool>(resp.Content.ReadAsStringAsync().Result);
        }
        public string GetHardwareKey()
        {
            var resp = Client.GetAsync($"api/PDCLicense/HardwareKey").Result;
            resp.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<string>(resp.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// Succeeds only with a JSON boolean, and every failure inside the try becomes a
        /// LicenseServerException. The GetAsync call before the try can still fail with
        /// AggregateException.
        /// </summary>
        public bool TrialPeriod()
        {
            bool result = false;
            var resp = Client.GetAsync($"api/PDCLicense/TrialPeriod").Result;
            try
            {
                resp.EnsureSuccessStatusCode();
                result = JsonConvert.DeserializeObject<bool>(resp.Content.ReadAsStringAsync().Result);
            }
            catch (HttpRequestException ex)
            {
                // ThrowException always throws, using the key, two spaces, then the request URI as
                // the message. An exception thrown from this catch clause is not caught by the
                // sibling catch (Exception), so the caller receives it unchanged.
                resp.ThrowException(ex);
            }
            catch (Exception ex)
            {
           
                throw new LicenseServerException(nameof(LicenseServerMessages.CT_LicenceServerError), ex.Message, ex);

            }
            return result;
        }
        public int TrialLeft()
        {
            // The -1 start value is never returned: every path either assigns the parsed number or
            // throws.
            int result = -1;
            var resp = Client.GetAsync($"api/PDCLicense/TrialLeft").Result;
            try
            {
                resp.EnsureSuccessStatusCode();
                result = JsonConvert.DeserializeObject<int>(resp.Content.ReadAsStringAsync().Result);
            }
            catch (HttpRequestException ex)
            {
                // Chooses the same keys as ThrowException but does not append the request URI.
                var message = "";
                if (resp.StatusCode == HttpStatusCode.NotFound)
                {
                    message = nameof(LicenseServerMessages.CT_LicenseServerNotFound);
                }
                else
                {
                    message = nameof(LicenseServerMessages.CT_PF_CannotConnectLicenceService);
                }
                throw new LicenseServerException(message, ex.Message, ex);
            }
            catch (Exception ex)
            {
                throw new LicenseServerException(nameof(LicenseServerMessages.CT_LicenceServerError), ex.Message, ex);
            }
            return result;
        }
        public int DaysLeft()
        {
            var resp = Client.GetAsync($"api/PDCLicense/DaysLeft").Result;
            resp.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<int>(resp.Content.ReadAsStringAsync().Result);
        }

        public string GetFilePath()
        {
            string resp = string.Empty;
            var req = Client.GetAsync($"api/PDCLicense/GetFilePath").Result;
            req.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<string>(req.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// The body is parsed into a non-nullable DateTime, so the nullable result always holds a
        /// value when the method returns.
        /// </summary>
        public DateTime? DebugGetDateTime()
        {
            var rs = Client.GetAsync($"api/PDCLicense/DebugGetDateTime").Result;
            DateTime d = DateTime.MinValue;
            rs.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<DateTime>(rs.Content.ReadAsStringAsync().Result);
        }
        /// <summary>
        /// Expects a JSON array of at least three strings and passes the first three, in order, to
        /// the DbData constructor. A shorter array raises IndexOutOfRangeException and a JSON null
        /// raises NullReferenceException. Both are rethrown as LicenseServerException with
        /// CT_LicenceServerError.
        /// </summary>
        public DbData GetDbCredentials(string companyName, string serverAddress)
        {
            var resp = Client.GetAsync($"api/Database/GetDbCredentials?companyName={companyName}&serverAddress={serverAddress}").Result;
            try
            {
                resp.EnsureSuccessStatusCode();

                var res = JsonConvert.DeserializeObject<string[]>(resp.Content.ReadAsStringAsync().Result);
                return new DbData(res[0], res[1], res[2]);
            }
            catch (HttpRequestException ex)
            {
                resp.ThrowException(ex);

            }
            catch (Exception ex)
            {
                throw new LicenseServerException(nameof(LicenseServerMessages.CT_LicenceServerError), ex.Message, ex);
            }
            // Never reached at run time, because ThrowException always throws. The compiler still
            // needs this return because it cannot see that.
            return null;
        }
    }
}
