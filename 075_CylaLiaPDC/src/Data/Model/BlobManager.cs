/*
 * Opens a PDF report for one document. It first runs a database query for the default report code
 * of the document's type. It then logs in to a reporting gateway over HTTP and loads that report's
 * parameter list. The user fills in the extra parameters in a dialog, and the gateway returns the
 * rendered PDF as base64 text. The PDF is written to a local folder and opened. The session cookie
 * from the login response is attached to the HTTP client and sent with every later request, and
 * all failures are logged rather than rethrown.
 */
using System;
using System.Collections.Generic;

using System.Collections.ObjectModel;
using System.IO;

using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls;

namespace CylaLia.PDC.Data.Model
{
    /// <summary>
    /// Has only static members, so no state is kept between calls apart from the shared logger.
    /// </summary>
    class BlobManager
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public delegate void OpenReportDelegate(string ReportCode, string FileName);

        /// <summary>
        /// Picks a query variant by the IsHana flag and fills its placeholders by plain text
        /// replacement. It runs the query synchronously and returns the DEFLT_REP value of the
        /// first row, or an empty string when no row matches.
        /// </summary>
        public static string GetDefautlReportForDocType(string UdoType)
        {
            var q = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.QueryBase.GetQuery(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.Query.DefaultReportForTransactionsType, BaseModel
                .Configuration.IsHana);

            // String values are wrapped in single quotes with embedded quotes doubled, so a type
            // O'X becomes 'O''X' and a null type becomes ''. EmployeeID is inserted unquoted.
            q = q.Replace("@UserID", BaseModel.EmployeeID.ToString())
                .Replace("@DocType", "'" + (UdoType ?? string.Empty).Replace("'", "''") + "'")
                .Replace("@SapUserName", "'" + (BaseModel.Configuration.UserName ?? string.Empty).Replace("'", "''") + "'");

            // Blocking on Result makes the caller wait for the query; a failure here surfaces as
            // an AggregateException, which the first catch in OpenDocumentReport unwraps.
            var data = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(q).Result;

            if (data.Count == 0)
            {
                return string.Empty;
            }
            // When several rows match, only the first is used; DEFLT_REP is read through the
            // dynamic Value property.
            var code = data.First.DEFLT_REP.Value;
            return code;
        }

        /// <summary>
        /// Returns void, so callers cannot await it or observe failures; every exception ends in
        /// one of the two catch blocks at the end and is only logged. Type selects the report, and
        /// code becomes the value of the DocKey@ parameter.
        /// </summary>
        public static async void OpenDocumentReport(string Type, string code)
        {
            try
            {
                string reportCode = GetDefautlReportForDocType(Type);

                // A missing default report is shown to the user and stops the method before any
                // network call.
                if (string.IsNullOrEmpty(reportCode))
                {
                    await MainWindow.GlobalWindow.ShowMessageDialog("No default report for " + Type + " found", "");
                    return;
                }

                logger.Log(NLog.LogLevel.Info, "Opening report " + reportCode + " for " + Type + " " + code);

                HttpClientHandler handler = new HttpClientHandler();
                // With cookie handling off, the handler does not keep the login cookie itself; the
                // session value is read from the Set-Cookie header below and added by hand as a
                // Cookie header.
                handler.UseCookies = false;

                System.Net.Http.HttpClient client = new System.Net.Http.HttpClient(handler);

                // Serialized to the JSON login body, so these property names are the field names
                // the gateway receives.
                var values = new
                {
                    CompanyDB = BaseModel.Configuration.DatabaseName,
                    UserName = BaseModel.Configuration.UserName,
                    DBInstance = BaseModel.Configuration.ServerDescription,
                    Password = BaseModel.Configuration.Password
                };


                var myContent = Newtonsoft.Json.JsonConvert.SerializeObject(values);
                var httpContent = new System.Net.Http.StringContent(myContent, System.Text.Encoding.UTF8, "application/json");

                logger.Log(NLog.LogLevel.Debug, "Before Login " + BaseModel.Configuration.SAPAPIGatewayAddress+" |"+values.CompanyDB+" |"+values.UserName+" |"+values.DBInstance);
                var response = await client.PostAsync(BaseModel.Configuration.SAPAPIGatewayAddress + "/login", httpContent);
                logger.Log(NLog.LogLevel.Debug, "After Login");
                var resultContent = await response.Content.ReadAsStringAsync();

                logger.Log(NLog.LogLevel.Debug, "Login response " + resultContent);
                var res = Newtonsoft.Json.JsonConvert.DeserializeObject(resultContent);

                // Without a Set-Cookie header the method ends here without opening anything or
                // logging an error.
                if (response.Headers.TryGetValues("Set-Cookie",
                    out IEnumerable<string> _cookies))
                {
                    // Only the first Set-Cookie value is examined.
                    var cookieParts = _cookies.First();

                    string b1SessionCookie = cookieParts;

                    logger.Log(NLog.LogLevel.Debug, "Token received");

                    // Takes the SESSION=...; part of the cookie, so "SESSION=ab12-cd; path=/"
                    // yields "SESSION=ab12-cd;".
                    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"SESSION=[a-zA-z0-9-]+;");
                    System.Text.RegularExpressions.Match m = reg.Match(cookieParts);
                    if (m.Success)
                    {
                        b1SessionCookie = m.Value;
                    }
                    else
                    {
                        // Fallback when the pattern fails, for example because of lowercase:
                        // "session=x; path=/" yields "session=x;" (text up to the first semicolon
                        // plus a semicolon). A cookie with no SESSION text at all aborts with an
                        // exception.
                        if (cookieParts.IndexOf("SESSION", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            if (cookieParts.Contains(";"))
                            {
                                b1SessionCookie = cookieParts.Split(';').First() + ";";
                            }
                            else
                            {
                                b1SessionCookie = cookieParts + ";";
                            }
                        }
                        else
                        {
                            throw new Exception("Problem with token |"+ cookieParts+"|");
                        }
                    }

                    logger.Log(NLog.LogLevel.Debug, "Token parsed");
                    // Set on DefaultRequestHeaders, so both the parameter request and the export
                    // request carry the session.
                    client.DefaultRequestHeaders.Add("Cookie", b1SessionCookie ?? "");

                    logger.Log(NLog.LogLevel.Debug, "Before get params");

                    System.Net.Http.HttpRequestMessage reqgetparams = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, new Uri(BaseModel.Configuration.SAPAPIGatewayAddress+ "/rs/v1/LoadCR?DocCode="+ reportCode));
                    var responsegetparams = await client.SendAsync(reqgetparams);
                    var contentgetparams = await responsegetparams.Content.ReadAsStringAsync();

                    logger.Log(NLog.LogLevel.Debug, "After get params "+ contentgetparams.ToString());
                    // An empty parameter response is treated as a gateway failure and aborts
                    // before any dialog appears.
                    if (string.IsNullOrEmpty( contentgetparams))
                    {
                        throw new Exception("Problem with gettings report parameters, Please check if Job Service in SLD Services is enabled.");
                    }
                    dynamic data = Newtonsoft.Json.JsonConvert.DeserializeObject(contentgetparams);
                    System.Collections.ObjectModel.ObservableCollection< ReportParameter> parameters = new System.Collections.ObjectModel.ObservableCollection<ReportParameter>();
                    bool containsParamValues = false;
                    // Expects a resultSet array whose entries have name, type and values. DocKey@
                    // is only noted, because the method itself supplies the document code for it.
                    // Each other entry becomes a ReportParameter whose preselected value is its
                    // first listed value, or empty if none are listed.
                    foreach (var rs in data.resultSet)
                    {
                        if (rs.name.Value == "DocKey@")
                        {
                            containsParamValues = true;
                        }
                        else
                        {
                            ReportParameter p = new ReportParameter();
                            p.ParamName = rs.name.Value;
                            p.CustomValue = string.Empty;
                            p.ComboValues = new ObservableCollection<string>();
                            p.ParamType = rs.type.Value;

                            foreach (var v in rs.values)
                            {
                                p.ComboValues.Add(v.Value);
                            }
                            p.ComboValue = p.ComboValues.Any() ? p.ComboValues.First() : string.Empty;
                            parameters.Add(p);
                        }
                    }

                    // A report without DocKey@ cannot be bound to the document, so it is rejected.
                    if (!containsParamValues)
                    {
                        throw new Exception("Report does not have DocKey@ parameter: " + reportCode);
                    }
                    // Builds the request body as a JSON array by concatenation. The array is left
                    // open so further entries can be appended with a leading comma; the closing
                    // bracket is added after the loop.
                    string paramsValuesContent = "[\r\n" +
                        " {\r\n" +
                        " \"name\": \"DocKey@\",\r\n" +
                        " \"type\": \"xsd:string\",\r\n" +
                        " \"value\": [\r\n" +
                        " [\r\n" +
                        "\"" + code + "\"\r\n" +
                        " ]\r\n" +
                        " ]\r\n" +
                        " }\r\n";

                    if (parameters.Any())
                    {
                        // The dialog is awaited on the same parameter objects that are read
                        // afterwards. A non-empty CustomValue takes priority over ComboValue: with
                        // CustomValue "" and ComboValue "Y", the entry's value is "Y".
                        await MainWindow.GlobalWindow.GetReportParamDialog(parameters);
                        foreach (ReportParameter parameter in parameters)
                        {
                            if (!string.IsNullOrEmpty(parameter.CustomValue))
                            {
                                paramsValuesContent += ",\r\n" +
                                   " {\r\n" +
                                   " \"name\":\"" + parameter.ParamName + "\",\r\n" +
                                   " \"type\": \"" + parameter.ParamType + "\",\r\n" +
                                   " \"value\": [\r\n" +
                                   " [\r\n" +
                                   "\"" + parameter.CustomValue + "\"\r\n" +
                                   " ]\r\n" +
                                   " ]\r\n" +
                                   " }\r\n";
                            }
                            else
                            {
                                paramsValuesContent += ",\r\n" +
                                  " {\r\n" +
                                  " \"name\":\"" + parameter.ParamName + "\",\r\n" +
                                  " \"type\": \"" + parameter.ParamType + "\",\r\n" +
                                  " \"value\": [\r\n" +
                                  " [\r\n" +
                                  "\"" + parameter.ComboValue + "\"\r\n" +
                                  " ]\r\n" +
                                  " ]\r\n" +
                                  " }\r\n";
                            }
                        }


                    }
                    // The closing bracket must be the body's final character, because the retry
                    // below strips exactly one trailing character before appending.
                    paramsValuesContent += "]";

                    System.Net.Http.HttpRequestMessage req = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, new Uri(BaseModel.Configuration.SAPAPIGatewayAddress + "/rs/v1/ExportPDFData?DocCode=" + reportCode));
                    req.Content = new System.Net.Http.StringContent(
                   paramsValuesContent, System.Text.Encoding.UTF8, "application/json");
                    logger.Log(NLog.LogLevel.Debug, "Before get report " + req.Content.ToString());

                    var reportResponse = await client.SendAsync(req);
                    // A successful response body is the PDF as base64 text; any other body, such
                    // as an error message, fails to decode in the next step.
                    var reportasBase64string = await reportResponse.Content.ReadAsStringAsync();


                    logger.Log(NLog.LogLevel.Debug, "After get report " + reportasBase64string);
                    byte[] bytes = null;

                    // A failed decode throws with the response text as its message, except for
                    // type CT_PF_OBOMCode when the report has a ShowInActive parameter. In that
                    // case the export is retried once with an extra ShowNotDefault entry set to
                    // "Y".
                    try
                    {
                        bytes = System.Convert.FromBase64String(reportasBase64string);
                    }
                    catch
                    {
                        if (Type == "CT_PF_OBOMCode")
                        {
                            if (parameters.Any(x => x.ParamName == "ShowInActive"))
                            {
                                // Removes the closing bracket, appends the extra entry and closes
                                // the array again, keeping the JSON well-formed.
                                paramsValuesContent = paramsValuesContent.Remove(paramsValuesContent.Length-1,1);
                                paramsValuesContent += ",\r\n" +
                             " {\r\n" +
                             " \"name\":\"ShowNotDefault\",\r\n" +
                             " \"type\": \"xsd:string\",\r\n" +
                             " \"value\": [\r\n" +
                             " [\r\n" +
                             "\"Y\"\r\n" +
                             " ]\r\n" +
                             " ]\r\n" +
                             " }\r\n";
                                paramsValuesContent += "]";

                                try
                                {
                                    // A new request message is built because HttpClient will not
                                    // send the same HttpRequestMessage twice.
                                    req = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, new Uri(BaseModel.Configuration.SAPAPIGatewayAddress + "/rs/v1/ExportPDFData?DocCode=" + reportCode));
                                    req.Content = new System.Net.Http.StringContent(
                                   paramsValuesContent, System.Text.Encoding.UTF8, "application/json");

                                    reportResponse = await client.SendAsync(req);
                                    reportasBase64string = await reportResponse.Content.ReadAsStringAsync();
                                    bytes = System.Convert.FromBase64String(reportasBase64string);
                                }
                                catch
                                {
                                    // The exception message carries whatever the retry last read,
                                    // which is the first response text if the retry failed before
                                    // reading a new body.
                                    throw new Exception("Error: " + reportasBase64string);
                                }
                            }
                            else
                            {
                                throw new Exception("Error: " + reportasBase64string);
                            }
                        }
                        else
                        {
                            throw new Exception("Error: " + reportasBase64string);

                        }
                    }


                    // The folder under local application data is created if absent; a fresh GUID
                    // name per call keeps reports from overwriting each other.
                    string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CylaLia", "PDC", "CrystalReports");
                    var filename = Guid.NewGuid().ToString() + ".pdf";
                    string filepath = System.IO.Path.Combine(path, filename);
                    Directory.CreateDirectory(path);
                    System.IO.File.WriteAllBytes(filepath, bytes);
                    // Opens the written file with the system's handler for .pdf files.
                    System.Diagnostics.Process.Start(filepath);

                    // Runs unawaited in the background. After five seconds it deletes every file
                    // in the folder, including PDFs from earlier calls. Files that are still
                    // locked fail to delete and are skipped silently, so they remain until a later
                    // call.
                    Task.Run(() =>
                    {
                        Thread.Sleep(5000);
                        try
                        {
                            System.IO.DirectoryInfo di = new DirectoryInfo(path);

                            foreach (System.IO.FileInfo file in di.GetFiles())
                            {
                                try
                                {
                                    System.IO.File.Delete(file.FullName);
                                }
                                catch
                                {

                                }
                            }
                        }
                        catch
                        {
                        }

                    });
                }

            }
            catch (AggregateException ex)
            {
                // The inner exception's message is logged when present, because the wrapping
                // AggregateException's own message says little.
                if (ex.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                }

            }
            catch (Exception ex)
            {
                // Handles all other exceptions, including those thrown above with the gateway's
                // response text. They are logged at error level only, and the user sees no
                // message.
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }
    }
}
