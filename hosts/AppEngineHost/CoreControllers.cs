using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http;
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
