using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
using CylaLia.AppEngine.Integration.SAP.Models;
using CylaLia.BaseLayer.DI;
using Newtonsoft.Json.Linq;

namespace CylaLia.AppEngine.Host
{
    /// <summary>GET / answers while the AppEngine runs (the clients' liveness check).</summary>
    public class RootController : ApiController
    {
        [HttpGet, Route("")]
        public IHttpActionResult Get() => Ok("CylaLia AppEngine");
    }

    /// <summary>
    /// POST /Token (password grant, form fields AppType, SLDServer, ServerInstance, CompanySchema, Language,
    /// UserName, Password): signs in to the company; the reply's first property is the bearer token.
    /// </summary>
    public class TokenController : ApiController
    {
        [HttpPost, Route("Token")]
        public HttpResponseMessage Post(FormDataCollection form)
        {
            if (form == null || form.Get("grant_type") != "password")
                return Request.CreateResponse(HttpStatusCode.BadRequest, new { error = "unsupported_grant_type" });
            Enum.TryParse(form.Get("AppType") ?? "SAP", true, out AppType appType);
            var language = BoSuppLangs.ln_English;
            if (!string.IsNullOrEmpty(form.Get("Language"))) Enum.TryParse(form.Get("Language"), true, out language);
            var host = AppEngineHost.Current;
            try
            {
                var session = host.Authentication.Login(appType, form.Get("SLDServer"), form.Get("ServerInstance"), form.Get("CompanySchema"),
                    language, form.Get("UserName"), form.Get("Password"));
                CoreConnections.Register(session);
                host.Companies.SignedIn(form.Get("SLDServer"), form.Get("ServerInstance"), form.Get("CompanySchema"), form.Get("UserName"),
                    form.Get("Password"), language, session);
                return Request.CreateResponse(HttpStatusCode.OK, new Dictionary<string, object>
                {
                    { "access_token", session.Id },
                    { "token_type", "bearer" },
                    { "expires_in", (long)session.Lifetime.TotalSeconds }
                });
            }
            catch (AppEngineException e)
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest, new
                {
                    error = "invalid_grant",
                    error_description = TranslationManager.GetTranslatedMessage(null, language.ToString(), e.MessageId, e.Parameters)
                });
            }
        }
    }

    [RoutePrefix("api/Common")]
    public class CommonController : ApiController
    {
        /// <summary>The id of the company (body: sldServer, server, companyDB).</summary>
        [HttpPost, Route("GetCompanyId")]
        public string GetCompanyId(JObject company) =>
            Companies.GetCompanyId((string)company?["sldServer"], (string)company?["server"], (string)company?["companyDB"]);
    }

    /// <summary>
    /// The clients' company sign-in by company id (the PDC terminal's): the same sign-in as /Token, its session kept in
    /// a cookie (the terminal's HttpClient sends it back), its refusal as {code, error: {message}}.
    /// </summary>
    [RoutePrefix("api/Login")]
    public class LoginController : ApiController
    {
        public const string SessionCookie = "AppEngineSession";

        /// <summary>Body: CompanyID (of api/Common/GetCompanies), UserName, Password.</summary>
        [HttpPost, Route("LoginToCompany")]
        public HttpResponseMessage LoginToCompany(JObject login)
        {
            var company = AppEngineHost.Current.Companies.Known.FirstOrDefault(c => c.Id == (string)login?["CompanyID"]);
            return SignIn(company.Id == null ? null : company.SLDServer, company.Server, company.CompanyDB, (string)login?["UserName"], (string)login?["Password"]);
        }

        /// <summary>The older form, by database server and schema (body: ServerInstance, CompanySchema, UserName, Password).</summary>
        [HttpPost, Route("LoginToCompanyOLD")]
        public HttpResponseMessage LoginToCompanyOLD(JObject login)
        {
            var company = AppEngineHost.Current.Companies.Known.FirstOrDefault(c =>
                string.Equals(c.Server, (string)login?["ServerInstance"], StringComparison.OrdinalIgnoreCase) &&
                string.Equals(c.CompanyDB, (string)login?["CompanySchema"], StringComparison.OrdinalIgnoreCase));
            return SignIn(company.Id == null ? null : company.SLDServer, company.Server, company.CompanyDB, (string)login?["UserName"], (string)login?["Password"]);
        }

        private HttpResponseMessage SignIn(string sldServer, string server, string companyDB, string userName, string password)
        {
            var host = AppEngineHost.Current;
            try
            {
                if (companyDB == null) throw new NotFoundException("Company", server);
                var session = host.Authentication.Login(AppType.SAP, sldServer, server, companyDB, BoSuppLangs.ln_English, userName, password);
                CoreConnections.Register(session);
                host.Companies.SignedIn(sldServer, server, companyDB, userName, password, BoSuppLangs.ln_English, session);
                var response = Request.CreateResponse(HttpStatusCode.OK);
                response.Headers.AddCookies(new[] { new CookieHeaderValue(SessionCookie, session.Id) { Path = "/", HttpOnly = true } });
                return response;
            }
            catch (AppEngineException e)
            {
                return Request.CreateResponse(e is NotFoundException ? HttpStatusCode.NotFound : HttpStatusCode.BadRequest, new
                {
                    code = e.MessageId,
                    error = new { message = TranslationManager.GetTranslatedMessage(null, BoSuppLangs.ln_English.ToString(), e.MessageId, e.Parameters) }
                });
            }
        }

        /// <summary>Ends the caller's session (body: empty).</summary>
        [HttpPost, Route("LogoutFromCompany"), Authorize]
        public HttpResponseMessage LogoutFromCompany()
        {
            AppEngineHost.Current.Authentication.LogOut(Request.GetOwinContext().GetSAPSessionId() ?? Request.GetOwinContext().GetAdminSessionId());
            var response = Request.CreateResponse(HttpStatusCode.OK);
            response.Headers.AddCookies(new[] { new CookieHeaderValue(SessionCookie, "") { Path = "/", Expires = DateTimeOffset.UtcNow.AddDays(-1) } });
            return response;
        }
    }

    [RoutePrefix("api/Common")]
    public class CompaniesController : ApiController
    {
        /// <summary>
        /// The companies signed in to on this AppEngine for which the plug-ins named are activated (body: UserName,
        /// Password, Plugins): SchemaName, CompanyId, CompanyName (the stand-in's company name is its database),
        /// ServerDescription.
        /// </summary>
        [HttpPost, Route("GetCompanies")]
        public IHttpActionResult GetCompanies(JObject request)
        {
            var host = AppEngineHost.Current;
            var plugins = request?["Plugins"]?.Values<string>().ToList() ?? new List<string>();
            return Ok(host.Companies.Known
                .Where(c => plugins.All(id => host.Plugins.Any(p => p.Id == id && p.Plugin.IsCompanyActivated(c.Id))))
                .Select(Company).ToList());
        }

        /// <summary>The older form: the companies signed in to on a database server.</summary>
        [HttpGet, Route("GetCompanies/{server}")]
        public IHttpActionResult GetCompanies(string server) =>
            Ok(AppEngineHost.Current.Companies.Known.Where(c => string.Equals(c.Server, server, StringComparison.OrdinalIgnoreCase)).Select(Company).ToList());

        /// <summary>The database servers of the companies signed in to: ServerName, ServerType.</summary>
        [HttpGet, Route("GetServerInstances")]
        public IHttpActionResult GetServerInstances() =>
            Ok(AppEngineHost.Current.Companies.Known.Select(c => c.Server).Distinct(StringComparer.OrdinalIgnoreCase)
                .Select(server => new { ServerName = server, ServerType = AppEngineHost.Current.Authentication.ServerType.ToString() }).ToList());

        /// <summary>The AppEngine's version (Web API writes System.Version by its fields, _Major … _Revision).</summary>
        [HttpGet, Route("GetAEVersion")]
        public Version GetAEVersion() => typeof(Base.Infrastructure.Security.AuthenticationManager).Assembly.GetName().Version;

        /// <summary>
        /// Runs the SQL text of the body (Query) on the caller's company (058's QueryHelper, the DI layer's query
        /// manager) and answers its rows, each an object of its columns' values as text.
        /// </summary>
        [HttpPost, Route("Query"), Authorize]
        public object Query(JObject query) =>
            QueryHelper.ExecuteQuery(AppEngineHost.Current.Authentication.GetSession(Request.GetOwinContext().GetSAPSessionId()
                                                                                  ?? Request.GetOwinContext().GetAdminSessionId()).Token, (string)query?["Query"]);

        /// <summary>
        /// A file attached to a line of a user table (the attachments' table, the record's key, the field holding the
        /// file's path, the line's U_LineNum), as a data URI "data:{MIME type};base64,{bytes}". The key is the
        /// record's DocEntry in a document table, its Code in a master-data table (the table's type in OUTB).
        /// </summary>
        [HttpGet, Route("GetAttachmentAsBase64"), Authorize]
        public string GetAttachmentAsBase64(string attachmentSource, string key, string attachmentField, int lineNum)
        {
            var token = AppEngineHost.Current.Authentication.GetSession(Request.GetOwinContext().GetSAPSessionId()
                                                                        ?? Request.GetOwinContext().GetAdminSessionId()).Token;
            var tables = new Core2.DI.Database.QueryManager { SimpleTableName = "OUTB" };
            tables.SetSimpleWhereFields("TableName");
            tables.SetSimpleResultFields("ObjectType");
            string objectType;
            using (var rs = tables.ExecuteSimpleParameters(token, (attachmentSource ?? "").TrimStart('@')))
            {
                if (rs.RecordCount == 0) throw new NotFoundException("Table", attachmentSource);
                objectType = Convert.ToString(rs.Fields.Item("ObjectType").Value);
            }
            var document = objectType == ((int)SAPbobsCOM.BoUTBTableType.bott_Document).ToString() ||
                           objectType == ((int)SAPbobsCOM.BoUTBTableType.bott_DocumentLines).ToString();
            var lines = new Core2.DI.Database.QueryManager { SimpleTableName = attachmentSource };
            lines.SetSimpleWhereFields(document ? "DocEntry" : "Code", "U_LineNum");
            lines.SetSimpleResultFields(attachmentField);
            string path;
            using (var rs = lines.ExecuteSimpleParameters(token, document ? (object)int.Parse(key) : key, lineNum))
            {
                if (rs.RecordCount == 0) throw new NotFoundException(attachmentSource, key + "/" + lineNum);
                path = Convert.ToString(rs.Fields.Item(attachmentField).Value);
            }
            if (!System.IO.File.Exists(path)) throw new NotFoundException("Attachment", path);
            return "data:" + System.Web.MimeMapping.GetMimeMapping(path) + ";base64," + Convert.ToBase64String(System.IO.File.ReadAllBytes(path));
        }

        private static object Company((string Id, string SLDServer, string Server, string CompanyDB) c) =>
            new { SchemaName = c.CompanyDB, CompanyId = c.Id, CompanyName = c.CompanyDB, ServerDescription = c.Server };
    }

    [RoutePrefix("api/AEComponents")]
    public class AEComponentsController : ApiController
    {
        /// <summary>Whether a job runs for the company (body: PluginID, JobID, CompanyID): {Active}.</summary>
        [HttpPost, Route("GetJobStatusByCompanyId")]
        public IHttpActionResult GetJobStatusByCompanyId(JObject job)
        {
            var pluginId = (string)job?["PluginID"];
            var jobId = (string)job?["JobID"];
            var companyId = (string)job?["CompanyID"];
            var host = AppEngineHost.Current;
            var plugin = host.Plugins.FirstOrDefault(p => p.Id == pluginId);
            var active = host.Jobs.IsActive(companyId, pluginId, jobId) && (plugin == null || plugin.Plugin.IsCompanyActivated(companyId));
            return Ok(new { Active = active });
        }

        /// <summary>Starts a [BackgroundJob] of a plug-in for the caller's company (body: PluginID, JobID).</summary>
        [HttpPost, Route("RunBackgroundJob"), Authorize]
        public IHttpActionResult RunBackgroundJob(JObject job)
        {
            var session = AppEngineHost.Current.Authentication.GetSession(Request.GetOwinContext().GetSAPSessionId()
                                                                          ?? Request.GetOwinContext().GetAdminSessionId());
            var company = session.Company;
            var companyId = Companies.GetCompanyId(company.SLDServer, company.Server, company.CompanyDB);
            if (!AppEngineHost.Current.Jobs.Trigger((string)job?["PluginID"], (string)job?["JobID"], companyId))
                throw new NotFoundException("Job", (string)job?["JobID"]);
            return Ok();
        }
    }

    [RoutePrefix("api/SAPIntegration")]
    public class SAPIntegrationController : ApiController
    {
        /// <summary>The forms and menu entries of the plug-ins' manifests, for the plug-ins activated for the company.</summary>
        [HttpGet, Route("GetMenuItemsByCompanyId")]
        public List<SapForm> GetMenuItemsByCompanyId(string language, string companyId) =>
            AppEngineHost.Current.Plugins.SelectMany(plugin => plugin.Plugin.Manifest.Forms.Select(form => new SapForm
            {
                UniqueID = form.UniqueId,
                RoutePrefix = plugin.RoutePrefix,
                Caption = TranslationManager.GetTranslatedMessage(plugin.Id, language, form.Caption),
                Active = plugin.Plugin.IsCompanyActivated(companyId),
                Url = form.Url,
                Namespace = plugin.Id,
                FormMode = form.FormMode,
                AddToMenu = form.AddToMenu,
                FatherUID = form.FatherUID,
                Position = form.Position,
                Type = form.FormMode ? "Form" : "Page"
            })).ToList();
    }
}
