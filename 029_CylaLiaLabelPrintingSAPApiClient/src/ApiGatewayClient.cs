/*
 * Wraps an HTTPS gateway whose base address the constructor builds from a server name and port.
 * LoginAsync posts the credentials and stores the returned session cookie as a default header on
 * the shared HttpClient, so it must succeed before LoadAuthorizedCRList, LoadCR, ExportPDFData and
 * Logout can send that cookie. GetPayload and GetPayloadFromParams build a JSON array string of
 * name/type/value objects, taking types from a ReportParameters.Root, for ExportPDFData to post.
 * The request methods report failure as false or an empty string plus a console line, and Logout
 * keeps any exception in Exception and ExceptionMsg. Each request is sent as HTTP/1.0 and blocks
 * on GetResult until the response arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database.Models;
using Newtonsoft.Json;

namespace CylaLia.LabelPrinting.SAPApiClient
{

    public class ApiGatewayClient
    {
        /// <summary>
        /// Base URI built by the constructor and also assigned to httpClient.BaseAddress; every
        /// request URL is formed by appending a relative path to it.
        /// </summary>
        private readonly Uri _address;
        /// <summary>
        /// Set only by Logout's catch block, together with exception, and read through the
        /// ExceptionMsg and Exception properties.
        /// </summary>
        private string exceptionMsg;
        private Exception exception;
        /// <summary>
        /// Holds LoginAsync's success status until Logout sets it back to false.
        /// </summary>
        private bool connected;

        public string ExceptionMsg
        {
            get { return exceptionMsg; }
        }

        public Exception Exception
        {
            get { return exception; }
        }

        /// <summary>
        /// UseCookies is false so the handler does not manage cookies itself, which lets LoginAsync
        /// put the session into a Cookie default header by hand.
        /// </summary>
        private readonly HttpClient httpClient = new HttpClient(new HttpClientHandler { UseCookies = false });
        /// <summary>
        /// Template that the constructor replaces with "server:port".
        /// </summary>
        private readonly string hostWithPort = "{0}:{1}";
        private readonly string loginUrl = "login";
        private readonly string logoutUrl = "logout";
        private readonly string reportsUrl = "rs/v1/LoadAuthorizedCRList";
        /// <summary>
        /// The {0} placeholders in this path and the next receive the document code, inserted as
        /// given with no URL encoding.
        /// </summary>
        private readonly string exportPDFData = "rs/v1/ExportPDFData?DocCode={0}";
        private readonly string loadCR = "rs/v1/LoadCR?DocCode={0}";
        public ApiGatewayClient(string serverName, int port)
        {
            hostWithPort = String.Format(hostWithPort, serverName, port);
            hostWithPort = hostWithPort.StartsWith("https://", StringComparison.CurrentCultureIgnoreCase) ? hostWithPort : "https://" + hostWithPort;
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(string.Format("Host with port : {0}", hostWithPort));
            loginUrl = string.Format(loginUrl, serverName);
            reportsUrl = string.Format(reportsUrl, serverName);
            logoutUrl = string.Format(logoutUrl, serverName);
            // The Uri constructor throws UriFormatException if the built string is not a valid
            // absolute URI. A host-only URI prints with a trailing slash, which the later
            // concatenations depend on.
            _address = new Uri(hostWithPort);
            httpClient.BaseAddress = _address;
        }

        /// <summary>
        /// The JSON body is serialized, so each argument is escaped.
        /// </summary>
        public async Task<bool> LoginAsync(string dbInstance, String companyName, string userName, string password)
        {
            // The anonymous type's property names become the JSON keys CompanyDB, UserName,
            // DBInstance and Password.
            var jsonPayload = JsonConvert.SerializeObject(new { CompanyDB = companyName, UserName = userName, DBInstance = dbInstance, Password = password });
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($@"Login to ApiGateway {{""CompanyDB"": ""{companyName}"", ""UserName"": ""{userName}"", ""DBInstance"": ""{dbInstance}""");
            var content = new StringContent(jsonPayload, Encoding.UTF8, "application/json");

            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($@"Login URL: {loginUrl}");
            HttpResponseMessage responseMsg = httpClient.SendAsync(new HttpRequestMessage()
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(httpClient.BaseAddress + loginUrl),
                Content = content,
                Version = new Version(1, 0),
            }).GetAwaiter().GetResult();
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($@"After Post URL: {loginUrl}");
            // The cookie header is changed only when the response sends Set-Cookie and one of
            // those values starts with "SESSION". Otherwise any earlier cookie header stays in
            // place.
            if (responseMsg.Headers.TryGetValues("Set-Cookie", out IEnumerable<string> cookies))
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace("Get cookie: ");
                // Takes the first Set-Cookie value whose name starts with "SESSION", ignoring
                // letter case.
                String raw_cookie = cookies.Where(z => z.StartsWith("SESSION", StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace("Getted cookie: ");
                if (!string.IsNullOrEmpty(raw_cookie))
                {
                    // Clearing removes every default header, including a cookie from an earlier
                    // login, so that only one Cookie header is sent.
                    httpClient.DefaultRequestHeaders.Clear();
                    // Keeps only the session and Path segments and drops attributes such as Secure
                    // or HttpOnly. Example: "SESSIONID=x; Path=/; Secure" keeps "SESSIONID=x" and
                    // " Path=/", which are joined back as "SESSIONID=x; Path=/".
                    List<string> cookieList = raw_cookie.Split(';').ToList().Where(k => k.Trim().StartsWith("SESSION", StringComparison.InvariantCultureIgnoreCase) || k.Trim().StartsWith("Path", StringComparison.InvariantCultureIgnoreCase)).ToList();
                    raw_cookie = string.Join(";", cookieList);
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace("Added cookie length " + raw_cookie.Length);
                    httpClient.DefaultRequestHeaders.Add("Cookie", raw_cookie);
                }
            }
            // The result depends only on the status code, so a successful login that set no cookie
            // still returns true.
            connected = responseMsg.IsSuccessStatusCode;
            return connected;
        }
        /// <summary>
        /// GETs the authorized list and returns only whether the status was successful. The body is
        /// read but not returned.
        /// </summary>
        public async Task<bool> LoadAuthorizedCRList()
        {
            HttpResponseMessage response = httpClient.SendAsync(new HttpRequestMessage()
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(httpClient.BaseAddress + reportsUrl),               
                Version = new Version(1, 0),
            }).GetAwaiter().GetResult();
            if (response.IsSuccessStatusCode)
            {
                string queryResult = await response.Content.ReadAsStringAsync();
                return true;
            }
            else
            {
                System.Console.WriteLine($@"Error retrieving crystal reports list.");
                return false;
            }
        }

        /// <summary>
        /// Returns the response body on success and an empty string on any unsuccessful status, so
        /// callers must check for empty before parsing it.
        /// </summary>
        public async Task<string> LoadCR(string docCode)
        {
            HttpResponseMessage response = httpClient.SendAsync(new HttpRequestMessage()
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(httpClient.BaseAddress + string.Format(loadCR,docCode)),
                Version = new Version(1, 0),
            }).GetAwaiter().GetResult();
            if (response.IsSuccessStatusCode)
            {

                return await response.Content.ReadAsStringAsync();
            }
            else
            {
                System.Console.WriteLine($@"Error retrieving LoadCR.");
                return string.Empty;
            }
        }

        /// <summary>
        /// Emits one {"name":…,"type":…,"value":[[…]]} object for each pair except the one keyed
        /// "WebAddress" (any case). The type comes from the resultSet entry with the same name, or
        /// defaults to xsd:decimal. Example: ("Qty","5") with a matching type "xsd:string" gives
        /// [{"name":"Qty","type":"xsd:string","value":[["5"]]}]. An empty list gives "[]". Keys and
        /// values are inserted as given, without JSON escaping.
        /// </summary>
        public string GetPayload(List<KeyValuePair<string, string>> repParameters, ReportParameters.Root parametersCR)
        {
            string line = @"""{0}"":""{1}""";
            string lineValue = @"""{0}"":[[""{1}""]]";
            String payload = "[";
            repParameters.Where(k => !k.Key.Equals("WebAddress", StringComparison.CurrentCultureIgnoreCase)).ToList<KeyValuePair<string, string>>().ForEach(z =>
            {
                string name = string.Format(line, "name", z.Key);
                string type = @"""type"": ""xsd:decimal""";
                ReportParameters.ResultSet item = parametersCR.resultSet.Where(w => w.name.Equals(z.Key, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (item != null)
                {
                    type = string.Format(line, "type", item.type);
                }
                string value = string.Format(lineValue, "value", z.Value);
                // A comma goes before every object except the first, which is detected because the
                // payload still ends in '['.
                if (!payload.LastOrDefault().Equals('['))
                {
                    payload += ",";
                }
                payload += "{" + string.Format(@"{0},{1},{2}", name, type, value) + "}";
            }
            );
            payload += "]";
            return payload;

        }

        /// <summary>
        /// Walks the parameter definitions in resultSet order instead of the supplied pairs, and
        /// looks up each value in parameters by the definition's name. Output has the same shape as
        /// GetPayload's.
        /// </summary>
        public string GetPayloadFromParams(RunParametersTR parameters, ReportParameters.Root parametersCR)
        {
            string line = @"""{0}"":""{1}""";
            string lineValue = @"""{0}"":[[""{1}""]]";
            String payload = "[";
            parametersCR.resultSet.ForEach(item =>
            {
                string name = string.Format(line, "name", item.name);
                string type = @"""type"": ""xsd:decimal""";
                
                // The lookup runs over the same list it iterates, so it matches item itself (or an
                // earlier entry with the same name in another case), and itm is non-null whenever
                // item.name is.
                ReportParameters.ResultSet itm = parametersCR.resultSet.Where(w => w.name.Equals(item.name, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (itm != null)
                {
                    type = string.Format(line, "type", itm.type);
                }
                string value = string.Empty;

                // Dates are sent as dd-MM-yyyy, e.g. 2024-03-05 becomes "05-03-2024". When
                // conversion throws, the exception is passed on to the caller.
                if (itm.type == "xsd:date")
                {
                    try
                    {
                        value = string.Format(lineValue, "value", Convert.ToDateTime(parameters[item.name]).ToString(@"dd-MM-yyyy"));
                    }
                    catch (Exception exception)
                    {
                        throw;
                    }
                } else
                {
                    // Every type other than xsd:date passes the value through unchanged.
                    value = string.Format(lineValue, "value", parameters[item.name]);
                }

                if (!payload.LastOrDefault().Equals('['))
                {
                    payload += ",";
                }
                payload += "{" + string.Format(@"{0},{1},{2}", name, type, value) + "}";
            }
            );
            payload += "]";
            return payload;
        }

        /// <summary>
        /// POSTs the payload string as the JSON body to the export path for docCode. Returns the
        /// response body on success, or an empty string on failure.
        /// </summary>
        public async Task<string> ExportPDFData(string docCode, string payload)
        {
            string url = string.Format(exportPDFData, docCode);
            var content = new StringContent(payload, Encoding.UTF8, "application/json");
            HttpResponseMessage response = httpClient.SendAsync(new HttpRequestMessage()
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(httpClient.BaseAddress + url),
                Content = content,
                Version = new Version(1, 0),
            }).GetAwaiter().GetResult();
            if (response.IsSuccessStatusCode)
            {
                return await response.Content.ReadAsStringAsync();                
            }
            else
            {
                System.Console.WriteLine($@"Error retrieving exported pdf.");
                return string.Empty;
            }
        }

        /// <summary>
        /// Callers cannot await this method or observe its failure except through Exception and
        /// ExceptionMsg, which are overwritten only when a call throws. connected is cleared
        /// whatever the outcome, but the Cookie default header is left on httpClient.
        /// </summary>
        public async void Logout()
        {
            try
            {
            HttpResponseMessage response = httpClient.SendAsync(new HttpRequestMessage()
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(httpClient.BaseAddress + logoutUrl),
                Version = new Version(1, 0),
            }).GetAwaiter().GetResult();
            if (response.IsSuccessStatusCode)
            {
                string queryResult = await response.Content.ReadAsStringAsync();
            }
            else
            {
                System.Console.WriteLine($@"Error logout.");
            }
            }
            catch (Exception ex)
            {
                exception = ex;
                exceptionMsg = ex.Message;
            }
            connected = false;
        }
    }
}
