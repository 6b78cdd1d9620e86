using System;
using System.ServiceProcess;
using System.Threading;
using CylaLia.LabelPrinting.API;
using CylaLia.LabelPrinting.API.Services;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using Microsoft.Owin.Hosting;

namespace CylaLia.LabelPrinting.WinService
{
    /// <summary>
    /// The label printing Windows service: on start it hosts the Web API (Startup) at the profile's web
    /// address and runs ServiceExecution (licence check, then the request and report loops) on a thread of
    /// its own; on stop it ends both.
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
                var dbService = DBServiceFactory.Instance.GetDefaultService();
                execution.RM = new RequestManager(dbService);
                execution.RRM = new RequestReportManager(dbService);
                execution.InitializeCoreConfig();
                execution.StartServiceExecution();
            }) { IsBackground = true, Name = "ServiceExecution" };
            executionThread.Start();
        }

        protected override void OnStop()
        {
            ServiceExecution.GetInstance().StopServiceExecution();
            webApp?.Dispose();
        }
    }
}
