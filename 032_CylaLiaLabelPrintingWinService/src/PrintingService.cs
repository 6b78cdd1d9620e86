using System;
using System.ServiceProcess;
using System.Threading;
using CylaLia.LabelPrinting.API;
using CylaLia.LabelPrinting.API.Services;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services;
using Microsoft.Owin.Hosting;

namespace CylaLia.LabelPrinting.WinService
{
    /// <summary>
    /// The label printing Windows service: on start it hosts the Web API (Startup) at the profile's web
    /// address, checks the label licence (and exits without one), then runs ServiceExecution (the request
    /// and report loops) on a thread of its own; on stop it ends both.
    /// </summary>
    public class PrintingService : ServiceBase
    {
        private IDisposable webApp;
        private Thread executionThread;

        public PrintingService()
        {
            ServiceName = "CT Label Printing";
        }

        protected override void OnStart(string[] args)
        {
            // The controllers live in the Web API assembly; it is loaded so that Web API finds them.
            AppDomain.CurrentDomain.Load(typeof(WebApi.Controllers.LabelPrintController).Assembly.GetName());
            string url = SingletonBaseClass<CurrentProfile>.Instance.DA.WebServerName;
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info("Starting the web service at " + url);
            webApp = WebApp.Start<Startup>(url);

            var execution = ServiceExecution.GetInstance();
            // RequestManager waits for the service database to answer, so the managers are made on the
            // execution thread and the service control manager is not kept waiting.
            executionThread = new Thread(() =>
            {
                if (!IsLicensed())
                    Environment.Exit(1);
                var dbService = DBServiceFactory.Instance.GetDefaultService();
                execution.RM = new RequestManager(dbService);
                execution.RRM = new RequestReportManager(dbService);
                execution.InitializeCoreConfig();
                execution.StartServiceExecution();
            }) { IsBackground = true, Name = "ServiceExecution" };
            executionThread.Start();
        }

        /// <summary>
        /// The licence server's answer (IsLicenseValid or IsTrial) at start; a refusal or an unreachable
        /// server is logged and refuses the start.
        /// </summary>
        private static bool IsLicensed()
        {
            var licenseServer = SingletonBaseClass<CurrentProfile>.Instance.DA.LicenseServerName;
            if (string.IsNullOrEmpty(licenseServer))
                licenseServer = "localhost:30002";
            try
            {
                SingletonBaseClass<CoreFactory>.Instance.InitializeLicenseServiceClient(licenseServer);
                if (SingletonBaseClass<CoreFactory>.Instance.IsLicenseValidOrTrial())
                    return true;
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                    "Licence Not Valid and not trial from License Server: " + licenseServer + ". The service stops.");
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                    "Error while checking the licence at " + licenseServer + ": " + ex.Message + ". The service stops.");
            }
            return false;
        }

        protected override void OnStop()
        {
            ServiceExecution.GetInstance().StopServiceExecution();
            webApp?.Dispose();
        }
    }
}
