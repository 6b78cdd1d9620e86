using System;
using System.Configuration;
using System.Threading;
using System.Web.Http;
using System.Web.Http.SelfHost;
using CylaLia.Configuration;
using CylaLia.ConfigurationWMS;
using CylaLia.Connection;
using CylaLia.Service.Host.Configuration;
using CylaLia.WMS.API.BusinessObjects;
using CylaLia.WMS.Database;
using NLog;

namespace CylaLia.WMS.Server.Host
{
    /// <summary>
    /// Runs the WMS server: the Web API controllers on CylaLia.Base's BaseController (Controllers/) self-hosted on WMSConfiguration's port, with the
    /// routes the client calls (api/{controller}/{id}, and the controllers' attribute routes), after connecting each
    /// configured company through WMSConnection and installing the WMS database objects where the company's
    /// database lacks them or holds an older version.
    /// </summary>
    public static class Program
    {
        private static readonly Logger _log = LogManager.GetLogger("CylaLia WMS Server");

        public static HttpSelfHostServer Start(string address)
        {

            // Under Mono each request slot of the self-host holds a pool thread while it waits: the slots are kept to
            // the processor count, on top of the pool's minimum (as the licence server's host does).
            var config = new HttpSelfHostConfiguration(address) { MaxConcurrentRequests = Environment.ProcessorCount };
            ThreadPool.GetMinThreads(out int workers, out int ports);
            ThreadPool.SetMinThreads(workers + config.MaxConcurrentRequests, ports);
            // Every request but the printer names asks the licence server whether this server is licensed
            // (CTAuthorizeAttribute); a failure answers with its message.
            config.Filters.Add(new CTAuthorizeAttribute());
            config.Filters.Add(new ExceptionMessageFilter());
            config.MapHttpAttributeRoutes();
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}", new { id = RouteParameter.Optional });
            var server = new HttpSelfHostServer(config);
            Hosts.SelfHostOpen.Open(server);
            return server;
        }

        /// <summary>
        /// Signs in to the company and runs 085's installer when its WMS objects are missing or older than the
        /// server's database version; a company that cannot be connected, or whose install stops, is logged and left out.
        /// </summary>
        public static WMSConnection ConnectCompany(CompanyConfig company, string sapUser, string sapPassword)
        {
            var configuration = WMSConfiguration.Manager;
            var connection = new WMSConnection(WMSBaseInfo.Manager, sapUser, sapPassword, company.ServerName, company.DatabaseName);
            if (!connection.Connected)
            {
                _log.Error("Company {0} on {1} not connected: {2}", company.DatabaseName, company.ServerName, connection.InitErrorMessage);
                return null;
            }
            if (!connection.IsWMSInstalled || !connection.IfCurrentDbWMSVer())
            {
                _log.Info("Installing the WMS database objects in {0}", company.DatabaseName);
                try
                {
                    new InstallDbService().InstallDbObject(connection, configuration.LicenseServerSAP, company.ServerName,
                        configuration.DbServerType, company.DatabaseName, sapUser, sapPassword);
                }
                catch (Exception e)
                {
                    _log.Error(e, "Company {0}: the WMS install stopped: {1}", company.DatabaseName, e.Message);
                    return null;
                }
            }
            return connection;
        }

        public static void Main(string[] args)
        {
            var configuration = WMSConfiguration.Manager;
            string host = ConfigurationManager.AppSettings["host"];
            string sapUser = ConfigurationManager.AppSettings["sapUser"];
            string sapPassword = ConfigurationManager.AppSettings["sapPassword"];
            if (!string.IsNullOrEmpty(sapUser))
            {
                foreach (var company in configuration.Companies)
                    ConnectCompany(company, sapUser, sapPassword);
            }

            string address = $"http://{host}:{configuration.Port}/";
            using (Start(address))
            {
                Console.WriteLine("CylaLia WMS Server listening at {0}", address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
