/*
 * Runs the label printing service: one shared ServiceExecution holds a State, a background thread
 * calls QueryRequests on RM and RRM when a timer runs out or NewRequest is set, and the start loop
 * calls ProcessRequest on each while Running. StartServiceExecution (or JustMock) first connects
 * to the license server and loads the licensed printers. StopServiceExecution only sets
 * Shutting_Down. The start loop sees that state on its next pass, closes the threads and
 * connections, and sets Stopped. RM and RRM must be assigned before either start method runs,
 * because both loops call them.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Threading;
using CylaLia.LabelPrinting.API;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Managers;
using CylaLia.LabelPrinting.Core.Exceptions;
using CylaLia.LabelPrinting.Core.ProcessLog;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services;

namespace CylaLia.LabelPrinting.WinService
{
    /// <summary>
    /// Lifecycle tested by the loops: the start methods set Running, a stop or a failed license
    /// check sets Shutting_Down, and the shutdown pass sets Stopped.
    /// </summary>
    public enum State
    {
        Running,
        Shutting_Down,
        Stopped
    }

    public class ServiceExecution
    {
        #region STATE PATTERN

        /// <summary>
        /// One lock serves both singleton creation in GetInstance and the NewRequest flag.
        /// </summary>
        private static readonly object myInstanceLock = new object();

        private static ServiceExecution instance;
        /// <summary>
        /// Starts as Stopped. Other threads write it through StopServiceExecution, and the loops
        /// read it on every pass.
        /// </summary>
        private State currentState = State.Stopped;

        public State CurrentState
        {
            get => currentState;
            set => currentState = value;
        }

        #endregion

        /// <summary>
        /// Creates both threads, each running ProcessCheckThread, but starts neither. Any exception
        /// here is logged and not rethrown.
        /// </summary>
        public ServiceExecution()
        {
            try
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info("Initializing Service Execution");
                RequestCheckThread = new Thread(ProcessCheckThread);
                RequestReportCheckThread = new Thread(ProcessCheckThread);
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                    SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex),
                    "Printining Service Error");
            }
        }
        /// <summary>
        /// Walks down at most depth levels of InnerException and appends each message in brackets.
        /// Example: ex wrapping A, which wraps B, with depth 4, gives "[A][B]". The outer message
        /// itself is not included, and the result is "" when there is no inner exception.
        /// </summary>
        private string getInnerException(Exception ex, int depth)
        {
            string innerException = "";
            Exception currentEx = ex;
               for (var i = 0; i < depth; i++)
            {
                var inter = currentEx.InnerException;
                if (inter == null)
                    break;
                innerException += "[" + inter.Message + "]";
                currentEx = inter;

            }
            return innerException;
        }
        /// <summary>
        /// show_sql is only changed when the setting is non-empty, and any value other than a
        /// case-insensitive "true" sets it to false.
        /// </summary>
        public void InitializeCoreConfig()
        {
            string show_Sql = System.Configuration.ConfigurationManager.AppSettings["show_sql"];
            if (!string.IsNullOrEmpty(show_Sql))
            {
                SingletonBaseClass<CoreFactory>.Instance.Show_sql = (show_Sql.Equals("true", StringComparison.CurrentCultureIgnoreCase));
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"show_sql = {SingletonBaseClass<CoreFactory>.Instance.Show_sql}");
            }
            // The process log is configured from app settings, and the log line shows either its
            // directory or that it is off.
            var settings = ProcessLogSettings.FromAppSettings();
            RequestProcessLog.Configure(settings);
            var processingLogMessage = settings.Enabled
                ? $"Request processing file: {settings.ResolveDirectory()}, one file a day"
                : "Request processing file: off";
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(processingLogMessage);
        }

        /// <summary>
        /// The attempt number is used only for logging. Any failure returns false instead of
        /// throwing, so the caller's loop can retry.
        /// </summary>
        private bool InitializeLicenceServer(long attempt)
        {
            try
            {
                SingletonBaseClass<CoreFactory>.Instance.InitializeLicenseServiceClient(
               SingletonBaseClass<CurrentProfile>.Instance.DA.CTLicenseServerName);
                // An invalid, non-trial license is turned into an exception so that it takes the
                // same logged, return-false path as connection errors.
                if (!SingletonBaseClass<CoreFactory>.Instance.IsLicenseValidOrTrial())
                    throw new LicenseNotValidException("Licence Not Valid and not trial");
              var  licensedPrinters = SingletonBaseClass<CoreFactory>.Instance.GetPrinterCodesFromLicenseServer();
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(
                    $"Licensed printers [{string.Join(", ", licensedPrinters.ToArray())}] ");
                SingletonBaseClass<LazyValuesClass>.Instance.UpdatePrinters(licensedPrinters);
              var printerServiceLicensed =  SingletonBaseClass<LazyValuesClass>.Instance.getPrintersLicensed();
                // A count mismatch between the printers sent and the printers LazyValuesClass
                // reports back is logged as an error, but the connection still counts as
                // successful.
                if (printerServiceLicensed.Count != licensedPrinters.Count)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                        $"Licensed printers from printing service [{string.Join(", ", printerServiceLicensed.ToArray())}] ");
                }
                return true;
            }
            catch (Exception ex)
            {
               var innerException= getInnerException(ex, 4);
                // Only attempts 0 to 9 are logged, so later retries continue silently. Example:
                // attempt 3 logs "Try(4)".
                if (attempt < 10)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error($"Error while initializing license server client. Try({ ++attempt})"+ " Exception: " + ex.Message+innerException);
                }
                return false;
            }
        }

        /// <summary>
        /// Unlike StartServiceExecution, this retries the license connection every 500 ms inside
        /// the main loop and handles requests only once connected. Only RequestCheckThread is
        /// started here.
        /// </summary>
        public void JustMock()
        {
            currentState = State.Running;
            try
            {
                InitializeCoreConfig();
                refreshrate = RM.GetRefreshRate();
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace("Starting request check thread");
                RequestCheckThread.Start();
                var connected = false;
                long InitAttemptCount = 0;

                // The added callback accepts a server certificate only when there are no SSL
                // policy errors. Each call adds another handler.
                ServicePointManager.ServerCertificateValidationCallback +=
                    (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
                while (currentState == State.Running)
                {
                    if (!connected)
                    {
                        connected = InitializeLicenceServer(InitAttemptCount++);
                        if (connected)
                        {
                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info("Connected to license server");
                        }
                    }
                    else
                    {
                        if (RM.AreThereRequests)
                            RM.ProcessRequest();
                        if (RRM.AreThereRequests)
                            RRM.ProcessRequest();
                    }
                    Thread.Sleep(500);
                }

                // This loop body runs once, because it sets Stopped. If the license was never
                // connected, the process exits with code 0.
                while (currentState == State.Shutting_Down)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(
                        "Shutting down the service. Closing all threads..");
                    RequestCheckThread.Abort();
                    RM.CloseThreads();
                    currentState = State.Stopped;
                    if (!connected)
                        Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                    SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex),
                    "Label Service Error");
            }
        }

        /// <summary>
        /// The license check runs once. On failure the state goes straight to Shutting_Down, so the
        /// request loop is skipped and the shutdown pass runs at once.
        /// </summary>
        public void StartServiceExecution()
        {

            CurrentState = State.Running;
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace("Starting request check thread");
            RequestCheckThread.Start();
            var connected = false;
            try
            {
                // An empty profile value falls back to localhost:30002.
                var licenseServer = SingletonBaseClass<CurrentProfile>.Instance.DA.LicenseServerName;
                if (string.IsNullOrEmpty(licenseServer))
                {
                    licenseServer= "localhost:30002";
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info("License server is empty; using default: "+ licenseServer);
                }
                SingletonBaseClass<CoreFactory>.Instance.InitializeLicenseServiceClient(licenseServer);
                // The error message quotes the profile value, which is empty when the default
                // server was used.
                if (!SingletonBaseClass<CoreFactory>.Instance.IsLicenseValidOrTrial())
                    throw new LicenseNotValidException("Licence Not Valid and not trial from License Server: "+ SingletonBaseClass<CurrentProfile>.Instance.DA.LicenseServerName);
                SingletonBaseClass<LazyValuesClass>.Instance.UpdatePrinters(
                    SingletonBaseClass<CoreFactory>.Instance.GetPrinterCodesFromLicenseServer());
                connected = true;
            }
            catch (Exception ex)
            {
                var innerException = getInnerException(ex, 4);
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error("Error while initializing license server client. Exception: " + ex.Message + innerException);
                currentState = State.Shutting_Down;
            }

            try
            {
                // Each pass handles pending requests from RM, then RRM, and then sleeps 300 ms. A
                // stop request is therefore noticed within roughly one pass.
                while (currentState == State.Running)
                {
                    if (RM.AreThereRequests)
                    {
                        RM.ProcessRequest();
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Creating a new thread for a request ", "New Request Thread"));
                    }

                    if (RRM.AreThereRequests)
                    {
                        RRM.ProcessRequest();
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Creating a new thread for a request ", "New Report Request Thread"));
                    }

                    Thread.Sleep(300);
                }

                // Order: close the threads opened through RM and RRM, abort both check threads,
                // close all SAP connections, and then mark Stopped. The process exits only if the
                // license was never connected.
                while (currentState == State.Shutting_Down)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(
                        "Shutting down the service. Closing all threads..");
                    RM.CloseThreads();
                    RRM.CloseThreads();
                    RequestCheckThread.Abort();
                    RequestReportCheckThread.Abort();
                    SAPConectionManager.Manager.CloseAllConnections();
                    currentState = State.Stopped;
                    if (!connected)
                        Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                    SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex),
                    "Label Service Error");
            }
        }

        /// <summary>
        /// Polling interval in seconds, compared against the stopwatch's TotalSeconds in
        /// ProcessCheckThread. It is read from RM in JustMock.
        /// </summary>
        private int refreshrate;

        /// <summary>
        /// Backing field for NewRequest. Read it only through the locked property.
        /// </summary>
        private bool newRequest;
        private Thread RequestCheckThread;
        private Thread RequestReportCheckThread;

        /// <summary>
        /// Only flips the state. The actual shutdown is done by the thread that is running a start
        /// method, on its next loop pass.
        /// </summary>
        public void StopServiceExecution()
        {
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(
                SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement(
                    "Stopping Service Executiong", "Stop"));
            currentState = State.Shutting_Down;
        }

        private void pipeServer_PipeMessage(string Reply)
        {
            NewRequest = true;
        }

        /// <summary>
        /// Endless poll loop. It waits in 50 ms steps until more than refreshrate seconds have
        /// passed or NewRequest is set, then queries RM, then RRM, then restarts the timer.
        /// Example: with refreshrate 5, queries run about every 5 seconds unless a new request cuts
        /// the wait short.
        /// </summary>
        public void ProcessCheckThread()
        {
            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            while (true)
            {
                while (true)
                {
                    // Because the test is <=, the wait lasts until the elapsed time strictly
                    // exceeds refreshrate. With refreshrate 0 the queries run almost back to back.
                    if (sw.Elapsed.TotalSeconds <= refreshrate && !NewRequest)
                    {
                        try
                        {
                            Thread.Sleep(50);
                        }
                        catch (ThreadAbortException ex)
                        {
                            Console.WriteLine("Thread - caught ThreadAbortException - resetting.");
                            Console.WriteLine("Exception message: {0}", ex.Message);
                        }
                        continue;
                    }

                    break;
                }

                try
                {
                    RM.QueryRequests();
                }
                catch (System.Data.Odbc.OdbcException ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                        SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex),
                        "Label Service Error OdbcException");
                }
                catch (InvalidOperationException ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                        SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex),
                        "Label Service Error InvalidOperationException");
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                        SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex),
                        "Label Service Exception");
                    return;
                }

                try
                {
                    // RRM is queried even when the RM query hit an ODBC or InvalidOperation error,
                    // since those were handled above.
                    RRM.QueryRequests();
                }
                catch (System.Data.Odbc.OdbcException ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                        SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex),
                        "Label Report Service Error OdbcException");
                }
                catch (InvalidOperationException ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                        SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex),
                        "Label Report Service Error InvalidOperationException");
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                        SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex),
                        "Label Report Service Exception");
                    return;
                }

                // The flag is cleared only after both queries, and the stopwatch is restarted so
                // the next wait runs a full interval.
                NewRequest = false;
                sw.Stop();
                sw.Reset();
                sw.Start();
            }
        }

        /// <summary>
        /// Double-checked locking: the unlocked null test skips the lock once the instance exists,
        /// and the second test inside the lock stops two threads from each creating one.
        /// </summary>
        public static ServiceExecution GetInstance()
        {
            if (instance == null)
                lock (myInstanceLock)
                {
                    if (instance == null)
                        instance = new ServiceExecution();
                }

            return instance;
        }

        /// <summary>
        /// Both accessors take myInstanceLock, because the flag is set and read from different
        /// threads.
        /// </summary>
        public bool NewRequest
        {
            get
            {
                lock (myInstanceLock)
                {
                    return newRequest;
                }
            }
            set
            {
                lock (myInstanceLock)
                {
                    newRequest = value;
                }
            }
        }

        /// <summary>
        /// Must be set before a start method runs: both loops and ProcessCheckThread call it with
        /// no null check.
        /// </summary>
        public IRequestManager RM { get; set; }

        public IRequestReportManager RRM { get; set; }
    }
}
