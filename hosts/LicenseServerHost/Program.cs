using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Web.Http;
using System.Web.Http.SelfHost;
using CylaLia.License.Data.Tools;
using CylaLia.LicenseServer.API;

// The server's version as its clients read it (api/PluginLicense/GetServerVersion): 035's credential broker keeps
// the salt in the company's LSTERCES table, which the clients (016's DataLayer) expect from servers 5.11 on.
[assembly: AssemblyFileVersion("5.11.0.0")]

namespace CylaLia.LicenseServer.Host
{
    /// <summary>
    /// Runs the licence server: its Web API controllers (CylaLia.LicenseServer.API) self-hosted at the
    /// configured address, with the routes the clients call (api/{controller}/{action}/{id}).
    /// </summary>
    public static class Program
    {
        public static HttpSelfHostServer Start(string address, string dataFolder)
        {
            if (!string.IsNullOrEmpty(dataFolder))
                FileManager.DataFolder = Path.GetFullPath(dataFolder);
            // Loads the controllers' assembly so that Web API finds them.
            typeof(LicensesController).Assembly.GetTypes();

            // Under Mono each request slot of the self-host holds a pool thread while it waits; the default
            // (100 per processor) starves the pool, so the slots are kept to the processor count, on top of
            // the pool's minimum.
            var config = new HttpSelfHostConfiguration(address) { MaxConcurrentRequests = Environment.ProcessorCount };
            ThreadPool.GetMinThreads(out int workers, out int ports);
            ThreadPool.SetMinThreads(workers + config.MaxConcurrentRequests, ports);
            config.MapHttpAttributeRoutes();
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{action}/{id}", new { id = RouteParameter.Optional });
            var server = new HttpSelfHostServer(config);
            Hosts.SelfHostOpen.Open(server);
            return server;
        }

        public static void Main(string[] args)
        {
            string address = ConfigurationManager.AppSettings["address"];
            string dataFolder = ConfigurationManager.AppSettings["dataFolder"];
            // A relative data folder is taken beside the exe.
            using (Start(address, string.IsNullOrEmpty(dataFolder) ? dataFolder : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataFolder)))
            {
                Console.WriteLine("CylaLia License Server listening at {0}, data in {1}", address, FileManager.DataFolder);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
