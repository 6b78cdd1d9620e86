/*
 * Wraps the license server's HTTP API in blocking calls on the inherited Client. Each method
 * builds a relative URL with its arguments interpolated into the text, waits on the task with
 * .Result, checks the status with EnsureSuccessStatusCode and reads the body as a string, number,
 * array or model. The early methods let failures escape as they come. TestConnection turns
 * failures into code strings. From ValidateAssignedLicenceConsistency on, methods rethrow them as
 * LicenseServerNotFound or LicenseServerException carrying a code. GetDbCredentials returns a
 * DbData whose credentials still need Decrypt.
 */
using CylaLia.License.Client.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using CylaLia.License.Client.Helpers;
using Newtonsoft.Json;
using System.Net;
using CylaLia.License.Data.Exceptions;

namespace CylaLia.License.Client
{
    /// <summary>
    /// Client, which every request goes through, and Address, the base Uri that the upload URIs
    /// resolve against, both come from LicenseServerClientBase.
    /// </summary>
    public class LicenseServiceClient : LicenseServerClientBase
    {
        public LicenseServiceClient(string url) : base(url)
        {

        }

        public LicenseServiceClient(Uri uri) : base(uri)
        {
        }
        /// <summary>
        /// Reports the outcome as a string instead of throwing for HTTP or transport failures: the
        /// server's own reply on success, otherwise one of three code strings.
        /// </summary>
        public string TestConnection()
        {
            string ret = "";
            HttpResponseMessage response = null;
            try
            {
                // A failed send surfaces from .Result as an AggregateException, not an
                // HttpRequestException, so it goes to the general catch below.
                response = Client.GetAsync("api/Licenses/TestConnection").Result;

                response.EnsureSuccessStatusCode();
                ret = response.Content.ReadAsStringAsync().Result;
                // The body is a JSON string literal, so deserializing strips the quotes and
                // escapes: a body of "abc" in quotes yields abc.
                ret = JsonConvert.DeserializeObject<string>(ret);
            }

            catch (HttpRequestException e)
            {
                Console.WriteLine(e.ToString());
                // Only EnsureSuccessStatusCode raises HttpRequestException inside this try, so
                // response is set by now. Example: a 500 status is not 404, so the result is
                // CT_PF_CannotConnectLicenceService.
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    ret = "CT_LicenseServerNotFound";
                }
                else
                {
                    ret = "CT_PF_CannotConnectLicenceService";
                }
            }
            catch (Exception e)
            {
                // Looks two levels down: an AggregateException from .Result, an
                // HttpRequestException inside it, and a WebException inside that. Only this exact
                // chain returns the cannot-connect code. Any other shape, such as a body that
                // fails to deserialize, ends as CT_LicenceServerError.
                if (e.InnerException!=null && e.InnerException is HttpRequestException)
                {
                    HttpRequestException httpEx = e.InnerException as HttpRequestException;
                    if (httpEx.InnerException!=null && httpEx.InnerException is WebException)
                    {
                        WebException webEx = httpEx.InnerException as WebException;
                        return "CT_PF_CannotConnectLicenceService";
                    }
                }
                
                ret = "CT_LicenceServerError";
            }
            return ret;
        }
        /// <summary>
        /// Uploads the file at fName as multipart field "file", named by its file name without the
        /// directory, to a route with productCode as a path segment, and returns the server's
        /// string reply.
        /// </summary>
        public string LoadLicenceFile(string fName, string productCode)
        {
            HttpRequestMessage message = new HttpRequestMessage();
            var content = new MultipartFormDataContent();

            // FileMode.Open throws if the file does not exist, before any request is built or
            // sent.
            var fileStream = new FileStream(fName, FileMode.Open);
            var fileName = System.IO.Path.GetFileName(fName);
            content.Add(new StreamContent(fileStream), "file", fileName);
            message.Method = HttpMethod.Post;
            message.Content = content;
            // The relative path is resolved against Address by Uri rules, so Address needs a
            // trailing slash for its last path segment to be kept.
            message.RequestUri = new Uri(Address, $"api/Licenses/LoadLicenceFile/{productCode}");

            HttpResponseMessage response = Client.SendAsync(message).Result;
            response.EnsureSuccessStatusCode();


            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Same upload as the two-argument overload, but to the LoadLicenseFile route, with product
        /// code, localization code and version passed as query values.
        /// </summary>
        public string LoadLicenceFile(string fName, string productCode,string loc,string sapVer)
        {
            
            HttpRequestMessage message = new HttpRequestMessage();
            var content = new MultipartFormDataContent();

            var fileStream = new FileStream(fName, FileMode.Open);
            var fileName = System.IO.Path.GetFileName(fName);
            content.Add(new StreamContent(fileStream), "file", fileName);
            message.Method = HttpMethod.Post;
            message.Content = content;

            message.RequestUri = new Uri(Address, $"api/Licenses/LoadLicenseFile?id={productCode}&companyLocalizationCode={loc}&sapVersion={sapVer}");

            HttpResponseMessage response = Client.SendAsync(message).Result;
            response.EnsureSuccessStatusCode();


            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Adds installNo to the query of the four-argument form; the upload itself is built the
        /// same way.
        /// </summary>
        public string LoadLicenceFile(string fName, string productCode, string loc, string sapVer,string installNo)
        {

            HttpRequestMessage message = new HttpRequestMessage();
            var content = new MultipartFormDataContent();

            var fileStream = new FileStream(fName, FileMode.Open);
            var fileName = System.IO.Path.GetFileName(fName);
            content.Add(new StreamContent(fileStream), "file", fileName);
            message.Method = HttpMethod.Post;
            message.Content = content;

            message.RequestUri = new Uri(Address, $"api/Licenses/LoadLicenseFile?id={productCode}&companyLocalizationCode={loc}&sapVersion={sapVer}&installNo={installNo}");

            HttpResponseMessage response = Client.SendAsync(message).Result;
            response.EnsureSuccessStatusCode();


            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// ReadAsAsync picks a formatter by the response content type instead of always parsing
        /// JSON with JsonConvert.
        /// </summary>
        public LicenseInfo[] GetAvailableLicences(string productId)
        {
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/GetAvailableLicences/{productId}").Result;

            response.EnsureSuccessStatusCode();


            return response.Content.ReadAsAsync<LicenseInfo[]>().Result;
        }

        /// <summary>
        /// The licence id is a path segment; the reply is read as an array of modules with the same
        /// formatter choice as GetAvailableLicences.
        /// </summary>
        public Module[] GetAvailableLicenceModules(string licenceUid)
        {
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/GetAvailableLicenceModules/{licenceUid}").Result;

            response.EnsureSuccessStatusCode();


            return response.Content.ReadAsAsync<Module[]>().Result;
        }

        /// <summary>
        /// Both ids go into the query; the result is whatever array of assignments the server
        /// returns, read by content type.
        /// </summary>
        public UserLicenseAssignment[] GetUserLicences(string userId, string licenceUid)
        {
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/GetUserLicences?userId={userId}&licenceUid={licenceUid}").Result;

            response.EnsureSuccessStatusCode();


            return response.Content.ReadAsAsync<UserLicenseAssignment[]>().Result;
        }

        /// <summary>
        /// Sent as a GET request with both values in the query; returns the server's string reply,
        /// and a non-success status throws HttpRequestException.
        /// </summary>
        public string AssignCompanyLicence(string companyName, string licenceUid)
        {
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/AssignCompanyLicence?companyName={companyName}&licenceUid={licenceUid}").Result;

            response.EnsureSuccessStatusCode();


            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Same request as the two-argument form, with dbAddress added as a third query value.
        /// </summary>
        public string AssignCompanyLicence(string companyName, string licenceUid, string dbAddress)
        {
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/AssignCompanyLicence?companyName={companyName}&licenceUid={licenceUid}&dbAddress={dbAddress}").Result;

            response.EnsureSuccessStatusCode();


            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// companyName is a path segment here, while the dbAddress overload below moves it into the
        /// query.
        /// </summary>
        public string GetCompanyLicence(string companyName)
        {
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/GetCompanyLicence/{companyName}").Result;

            response.EnsureSuccessStatusCode();


            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }

        public string GetCompanyLicence(string companyName,string dbAddress)
        {
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/GetCompanyLicence?companyName={companyName}&dbAddress={dbAddress}").Result;

            response.EnsureSuccessStatusCode();


            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// The argument licenceGuid is sent under the query key licenceUid; the body is read as an
        /// int.
        /// </summary>
        public int GetAvailableLicenceCount(string licenceGuid, string moduleLicenceuid)
        {
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/GetAvailableLicenceCount?licenceUid={licenceGuid}&moduleLicenceuid={moduleLicenceuid}").Result;

            response.EnsureSuccessStatusCode();


            return (response.Content.ReadAsAsync<int>()).Result;
        }

        /// <summary>
        /// Posts the assignment list as a JSON body via PostAsJsonAsync, with the licence and
        /// installation numbers in the query, and returns the server's string reply.
        /// </summary>
        public string AssignUserLicences(string licenceUid, string installationNo, List<UserLicenseAssignment> userLicencese)
        {
            HttpResponseMessage response = Client.PostAsJsonAsync($"api/Licenses/AssignUserLicences?licenceUid={licenceUid}&installationNo={installationNo}", userLicencese).Result;
            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Returns the server's string array as received; these three info methods give no meaning
        /// to the individual indexes.
        /// </summary>
        public string[] GetLicenceFileInfo(string licGuid)
        {
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/GetLicenceFileInfo/{licGuid}").Result;

            response.EnsureSuccessStatusCode();


            return (response.Content.ReadAsAsync<string[]>()).Result;
        }

        public string[] GetModuleLicenceInfo(string licenceUid, string moduleLicenceUid)
        {
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/GetModuleLicenceInfo?licenceUid={licenceUid}&moduleLicenceUid={moduleLicenceUid}").Result;

            response.EnsureSuccessStatusCode();


            return (response.Content.ReadAsAsync<string[]>()).Result;
        }

        public string[] GetMaintenanceLicenceInfo(string licenceUid)
        {
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/GetMaintenanceLicenceInfo?licenceUid={licenceUid}").Result;

            response.EnsureSuccessStatusCode();


            return (response.Content.ReadAsAsync<string[]>()).Result;
        }

        /// <summary>
        /// Sends the same four values as DaysLeft and returns the server's string reply; failures
        /// are not mapped to license exceptions.
        /// </summary>
        public string ValidateLicence(string licGuid, string installNo, string companyLocalizationCode, string sapVersion)
        {
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/ValidateLicence?licenceUid={licGuid}&installNo={installNo}&companyLocalizationCode={companyLocalizationCode}&sapVersion={sapVersion}").Result;

            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Rethrows instead of returning codes: every failure caught here becomes
        /// LicenseServerNotFound, with the chosen code first and the original exception kept
        /// inside.
        /// </summary>
        public string ValidateAssignedLicenceConsistency(string licGuid)
        {
            string ret = null;
            // This wait sits outside the try, so a failed send leaves as the raw
            // AggregateException rather than as a LicenseServerNotFound.
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/ValidateAssignedLicenceConsistency/{licGuid}").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                ret = response.Content.ReadAsStringAsync().Result;
                ret = JsonConvert.DeserializeObject<string>(ret);
            }

            catch (HttpRequestException e)
            {
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    ret = "CT_LicenseServerNotFound";
                }
                else
                {
                    ret = "CT_PF_CannotConnectLicenceService";
                }

                throw new LicenseServerNotFound(ret, e.Message, e);
            }
            catch (Exception e)
            {
                ret = "CT_LicenceServerError";
                throw new LicenseServerNotFound(ret, e.Message, e);
            }
            return ret;
        }

        public LicenseInfo GetCompanyLicenceinfo(string companyName)
        {
            LicenseInfo info = null;
            // The task is kept in a variable so that finally can dispose of it whatever the
            // outcome.
            var gettingResult = Client.GetAsync($"api/Licenses/GetCompanyLicenceinfo/{companyName}");

            HttpResponseMessage response = null;

            try
            {
                // Waiting inside the try lets the AggregateException from a failed send reach its
                // own handler below.
                response = gettingResult.Result;
                response.EnsureSuccessStatusCode();
                info = response.Content.ReadAsAsync<LicenseInfo>().Result;
            }
            catch (HttpRequestException)
            {
                // An exception thrown from one catch clause is not caught by the later clauses of
                // the same try, so this LicenseServerNotFound reaches the caller unchanged. Here
                // the 404 code is CT_PF_LicenseServerNotFound.
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new LicenseServerNotFound("CT_PF_LicenseServerNotFound");
                }
                else
                {
                    throw new LicenseServerNotFound("CT_PF_CannotConnectLicenceService");
                }
            }
            catch (AggregateException aEx)
            {
                // Handle calls the lambda for each inner exception, but the lambda throws in both
                // branches, so the first inner exception decides. If that exception's own cause is
                // a WebException, the result is LicenseServerNotFound; otherwise it is
                // LicenseServerException. Both keep aEx as the inner exception.
                aEx.Handle(x =>
                {
                    if (x.InnerException != null && x.InnerException is WebException)
                    {
                        throw new LicenseServerNotFound("CT_LicenseServerNotFound", "License Server not found", aEx);
                    }
                    else
                    {
                        throw new LicenseServerException("CT_LicenceServerError", "License Server error. Check logs.", aEx);
                    }
                });
            }
            catch(Exception e)
            {
                throw new LicenseServerException("CT_LicenceServerError", e.Message, e);
            }
            finally
            {
                // Task.Dispose requires a finished task, and by this point the task has finished,
                // since .Result either returned or threw.
                gettingResult.Dispose();
            }

            return info;
        }
        /// <summary>
        /// Same flow as the one-argument overload, with companyName and dbAddress sent as the query
        /// keys id and db. Its HttpRequestException branch passes e.Message but not e itself.
        /// </summary>
        public LicenseInfo GetCompanyLicenceinfo(string companyName,string dbAddress)
        {
            LicenseInfo info = null;
            var gettingResult = Client.GetAsync($"api/Licenses/GetCompanyLicenceinfo?id={companyName}&db={dbAddress}");

            HttpResponseMessage response = null;

            try
            {
                response = gettingResult.Result;
                response.EnsureSuccessStatusCode();
                info = response.Content.ReadAsAsync<LicenseInfo>().Result;
            }
            catch (HttpRequestException e)
            {
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new LicenseServerNotFound("CT_PF_LicenseServerNotFound",e.Message);
                }
                else
                {
                    throw new LicenseServerNotFound("CT_PF_CannotConnectLicenceService", e.Message);
                }
            }
            catch (AggregateException aEx)
            {
                aEx.Handle(x =>
                {
                    if (x.InnerException != null && x.InnerException is WebException)
                    {
                        throw new LicenseServerNotFound("CT_LicenseServerNotFound", "License Server not found", aEx);
                    }
                    else
                    {
                        throw new LicenseServerException("CT_LicenceServerError", "License Server error. Check logs.", aEx);
                    }
                });
            }
            catch (Exception e)
            {
                throw new LicenseServerException("CT_LicenceServerError", e.Message, e);
            }
            finally
            {
                gettingResult.Dispose();
            }

            return info;
        }

        public string GetHardwareKey()
        {
            string ret = null;
            // The wait happens before the try, so only status and body errors are mapped below.
            HttpResponseMessage response = Client.GetAsync("api/Licenses/HardwareKey").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                ret = response.Content.ReadAsStringAsync().Result;
                ret = JsonConvert.DeserializeObject<string>(ret);
            }

            catch (HttpRequestException e)
            {
                // A non-success status becomes LicenseServerNotFound with a 404 or non-404 code.
                // Any other failure, such as a body that is not a JSON string, becomes
                // LicenseServerException.
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    ret = "CT_LicenseServerNotFound";
                }
                else
                {
                    ret = "CT_PF_CannotConnectLicenceService";
                }
                throw new LicenseServerNotFound(ret, e.Message, e);
            }
            catch (Exception e)
            {
                ret = "CT_LicenceServerError";
                throw new LicenseServerException(ret, e.Message, e);
            }
            return ret;
        }

        /// <summary>
        /// The body is read as a JSON boolean. Errors map as in GetHardwareKey, with the code kept
        /// in a separate local instead of in ret.
        /// </summary>
        public bool TrialPeriod()
        {
            bool ret = false;
            HttpResponseMessage response = Client.GetAsync("api/Licenses/TrialPeriod").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                ret = JsonConvert.DeserializeObject<bool>(response.Content.ReadAsStringAsync().Result);
            }

            catch (HttpRequestException e)
            {
                string code = "";
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    code = "CT_LicenseServerNotFound";
                }
                else
                {
                    code = "CT_PF_CannotConnectLicenceService";
                }
                throw new LicenseServerNotFound(code, e.Message, e);
            }
            catch (Exception e)
            {
               
                throw new LicenseServerException("CT_LicenceServerError", e.Message, e);
            }
            return ret;
        }

        /// <summary>
        /// The four values form the query, and the reply is parsed as an int. A body that is not
        /// numeric throws in DeserializeObject and becomes LicenseServerException.
        /// </summary>
        public int DaysLeft(string licGuid, string installNo, string companyLocalizationCode, string sapVersion)
        {
            int ret = -1;
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/DaysLeft?licenceUid={licGuid}&installNo={installNo}&companyLocalizationCode={companyLocalizationCode}&sapVersion={sapVersion}").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                ret = JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
            }

            catch (HttpRequestException e)
            {
                string code = "";
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    code = "CT_LicenseServerNotFound";
                }
                else
                {
                    code = "CT_PF_CannotConnectLicenceService";
                }
                throw new LicenseServerNotFound(code, e.Message, e);
            }
            catch (Exception e)
            {

                throw new LicenseServerException("CT_LicenceServerError", e.Message, e);
            }
            return ret;
        }

        /// <summary>
        /// Same request and error pattern as DaysLeft, with no parameters.
        /// </summary>
        public int TrialLeft()
        {
            int ret = -1;
            HttpResponseMessage response = Client.GetAsync("api/Licenses/TrialLeft").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                ret = JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
            }

            catch (HttpRequestException e)
            {
                string code = "";
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    code = "CT_LicenseServerNotFound";
                }
                else
                {
                    code = "CT_PF_CannotConnectLicenceService";
                }
                throw new LicenseServerNotFound(code, e.Message, e);
            }
            catch (Exception e)
            {

                throw new LicenseServerException("CT_LicenceServerError", e.Message, e);
            }
            return ret;
        }

        /// <summary>
        /// Reads an int from the server and throws the same exception types as TrialLeft for a
        /// non-success status and for other failures.
        /// </summary>
        public int GetManagerID()
        {
            int ret = 0;
            HttpResponseMessage response = Client.GetAsync("api/Licenses/GetManagerID").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                ret = JsonConvert.DeserializeObject<int>(response.Content.ReadAsStringAsync().Result);
            }

            catch (HttpRequestException e)
            {
                string code = "";
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    code = "CT_LicenseServerNotFound";
                }
                else
                {
                    code = "CT_PF_CannotConnectLicenceService";
                }
                throw new LicenseServerNotFound(code, e.Message, e);
            }
            catch (Exception e)
            {

                throw new LicenseServerException("CT_LicenceServerErrror", e.Message, e);
            }
            return ret;
        }

        /// <summary>
        /// The query always sends manager=2. Both catch clauses throw LicenseServerNotFound,
        /// including the general case that the other methods report as LicenseServerException.
        /// </summary>
        public string ValidateManager()
        {
            string ret = string.Empty;
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/ValidateManager?manager=2").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                ret = JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
            }

            catch (HttpRequestException e)
            {
                string code = "";
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    code = "CT_LicenseServerNotFound";
                }
                else
                {
                    code = "CT_PF_CannotConnectLicenceService";
                }
                throw new LicenseServerNotFound(code, e.Message, e);
            }
            catch (Exception e)
            {

                throw new LicenseServerNotFound("CT_LicenceServerError", e.Message, e);
            }
            return ret;

        }

        /// <summary>
        /// Sends the given manager number in the query and returns the server's string reply;
        /// errors map the same way as in ValidateManager.
        /// </summary>
        public string SelectLicenseManager(int manager)
        {
            string ret = string.Empty;
            HttpResponseMessage response = Client.GetAsync($"api/Licenses/SelectLicenseManager?manager={manager}").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                ret = JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
            }

            catch (HttpRequestException e)
            {
                string code = "";
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    code = "CT_LicenseServerNotFound";
                }
                else
                {
                    code = "CT_PF_CannotConnectLicenceService";
                }
                throw new LicenseServerNotFound(code, e.Message, e);
            }
            catch (Exception e)
            {

                throw new LicenseServerNotFound("CT_LicenceServerError", e.Message, e);
            }
            return ret;

        }

        /// <summary>
        /// Expects a JSON array of at least three strings: encrypted user name, encrypted password
        /// and table name, in that order. They are handed to DbData unchanged, so the caller must
        /// run Decrypt before UserName and Password hold values.
        /// </summary>
        public DbData GetDbCredentials(string companyName, string serverAddress)
        {
            HttpResponseMessage response = Client.GetAsync($"api/Database/GetDbCredentials?companyName={companyName}&serverAddress={serverAddress}").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                string[] credentials = JsonConvert.DeserializeObject<string[]>(response.Content.ReadAsStringAsync().Result);
                // An array shorter than three throws IndexOutOfRangeException here, which the
                // general catch turns into LicenseServerException with code GetDbCredentialsError.
                DbData ret = new DbData(credentials[0], credentials[1], credentials[2]);
                return ret;
            }

            catch (HttpRequestException e)
            {
                string code = "";
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    code = "CT_LicenseServerNotFound";
                }
                else
                {
                    code = "CT_PF_CannotConnectLicenceService";
                }
                throw new LicenseServerNotFound(code, e.Message, e);
            }
            catch (Exception e)
            {
                throw new LicenseServerException("GetDbCredentialsError", e.Message, e);
            }

        }

        /// <summary>
        /// A single catch covers everything, including a non-success status, so every failure
        /// inside the try becomes LicenseServerException with code CT_SaltCloudError. The wait
        /// itself is outside the try.
        /// </summary>
        public string GetSaltCloud(string name)
        {
            string salt = null;
            HttpResponseMessage response = Client.GetAsync($"api/Database/GetSaltCloud?name={name}").Result;
            try
            {
                response.EnsureSuccessStatusCode();
                salt = response.Content.ReadAsStringAsync().Result;
                salt = JsonConvert.DeserializeObject<string>(salt);
            }

            catch (Exception e)
            {
                salt = "CT_SaltCloudError";
                throw new LicenseServerException(salt, e.Message, e);
            }
            return salt;
        }
    }
}
