/*
 * Sends the client's HTTP requests to the server named by the "serverAddress" app setting and
 * returns bodies as strings, ConnectionResult objects or deserialized models. Each request method
 * joins that address with a relative path, builds a new HttpClient with a timeout, adds headers
 * drawn from services registered in RootWorkItem (ConnectionToken, ConnectionUser,
 * ConnectionAdressIP) and from configuration, then blocks on .Result for the reply. Get, Put and
 * Post taking an ActionDescription turn its "uri" parameters into a query string, and Put and Post
 * send a "content" parameter as a JSON body. Identify and the info and settings calls send smaller
 * header sets and fall back to default objects or false on failure.
 */
using CylaLia.ProcessForce.WorkRegistration.Data.Configurations;
using CylaLia.Tools.Desktop;
using CylaLia.Tools.Desktop.ExceptionManager;
using CylaLia.WebAPI.Model;
using CylaLia.WebAPI.Model.UI;
using CylaLia.WebAPI.Model.UI.AppDescription;
using Newtonsoft.Json;
using NLog;
using OpenNETCF.IoC;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Utils = CylaLia.Tools.Utils;


namespace CylaLia.Connection
{
    /// <summary>
    /// Builds a fresh HttpClient per call, stamps the identifying headers on it, and retries by
    /// calling itself again after connection or ERP-connection failures, with no retry limit; the
    /// action-based Get retries only after an ERP-connection failure.
    /// </summary>
    public class ServerConnection
    {
        /// <summary>
        /// Timeout in milliseconds for Get, Put, Post and Identify; 60000 is 60 s until SetTimeOut
        /// changes it. GetIsMultiTenant, GetServerInfo and GetWMSSettings use a fixed 5000 instead.
        /// </summary>
        int TimeOutMilisecond = 60000;
        /// <summary>
        /// Static logger shared by all instances; it writes the Post trace lines and the errors
        /// caught by Identify and the info and settings calls.
        /// </summary>
        static Logger log = LogManager.GetLogger("ServerConnection");
        /// <summary>
        /// Static, so the terminal ID is computed once by SetTerminalID and then reused by every
        /// ServerConnection in the process.
        /// </summary>
        static string hardwareID = string.Empty;

        /// <summary>
        /// Read from the "serverAddress" app setting on every access; the request methods read the
        /// same setting directly rather than through this property.
        /// </summary>
        public string ServerAddress
        {
            get
            {
                return (Utils.GetConfigAppSettingsValue("serverAddress"));
            }
        }
        /// <summary>
        /// Converts seconds to the millisecond field, e.g. 30 becomes 30000; it affects only
        /// requests started afterwards on this instance.
        /// </summary>
        public void SetTimeOut(int timeOutSecond)
        {
            TimeOutMilisecond = timeOutSecond * 1000;
        }

        /// <summary>
        /// Worked example of the query built below: action.Url "api/Items&amp;" with parameters uri
        /// a="x y", content c and uri b="1" gives "api/Items?a=x+y&amp;b=1", since non-uri
        /// parameters are skipped and WebUtility.UrlEncode turns the space into '+'.
        /// </summary>
        public string Get(string url, ActionDescription action)
        {

            var serverAddress = new Uri(Utils.GetConfigAppSettingsValue("serverAddress"));
            // A trailing '&' is dropped so the separator appended below does not follow a
            // dangling one.
            string actionUrl = action.Url.TrimEnd('&');
            if (action.Parameters != null && action.Parameters.Length > 0)
            {
                // The '?' is added only when at least one "uri" parameter exists, so a URL without
                // them stays bare; a URL that already carries a query gets '&' instead.
                if (action.Parameters.Where(pp => pp.Type.Equals("uri", StringComparison.InvariantCultureIgnoreCase)).Count() > 0)
                {
                    actionUrl += actionUrl.Contains('?') ? "&" : "?";

                    // count tracks the uri parameters already written, so '&' goes only between
                    // pairs and never straight after the '?'.
                    int count = 0;
                    foreach (var p in action.Parameters)
                    {
                        if (p.Type.Equals("uri", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (count > 0)
                            {
                                actionUrl += "&";
                            }
                            actionUrl += string.Format("{0}={1}", p.Name, WebUtility.UrlEncode(p.Value));
                            count++;
                        }
                    }
                }
            }


            var productsUri = new Uri(serverAddress, actionUrl);


            // A new HttpClient per call means the DefaultRequestHeaders.Add calls below start from
            // an empty set; on a reused client each Add would append another value to the same
            // header.
            var client = new HttpClient();
            client.Timeout = TimeSpan.FromMilliseconds(TimeOutMilisecond);


            // The six setters add the token, userWMS and userSAP, addressIPv4, clientType, three
            // scanner headers and terminal_ID; each writes its own header names, so their order
            // does not change the request.
            SetTokenHeader(client);
            SetUserNameHeader(client);
            SetAddressIPv4Header(client);
            SetClientTypeHeader(client);
            SetScannerSettings(client);
            SetTerminalID(client);


            // Placeholder only; it is replaced by the GetAsync result, or abandoned when the catch
            // returns.
            var response = new HttpResponseMessage();
            try
            {
                // .Result blocks the calling thread until the reply arrives; a timeout or
                // transport error surfaces as an exception and lands in the catch below.
                response = client.GetAsync(productsUri).Result;
            }
            catch (Exception e)
            {
                // Any transport error, including a timeout, is reported and an empty string is
                // returned.
                ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), e);
                return "";
            }

            // 204 No Content returns "" without reading the body, the same value the
            // transport-error path returns.
            if (response.StatusCode == HttpStatusCode.NoContent)
            {
                return "";
            }
            else if (!response.IsSuccessStatusCode)
            {
                // A server reason phrase "SAPConnectionError" leads to a retry; a 403 is reported
                // without one. Other failing statuses fall through and their body is returned as
                // if it were data.
                if (response.ReasonPhrase.Equals("SAPConnectionError", StringComparison.InvariantCultureIgnoreCase)
                    || response.StatusCode == HttpStatusCode.Forbidden)
                {
                    ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), new Exception("SAPConnectionError"));
                    if (response.StatusCode != HttpStatusCode.Forbidden)
                    {
                        return Get(url, action);
                    }
                }
            }

            // Reached for 2xx replies other than 204, for a 403, and for failing statuses not
            // matched above, returning whatever body the server sent.
            return (response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Joins url2, with any trailing '&amp;' removed, to the server address and returns the
        /// body as a string. Unlike the action-based overload, a transport error is reported and
        /// retried, and a 403 is retried just like SAPConnectionError.
        /// </summary>
        public string Get(string url, string url2)
        {
            var serverAddress = new Uri(Utils.GetConfigAppSettingsValue("serverAddress"));
            url2 = url2.TrimEnd('&');
            var requestMessageUri = new Uri(serverAddress, url2);

            var client = new HttpClient();
            client.Timeout = TimeSpan.FromMilliseconds(TimeOutMilisecond);


            SetTokenHeader(client);
            SetUserNameHeader(client);
            SetAddressIPv4Header(client);
            SetClientTypeHeader(client);
            SetScannerSettings(client);
            SetTerminalID(client);

            var response = new HttpResponseMessage();
            try
            {
                response = client.GetAsync(requestMessageUri).Result;
            }
            catch (Exception e)
            {
                // "Api/info" (compared case-insensitively) returns "" on a transport error without
                // reporting or retrying.
                if (url2.Equals("Api/info", StringComparison.InvariantCultureIgnoreCase)) { return ""; }

                ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), e);
                // Retries by calling itself with the same arguments, so it returns only once a
                // request gets a reply from the server.
                return Get(url, url2);
            }

            if (!response.IsSuccessStatusCode)
            {
                if (response.ReasonPhrase.Equals("SAPConnectionError", StringComparison.InvariantCultureIgnoreCase)
                    || response.StatusCode == HttpStatusCode.Forbidden)
                {
                    ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), new Exception("SAPConnectionError"));
                    return Get(url, url2);
                }
            }

            // Non-success statuses other than SAPConnectionError and 403 reach here and return
            // their body.
            return (response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Same flow as the string-returning overload, but the reply is wrapped by ReadResponse so
        /// callers also see the status code and response headers.
        /// </summary>
        public ConnectionResult Get(string url2)
        {
            var serverAddress = new Uri(Utils.GetConfigAppSettingsValue("serverAddress"));
            url2 = url2.TrimEnd('&');
            var requestMessageUri = new Uri(serverAddress, url2);
            var client = new HttpClient();
            client.Timeout = TimeSpan.FromMilliseconds(TimeOutMilisecond);


            SetTokenHeader(client);
            SetUserNameHeader(client);
            SetAddressIPv4Header(client);
            SetClientTypeHeader(client);
            SetScannerSettings(client);
            SetTerminalID(client);

            var response = new HttpResponseMessage();
            try
            {
                response = client.GetAsync(requestMessageUri).Result;
            }
            catch (Exception e)
            {
                // For the printer-name list and logout a transport error is not retried;
                // ReadResponse gets the placeholder built above, whose status is the
                // HttpResponseMessage default of 200 OK rather than any server reply.
                if (url2.Equals("api/Printer/getallprintername", StringComparison.InvariantCultureIgnoreCase)) { return ReadResponse(response); }
                if (url2.Equals("api/Identity/Logout", StringComparison.InvariantCultureIgnoreCase)) { return ReadResponse(response); }

                ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), e);
                return Get(url2);
            }

            if (!response.IsSuccessStatusCode)
            {
                if (response.ReasonPhrase.Equals("SAPConnectionError", StringComparison.InvariantCultureIgnoreCase)
                    || response.StatusCode == HttpStatusCode.Forbidden)
                {
                    ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), new Exception("SAPConnectionError"));
                    return Get(url2);
                }
            }

            // Every status outside the retry case is returned wrapped, so callers must check
            // StatusCode themselves.
            return ReadResponse(response);
        }

        /// <summary>
        /// action.Parameters must not be null here, as its Length is read directly.
        /// </summary>
        public ConnectionResult Put(string url, ActionDescription action)
        {
            var serverAddress = new Uri(Utils.GetConfigAppSettingsValue("serverAddress"));
            // Trailing '&' and then '?' are trimmed, e.g. "api/Stock?" becomes "api/Stock", so a
            // '?' is added back only when uri parameters follow.
            string actionUrl = action.Url.TrimEnd('&').TrimEnd('?');
            if (action.Parameters.Length > 0)
            {
                if (action.Parameters.Where(pp => pp.Type.Equals("uri", StringComparison.InvariantCultureIgnoreCase)).Count() > 0)
                {
                    if (!actionUrl.Contains('?'))
                    {
                        actionUrl += "?";
                    }
                    else
                    {
                        actionUrl += "&";
                    }

                    int count = 0;
                    foreach (var p in action.Parameters)
                    {
                        if (p.Type.Equals("uri", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (count > 0)
                            {
                                actionUrl += "&";
                            }
                            actionUrl += string.Format("{0}={1}", p.Name, WebUtility.UrlEncode(p.Value));
                            count++;
                        }
                    }
                }
            }

            var requestMessageUri = new Uri(serverAddress, actionUrl);


            var client = new HttpClient();
            client.Timeout = TimeSpan.FromMilliseconds(TimeOutMilisecond);


            SetTokenHeader(client);
            SetUserNameHeader(client);
            SetAddressIPv4Header(client);
            SetClientTypeHeader(client);
            SetScannerSettings(client);
            SetTerminalID(client);


            // The body is the first "content" parameter or, when there is none, the first
            // "jsonContent" parameter; with neither, an empty string is sent, still labelled
            // application/json.
            string stringContent = "";
            var content = action.Parameters.FirstOrDefault(p => p.Type.Equals("content", StringComparison.InvariantCultureIgnoreCase));
            if (content != null)
            {
                stringContent = content.Value;
            }
            else
            {
                var jsonContent = action.Parameters.FirstOrDefault(p => p.Type.Equals("jsonContent", StringComparison.InvariantCultureIgnoreCase));
                if (jsonContent != null)
                {
                    stringContent = jsonContent.Value;
                }
            }
            var requestContent = new StringContent(stringContent, Encoding.UTF8, "application/json");

            var response = new HttpResponseMessage();
            try
            {
                response = client.PutAsync(requestMessageUri, requestContent).Result;
            }
            catch (Exception e)
            {
                ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), e);
                // A transport error is reported and the whole Put is repeated, rebuilding the URL,
                // client and body from the same action.
                return Put(url, action);
            }

            if (!response.IsSuccessStatusCode)
            {
                if (response.ReasonPhrase.Equals("SAPConnectionError", StringComparison.InvariantCultureIgnoreCase)
                    || response.StatusCode == HttpStatusCode.Forbidden)
                {
                    ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), new Exception("SAPConnectionError"));
                    // SAPConnectionError and 403 are both reported and retried here.
                    return Put(url, action);
                }
            }

            return ReadResponse(response);
        }

        /// <summary>
        /// Builds the query the same way as the action-based Get; action.Parameters must not be
        /// null. Only a "content" parameter supplies the body, and "jsonContent" is not consulted.
        /// </summary>
        public ConnectionResult Post(string url, ActionDescription action)
        {
            var serverAddress = new Uri(Utils.GetConfigAppSettingsValue("serverAddress"));
            string actionUrl = action.Url.TrimEnd('&');
            if (action.Parameters.Length > 0)
            {
                if (action.Parameters.Where(pp => pp.Type.Equals("uri", StringComparison.InvariantCultureIgnoreCase)).Count() > 0)
                {
                    actionUrl += actionUrl.Contains('?') ? "&" : "?";

                    int count = 0;
                    foreach (var p in action.Parameters)
                    {
                        if (p.Type.Equals("uri", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (count > 0)
                            {
                                actionUrl += "&";
                            }
                            actionUrl += string.Format("{0}={1}", p.Name, WebUtility.UrlEncode(p.Value));
                            count++;
                        }
                    }
                }
            }
            actionUrl = actionUrl.TrimEnd('&');
            var requestMessageUri = new Uri(serverAddress, actionUrl);
            // The trace includes the full URL with its encoded query values; the request body is
            // traced separately below.
            log.Trace("URL: {0}", requestMessageUri);


            var client = new HttpClient();
            client.Timeout = TimeSpan.FromMilliseconds(TimeOutMilisecond);


            SetTokenHeader(client);
            SetUserNameHeader(client);
            SetAddressIPv4Header(client);
            SetClientTypeHeader(client);
            SetScannerSettings(client);
            SetTerminalID(client);


            string stringContent = "";
            var content = action.Parameters.FirstOrDefault(p => p.Type.Equals("content", StringComparison.InvariantCultureIgnoreCase));
            if (content != null)
            {
                stringContent = content.Value;
            }

            var requestContent = new StringContent(stringContent, Encoding.UTF8, "application/json");
            log.Trace("Request content: {0}", stringContent);

            var response = new HttpResponseMessage();
            try
            {
                response = client.PostAsync(requestMessageUri, requestContent).Result;
            }
            catch (Exception e)
            {
                ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), e);
                // A transport error is reported and the same action is posted again.
                return Post(url, action);
            }

            if (!response.IsSuccessStatusCode)
            {
                if (response.ReasonPhrase.Equals("SAPConnectionError", StringComparison.InvariantCultureIgnoreCase)
                    || response.StatusCode == HttpStatusCode.Forbidden)
                {
                    ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), new Exception("SAPConnectionError"));
                    // SAPConnectionError and 403 both lead to another Post with the same action.
                    return Post(url, action);
                }
            }

            return ReadResponse(response);
        }

        /// <summary>
        /// Calls the logout endpoint only while a ConnectionToken is registered; the
        /// ConnectionResult is discarded, and the token stays registered as far as this method
        /// goes.
        /// </summary>
        public void LogOut()
        {
            if (RootWorkItem.Services.Get<ConnectionToken>() != null)
            {
                Get("api/Identity/Logout");
            }
        }

        /// <summary>
        /// Posts to "api/ConfirmationUser" when confirmation is true, otherwise to "api/Identity".
        /// No token, user or terminal headers are sent; clientVersion and a Basic Authorization
        /// header are added instead.
        /// </summary>
        public IdentityModel Identify(bool confirmation, string hardwareKey, string terminaName, string wmsUserName, string wmsPassword, string barCode)
        {
            IdentityModel result = null;
            var serverAddress = new Uri(Utils.GetConfigAppSettingsValue("serverAddress"));
            if (confirmation)
            {
                serverAddress = new Uri(serverAddress, "api/ConfirmationUser");
            }
            else
            {
                serverAddress = new Uri(serverAddress, "api/Identity");
            }

            // The client is disposed once the call returns.
            using (var client = new HttpClient())
            {
                SetAddressIPv4Header(client);
                SetClientVersion(client);
                SetScannerSettings(client);
                client.Timeout = TimeSpan.FromMilliseconds(TimeOutMilisecond);
                SetClientTypeHeader(client);
                client.Timeout = TimeSpan.FromMilliseconds(TimeOutMilisecond);
                // Joins the hardware key, terminal name, company server name, database name, WMS
                // user, password and bar code with apostrophes, e.g. "K'T'S'D'U'P'B", which is
                // then Base64-encoded from UTF-8 for the Basic header.
                var uniqueKey = hardwareKey + "'" + terminaName + "'" + CylaLia.Tools.Common.Tools.CompanyManager.Manager.ServerName + "'" + CylaLia.Tools.Common.Tools.CompanyManager.Manager.DatabaseName + "'" + wmsUserName + "'" + wmsPassword + "'" + barCode;
                var basicKey = Convert.ToBase64String(Encoding.UTF8.GetBytes(uniqueKey));

                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", basicKey);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                // The body is the WMS user name as plain text, though labelled application/json.
                var stringContent = new StringContent(wmsUserName, Encoding.UTF8, "application/json");

                var response = new HttpResponseMessage();
                try
                {
                    // A transport error, timeout, or body that does not deserialize to
                    // IdentityModel is logged and leaves result null; the status code is not
                    // checked.
                    result = JsonConvert.DeserializeObject<IdentityModel>(client.PostAsync(serverAddress, stringContent).Result.Content.ReadAsStringAsync().Result);
                }
                catch (Exception e)
                {
                    log.Error(e.Message, e);
                }
                // Callers get an IdentityModel in every case; an empty one marks a failure or an
                // empty reply.
                if (result == null) { result = new IdentityModel(); }
                return result;
            }
        }

        /// <summary>
        /// Returns false when the address setting is empty, when the request fails, or when the
        /// body is not a JSON boolean; a body "true" yields true.
        /// </summary>
        public bool GetIsMultiTenant()
        {
            var serverAddressStr = Utils.GetConfigAppSettingsValue("serverAddress");
            if (string.IsNullOrEmpty(serverAddressStr)) { return false; }

            var serverAddress = new Uri(new Uri(serverAddressStr), "api/Identity/checkIsMultiTenant");


            var client = new HttpClient();
            client.Timeout = TimeSpan.FromMilliseconds(5000);
            SetAddressIPv4Header(client);
            SetClientTypeHeader(client);
            SetScannerSettings(client);

            var response = new HttpResponseMessage();
            string responseString = string.Empty;
            try
            {
                responseString = client.GetAsync(serverAddress).Result.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<bool>(responseString);
            }
            catch (Exception e)
            {
                log.Error(e.Message, e);
                // The body is logged only if it had been read before the failure, that is, when
                // deserialization rather than the request failed.
                if (!string.IsNullOrEmpty(responseString))
                {
                    log.Error(string.Format("ServerResponse: {0}", responseString));
                }
                return false;
            }
        }

        /// <summary>
        /// Returns an empty ServerInfo when the address setting is empty or the request fails. The
        /// status code is not checked, and deserialization runs outside the try, so a body that is
        /// not valid JSON raises to the caller.
        /// </summary>
        public ServerInfo GetServerInfo()
        {
            var serverAddressStr = Utils.GetConfigAppSettingsValue("serverAddress");
            if (string.IsNullOrEmpty(serverAddressStr)) { return new ServerInfo(); }

            var serverAddress = new Uri(new Uri(serverAddressStr), "Api/info");


            var client = new HttpClient();
            client.Timeout = TimeSpan.FromMilliseconds(5000);
            SetAddressIPv4Header(client);
            SetClientTypeHeader(client);
            SetScannerSettings(client);

            var response = new HttpResponseMessage();
            try
            {
                response = client.GetAsync(serverAddress).Result;
            }
            catch (Exception e)
            {
                log.Error(e.Message, e);
                return new ServerInfo();
            }

            var result = JsonConvert.DeserializeObject<ServerInfo>(response.Content.ReadAsStringAsync().Result);

            // A body such as "null" deserializes to null and is replaced by an empty ServerInfo.
            if (result == null) { result = new ServerInfo(); }
            return result;
        }

        /// <summary>
        /// The "serverAddress" setting must be a valid absolute URI here, as it is not checked for
        /// being empty. Token and user headers are sent, unlike GetServerInfo, but no terminal ID.
        /// </summary>
        public WMSSettings GetWMSSettings()
        {
            var serverAddressStr = Utils.GetConfigAppSettingsValue("serverAddress");

            var serverAddress = new Uri(new Uri(serverAddressStr), ("Api/GetWMSSettings"));
            var client = new HttpClient();
            client.Timeout = TimeSpan.FromMilliseconds(5000);
            SetTokenHeader(client);
            SetUserNameHeader(client);
            SetAddressIPv4Header(client);
            SetClientTypeHeader(client);
            SetScannerSettings(client);


            var response = new HttpResponseMessage();

            try
            {
                response = client.GetAsync(serverAddress).Result;
            }
            catch (Exception e)
            {
                log.Error(e.Message, e);
                return new WMSSettings();
            }

            // As in GetServerInfo, the body is deserialized whatever the status, and a body that
            // is not valid JSON raises to the caller.
            var result = JsonConvert.DeserializeObject<WMSSettings>(response.Content.ReadAsStringAsync().Result);

            if (result == null) { result = new WMSSettings(); }
            return result;
        }

        /// <summary>
        /// Returns "" when no ConnectionToken is registered, so SetTokenHeader still sends a token
        /// header, with an empty value.
        /// </summary>
        public string GetToken()
        {
            var token = RootWorkItem.Services.Get<ConnectionToken>();
            if (token != null)
            {
                return token.Token;
            }
            return "";
        }
        void SetTokenHeader(HttpClient client)
        {
            client.DefaultRequestHeaders.Add("token", GetToken());
        }

        void SetUserNameHeader(HttpClient client)
        {
            // Without a registered ConnectionUser both user headers are omitted.
            var user = RootWorkItem.Services.Get<ConnectionUser>();

            if (user != null)
            {
                client.DefaultRequestHeaders.Add("userWMS", user.UserNameWMS);
                client.DefaultRequestHeaders.Add("userSAP", user.UserNameSAP);
            }
        }

        void SetAddressIPv4Header(HttpClient client)
        {
            // GetOrAdd returns the registered ConnectionAdressIP or creates one, whose constructor
            // does the DNS lookup, so the lookup runs once per registration rather than per
            // request.
            var addressIP = RootWorkItem.Services.GetOrAdd<ConnectionAdressIP>();

            if (addressIP != null)
            {
                client.DefaultRequestHeaders.Add("addressIPv4", addressIP.AddressIPv4);
            }
        }

        void SetClientVersion(HttpClient client)
        {
            // Only Identify sends clientVersion; the value comes from
            // WMSSettings.GetClientVersion.
            client.DefaultRequestHeaders.Add("clientVersion", WMSSettings.GetClientVersion());
        }

        void SetTerminalID(HttpClient client)
        {
            // The first call with an empty static field computes the ID through
            // HardwareKey.GetNewUniqueId; later calls reuse it.
            if (string.IsNullOrEmpty(hardwareID))
            {
                hardwareID = HardwareKey.GetNewUniqueId();
            }
            client.DefaultRequestHeaders.Add("terminal_ID", hardwareID);
        }
        void SetClientTypeHeader(HttpClient client)
        {
            client.DefaultRequestHeaders.Add("clientType", "Desktop");
        }
        /// <summary>
        /// The three scanner values are read from configuration on each request and sent under the
        /// names scannerPrefix, scannerSufix and scannerGroupSeparator.
        /// </summary>
        void SetScannerSettings(HttpClient client)
        {
            client.DefaultRequestHeaders.Add("scannerPrefix", Utils.GetConfigAppSettingsValue("ScannerPrefix"));
            client.DefaultRequestHeaders.Add("scannerSufix", Utils.GetConfigAppSettingsValue("ScannerSufix"));
            client.DefaultRequestHeaders.Add("scannerGroupSeparator", Utils.GetConfigAppSettingsValue("ScannerGroupSeparator"));
        }

        /// <summary>
        /// Copies the status code, the body when Content is non-null, and the first value of each
        /// header in response.Headers; content headers such as Content-Type sit in
        /// response.Content.Headers and are not copied, and a header with several values keeps only
        /// its first.
        /// </summary>
        private ConnectionResult ReadResponse(HttpResponseMessage response)
        {
            var result = new ConnectionResult();
            result.StatusCode = response.StatusCode;

            if (response.Content != null)
            {
                result.ResponseContent = response.Content.ReadAsStringAsync().Result;
            }

            foreach (var item in response.Headers)
            {
                result.Headers[item.Key] = item.Value.First();
            }
            return result;
        }

    }
}
