/*
 * Keeps an in-memory queue of report requests keyed by request id and runs them one at a time on
 * worker threads. QueryRequests pulls pending rows from the database into the queue, capped at
 * 1000 entries. ProcessRequest takes the first awaiting request and hands it to
 * CreateWorkerThread. The worker processes the request, sends successful results to the
 * ReportManager for printing and writes back a status and remark. All queue access goes through
 * _lock, and threadCounter counts running workers: it is raised when a request is set in motion
 * and lowered in ThreadFinished, which also removes the request from the queue.
 */
using CylaLia.LabelPrinting.API.Checkers;
using CylaLia.LabelPrinting.API.Checkers.MockCheckers;
using CylaLia.LabelPrinting.API.Managers.Print_Managers;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.API.Threading;
using CylaLia.LabelPrinting.API.Utilities;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.IoC_Container;
using CylaLia.LabelPrinting.Core.ProcessLog;
using CylaLia.LabelPrinting.Drivers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace CylaLia.LabelPrinting.API
{
    public class RequestReportManager : IRequestReportManager
    {
        protected IDbService dbService;
        protected ReportManager RM;
        /// <summary>
        /// Keyed by the request id converted to Int32; an entry stays here from AddRequest until
        /// RemoveRequest, even while its worker runs.
        /// </summary>
        protected ConcurrentDictionary<long, RequestPR> RequestsQueue;
        protected ServicesContainer serviceContainer;
        /// <summary>
        /// Guards every queue read and write in this class; ProcessRequest holds it while calling
        /// SetRequestInMotion and RemoveRequest, which take it again on the same thread.
        /// </summary>
        protected object _lock;
        /// <summary>
        /// Number of workers started but not yet finished; only changed through Interlocked, and
        /// read by ProcessRequest to allow a single worker at a time.
        /// </summary>
        private long threadCounter;
        private List<KeyValuePair<string, List<AutoTriggersTR>>> SurveilanceQueries = new List<KeyValuePair<string, List<AutoTriggersTR>>>();

        public RequestReportManager(IDbService dbService)
        {
            PrintingServiceLog.Instance.Logger.Info("Initializing ReportRequestManager");
            this.dbService = dbService;
            _lock = new object();
            RequestsQueue = new ConcurrentDictionary<long, RequestPR>();
            RM = new ReportManager(dbService);
            serviceContainer = new ServicesContainer();
            // Runs last in the constructor so that serviceContainer already exists when the
            // checkers are registered.
            InitializeServiceCheckers();
            PrintingServiceLog.Instance.Logger.Info("ReportRequestManager Initialized");
        }

        /// <summary>
        /// Each checker type is registered under both its own interface and IChecker; being
        /// virtual, a subclass can register other implementations.
        /// </summary>
        protected virtual void InitializeServiceCheckers()
        {
            serviceContainer.RegisterFor(typeof(CompanyMockChecker), new Type[] { typeof(ICompanyChecker), typeof(IChecker) });
            serviceContainer.RegisterFor(typeof(ReportTemplateMockChecker), new Type[] { typeof(IReportTemplateChecker), typeof(IChecker) });
            serviceContainer.RegisterFor(typeof(ReportMockChecker), new Type[] { typeof(IReportChecker), typeof(IChecker) });
            serviceContainer.RegisterFor(typeof(GeneralChecker), new Type[] { typeof(IResultChecker), typeof(IChecker) });
        }

        public int GetRefreshRate()
        {
            // Reads the configuration row with empty parameters and returns its RefreshRate.
            var con = dbService.GetObject<ConfigurationTR>(new DbParameters());
            return con.RefreshRate;
        }
        #region Queue Control
        public void AddRequest(RequestBM r)
        {
            lock (_lock)
            {
                // TryAdd leaves an existing entry in place, so adding a request whose id is
                // already queued does nothing.
                this.RequestsQueue.TryAdd(Convert.ToInt32(r.TDT.RequestId), new RequestPR(r));
            }
        }

        public void SetRequestInMotion(long requestid, Thread thread)
        {
            lock (_lock)
            {
                // Throws if the id is not queued, and in that case the counter below is not
                // raised.
                RequestsQueue[requestid].InMotion(thread);
            }
            Interlocked.Increment(ref threadCounter);
        }
        public RequestPR GetRequestFromQueue()
        {
            lock (_lock)
            {
                // When no request is awaiting, FirstOrDefault yields a default pair whose Value is
                // null, so callers get null.
                var waiting = RequestsQueue.Where(w => w.Value.Status == RequestStatusEnum.Awaiting).FirstOrDefault();
                return waiting.Value;
            }
        }

        public void RemoveRequest(long requestid)
        {
            lock (_lock)
            {
                RequestPR _request;
                // A missing id is only traced, not thrown, so removing twice is harmless to the
                // caller.
                if (!this.RequestsQueue.TryRemove(requestid, out _request))
                {
                    PrintingServiceLog.Instance.Logger.Trace(PrintingServiceLog.Instance.PrepareTraceStatement("Error while trying to dequeue a request", "Error", -1, Assembly.GetExecutingAssembly().Location, MethodBase.GetCurrentMethod().Name));
                }
            }
        }

        public bool AreThereRequests
        {
            get
            {
                lock (_lock)
                {
                    return RequestsQueue.Any(c => c.Value.Status == RequestStatusEnum.Awaiting);
                }
            }
        }

        public void QueryRequests()
        {
            int requestqueuecount = GetRequestQueueCount();
            DbParameters par = new DbParameters();
            // Only rows whose ReportStatus is C or R are fetched.
            par.InParameters.Add(new InParameters { Name = "ReportStatus", ParameterType = typeof(string), Value = new List<string> { "C", "R" } });
            if (RequestsQueue.Count > 0)
            {
                // Ids already in the queue are excluded in the query itself, so the fetch limit is
                // spent on new rows only.
                par.NotInParameters.Add(new InParameters { Name = "RequestId", ParameterType = typeof(string), Value = RequestsQueue.Keys.Select(k => k.ToString()).ToList() });
            }
            par.OrderBy.Add("REQUESTID");
            // The queue is capped at 1000 entries; for example, with 990 queued at most 10 rows
            // are read, and with 1000 or more nothing is queried.
            par.RecordCount = 1000 - requestqueuecount;// queue size limit.
            if (par.RecordCount > 0)
            {
                var requests = dbService.GetObjectModels<RequestBM, RequestTR>(par).ToList();
                int added = 0;
                for (int i = 0; i < requests.Count; i++)
                {
                    {
                        // Second check against the queue, since entries may have been added after
                        // the query was built.
                        if (!this.RequestsQueue.ContainsKey(Convert.ToInt32(requests[i].TDT.RequestId)))
                        {
                            this.AddRequest(requests[i]);
                            added++;
                        }
                    }
                }

                if (requests.Count > 0 || requestqueuecount > 0)
                {
                    Console.WriteLine($"Readed Report requests {requests.Count} requests, in queue {requestqueuecount}, added to queue {added}");
                }
            }
        }

        private int GetRequestQueueCount()
        {
            lock (_lock)
            {
                return RequestsQueue.Count;
            }
        }
        #endregion
        public void ProcessRequest()
        {
            lock (_lock)
            {
                // Returns at once while any worker is running, so requests are processed strictly
                // one after another.
                if (Interlocked.Read(ref threadCounter) >= 1) return;
                var r = GetRequestFromQueue();
                if (r == null) return;
                try
                {                  
                    PrintingServiceLog.Instance.Logger.Info(PrintingServiceLog.Instance.PrepareRequestStartBanner("NEW REPORT REQUEST", r.RequestBM.TDT.RequestId, r.RequestBM.GetRequestString()));
                    RequestFlow.Started(RequestLogScope.ReportId(r.RequestBM.TDT.RequestId), r.RequestBM.TDT.Printer);
                    // The return value is ignored; if the request lock cannot be taken the request
                    // is not set in motion and stays queued.
                    this.CreateWorkerThread(r);
                }
                catch (Exception ex)
                {
                    // A failure while starting the worker marks the request E, stores the message
                    // as remark and drops it from the queue.
                    r.RequestBM.UpdateReportRequest("E");
                    r.RequestBM.UpdateRemark(ex.Message);
                    r.JobWellDone();
                    PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(ex, "Error while processing report request"));
                    RemoveRequest(r.RequestBM.TDT.RequestId);
                }
            }
        }

        protected virtual bool CreateWorkerThread(RequestPR request)
        {
            // Waits up to 1000 ms for the request's lock; without it no thread is created and
            // false is returned.
            using (var requestLock = new LockHolder<RequestPR>(request, timeOut: 1000))
            {
                if (requestLock.LockSuccessful)
                {
                    Console.WriteLine($"Request {request.RequestBM.TDT.RequestId} created");

                    long processrequeststarted = 0;
                    int key = Convert.ToInt32(request.RequestBM.TDT.RequestId);

                    // The worker uses a clone of the service rather than the manager's own
                    // dbService instance.
                    IDbService copyConn = (IDbService)this.dbService.Clone();
                    IChecker gc = this.GetChecker(request.RequestBM.TDT.CompanyDatabase);

                    // The process log is opened before the thread exists, so ThreadFinished can
                    // use request.ProcessLog instead of looking it up.
                    request.ProcessLog = RequestProcessLog.Instance.Open(
                        request.RequestBM.TDT.RequestId,
                        ProcessWorkflow.Report,
                        ProcessPhase.Received,
                        "Report request has been created",
                        StepStatus.OK,
                        RequestStepText.RequestCreated(
                            request.RequestBM.TDT.Requester,
                            request.RequestBM.TDT.TransactionType,
                            false));

                    Thread t = new Thread(delegate ()
                    {
                        RequestLogScope.WithRequestId(RequestLogScope.ReportId(key), () =>
                        RequestProcessLog.WithWorkflow(ProcessWorkflow.Report, () =>
                        WorkerRun.Execute(
                        work: () =>
                    {
                        // Status S is written before any processing begins.
                        request.RequestBM.UpdateReportRequest("S");
                        processrequeststarted = request.timer.ElapsedMilliseconds / 1000;
                        Stopwatch timerProcess = new Stopwatch();
                        timerProcess.Start();
                        request.RequestBM.ProcessReportRequest(copyConn, gc);
                        timerProcess.Stop();
                        // The millisecond count is cast to int and then divided, so the result is
                        // truncated: 2500 ms becomes 2.
                        request.ProcessedTime = (int)timerProcess.ElapsedMilliseconds / 1000;

                        IList<PrintResult> printResults = new List<PrintResult>();
                        // Only results without an error go to printing, and each gets the
                        // request's company database as its run database.
                        var list = request.RequestBM.procRes.Where(c => !c.Error).ToList();
                        list.ForEach(c => c.RunParameters.DatabaseName = request.RequestBM.TDT.CompanyDatabase);
                        request.NumberOfTemplatesGoingToPrint = list.Count;
                        if (list.Count > 0)
                        {
                            Stopwatch timerPrintJobSend = new Stopwatch();
                            timerPrintJobSend.Start();
                            printResults = RM.SetToPrint(list);
                            timerPrintJobSend.Stop();
                            request.PrintingInSeconds = (int)timerPrintJobSend.ElapsedMilliseconds / 1000;
                            foreach (PrintResult printResult in printResults)
                            {
                                if (!printResult.Sucess) request.NumberOfTemplatesNotPrinter++;
                                foreach (Tuple<int, string> error in printResult.Errors)
                                {
                                    request.RequestBM.AddError($"{error.Item1} - {error.Item2}", request.RequestBM.TDT.Printer);
                                }
                            }

                            // F with remark k only when no processing result has an error and
                            // every print succeeded; otherwise FE.
                            if (request.RequestBM.procRes.All(d => d.Error == false) && printResults.All(c => c.Sucess))
                            {
                                request.RequestBM.UpdateReportRequest("F");
                                request.RequestBM.UpdateRemark("k");
                            }
                            else
                            {
                                request.RequestBM.UpdateReportRequest("FE");
                            }
                        }
                        else
                        {
                            // D when there was nothing without errors to print.
                            request.RequestBM.UpdateReportRequest("D");
                        }
                        try
                        {
                            // The last failed print's last error message is written first, then
                            // the last processing error's message, if either exists.
                            var e = printResults.LastOrDefault(c => !c.Sucess);
                            if (e != null)
                                request.RequestBM.UpdateRemark(e.Errors.LastOrDefault().Item2);
                            var ex = request.RequestBM.procRes.LastOrDefault(c => c.Error);
                            if (ex != null)
                                request.RequestBM.UpdateRemark(ex.ErrorMessage);
                        }
                        catch (Exception exc)
                        {
                            // An error while writing the remark is only logged, so the status
                            // already written is kept.
                            PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(exc, "Error @Processing Report Request"));
                        }
                    },
                        onFailure: failure => this.MarkReportRequestFailed(request, failure),
                        cleanup: () =>
                        {
                            // Cleanup closes the request's connection and then runs
                            // ThreadFinished, which lowers threadCounter so the next request can
                            // start.
                            request.RequestBM.CloseConnection();
                            this.ThreadFinished(request);
                        })));
                    });
                    // The counter is raised before Start so the worker cannot finish and lower it
                    // before it has been raised.
                    this.SetRequestInMotion(Convert.ToInt32(request.RequestBM.TDT.RequestId), t);
                    t.Start();
                    return true;
                }
            }
            return false;
        }

        private GeneralChecker GetChecker(string company)
        {
            return new GeneralChecker(new Checkers._2.__Checkers.Company2Checker(), new Checkers._2._0_Checkers.Printer2Checker(),
                 new Checkers._2._0_Checkers.Template2Checker(), new Checkers._2._0_Checkers.TemplateReport2Checker(),
                 new Checkers._2._0_Checkers.Report2Checker(), new Checkers._2._0_Checkers.Parameter2Checker());
        }

        public void CloseThreads()
        {
            foreach (var item in RequestsQueue)
            {
                // Only queued requests that have a thread are aborted.
                item.Value.Thread?.Abort();
            }
        }

        private void MarkReportRequestFailed(RequestPR request, Exception failure)
        {
            PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(failure, "Error while processing report request " + request.RequestBM.TDT.RequestId));
            // FailureMessage is kept so ThreadFinished writes it to the process log in place of
            // the normal finish text.
            request.FailureMessage = failure.Message;
            request.RequestBM.UpdateReportRequest("E");
            request.RequestBM.UpdateRemark(failure.Message);
        }
        #region thread creator


        /// <summary>
        /// Ends a worker run: logs the final status and timings, releases the process log, lowers
        /// threadCounter and removes the request from the queue.
        /// </summary>
        public void ThreadFinished(RequestPR request)
        {
            long requestid = request.RequestBM.TDT.RequestId;
            // Called first so the elapsed values read below are those at completion.
            request.JobWellDone();
            var processLog = request.ProcessLog ?? RequestProcessLog.For(requestid);
            processLog.Step(
                ProcessPhase.Print,
                "Report request processing has been finished",
                RequestStepText.ReportFinishedStatus(request.RequestBM.TDT.ReportStatus, processLog.WarningCount),
                request.FailureMessage ?? RequestStepText.ReportRequestFinished(
                    request.NumberOfTemplatesPrinterSuccessfully,
                    request.RequestBM.TDT.ReportStatus,
                    request.RequestBM.TDT.Requester,
                    request.RequestBM.TDT.TransactionType),
                request.timer.Elapsed);
            processLog.Release();
            PrintingServiceLog.Instance.Logger.Info(PrintingServiceLog.Instance.PrepareRequestEndBanner(
                "END REPORT REQUEST",
                requestid,
                $"report status {RequestStatusNames.Describe(request.RequestBM.TDT.ReportStatus)}, printed {request.NumberOfTemplatesPrinterSuccessfully}/{request.NumberOfTemplatesGoingToPrint}, took {request.timer.Elapsed}"));
            RequestFlow.Finished(RequestLogScope.ReportId(requestid), request.timer.Elapsed);
            PrintingServiceLog.Instance.RequestTimer.Info(request.LogRequest());
            // Lowered before removal, so ProcessRequest may start the next request while this one
            // is still in the queue.
            Interlocked.Decrement(ref threadCounter);
            RemoveRequest(requestid);
        }

        /// <summary>
        /// Ends a request without a worker: marks it D and removes it from the queue; any exception
        /// is only logged.
        /// </summary>
        public void NoThreadCreate(RequestPR request)
        {
            try
            {
                long requestid = request.RequestBM.TDT.RequestId;
                request.JobWellDone();
                PrintingServiceLog.Instance.Logger.Trace(
                    PrintingServiceLog.Instance.PrepareTraceStatement("No create request thread. Request ID = " + request.RequestBM.TDT.RequestId, "Printer not for Reporting "));
                request.RequestBM.UpdateReportRequest("D");
                RemoveRequest(requestid);
            }
            catch (Exception ex)
            {
                PrintingServiceLog.Instance.Logger.Error(ex.Message);
                PrintingServiceLog.Instance.Logger.Error(ex.StackTrace);
            }
        }
        #endregion

        public bool QueryPrinter(RequestPR request)
        {
            try
            {
                var par = new DbParameters(new BaseParameters { Name = "PrinterCode", ParameterType = typeof(string), Value = request.RequestBM.TDT.Printer });
                var printer = dbService.GetObjectModels<InstalledPrinterBM, InstalledPrinterTR>(par).FirstOrDefault();
                // True only for printers whose type is R or B.
                return (printer.TDT.Type == "R" || printer.TDT.Type == "B");
            }
            catch (Exception ex)
            {
                PrintingServiceLog.Instance.Logger.Error(ex.Message);
                PrintingServiceLog.Instance.Logger.Error(ex.StackTrace);
            }
            // Reached only after an exception, for example when no printer matches and the null
            // result is dereferenced, so a failed lookup counts as true.
            return true;
        }
    }
}
