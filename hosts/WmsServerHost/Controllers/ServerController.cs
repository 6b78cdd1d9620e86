using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using CylaLia.Base;
using CylaLia.ConfigurationWMS;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.Base.Managers;
using CylaLia.WebAPI.Tools;

namespace CylaLia.Service.Host.Controllers
{
    /// <summary>
    /// What the client reads around its sign-in: the server's version, its companies, the settings and the
    /// application description of the signed-in user, and the printers.
    /// </summary>
    public class ServerController : BaseController
    {
        [AllowAnonymous]
        [HttpGet, Route("api/info")]
        public ServerInfo Info()
        {
            return new ServerInfo
            {
                ServerName = Environment.MachineName,
                ServerVersion = typeof(BaseController).Assembly.GetName().Version.ToString()
            };
        }

        /// <summary>The configured companies (WMSConfiguration.Companies) as the company picker lists them.</summary>
        [AllowAnonymous]
        [HttpGet, Route("api/CompanyList", Name = "CompanyList")]
        public HttpResponseMessage CompanyList()
        {
            var list = WMSConfiguration.Manager.Companies.Select(company =>
            {
                var item = new SimpleBusinessItem();
                item.Header.Add(new BusinessProperty { Name = "CompanyName", Value = company.DatabaseName });
                item.Header.Add(new BusinessProperty { Name = "Version", Value = WMSConfiguration.DateBase.VersionString() });
                item.Header.Add(new BusinessProperty { Name = "DatabaseName", Value = company.DatabaseName });
                item.Header.Add(new BusinessProperty { Name = "ServerName", Value = company.ServerName });
                return item;
            }).ToList();
            return ResponseTools.GetListResponse(Request, "CompanyList", null, list.Count, 0, list, 1, list.Count);
        }

        [HttpGet, Route("api/GetWMSSettings")]
        public WMSSettings GetWMSSettings()
        {
            return new WMSSettings(Connection);
        }

        /// <summary>
        /// The start template of the user's workflow template (custom configuration TemplateWorkflowUser-…), as
        /// 085 stores it; none when the company holds no such template.
        /// </summary>
        [HttpGet, Route("api/Initializations")]
        public CT_Application[] Initializations(int width, int height)
        {
            var templateName = WorkflowTemplateManager.Manager.GetTemplateNameForUser(Connection);
            var application = WorkflowTemplateManager.Manager.GetStartTemplate(Connection, templateName);
            return application == null ? new CT_Application[0] : new[] { application };
        }

        /// <summary>The printers of the server's machine, name to name (no session needed, no licence asked).</summary>
        [HttpGet, Route("api/Printer/getallprintername")]
        public Dictionary<string, string> GetAllPrinterName()
        {
            return PrinterSettings.InstalledPrinters.Cast<string>().ToDictionary(name => name, name => name);
        }
    }
}
