/*
 * Keeps an in-memory queue of label print requests read from the database and runs each one on its
 * own worker thread, up to a configured number of agents. QueryRequests reads requests with status
 * C or R, lets RequestPickup drop or restore requests this service already finished, and queues
 * the rest by id. ProcessRequest asks RequestScheduler for a request whose printer is free and
 * starts a thread that processes it, prints through PrintingManager and writes the final status.
 * ThreadFinished then undoes the bookkeeping: it lowers the thread count, releases the printer,
 * records the request as completed and removes it from the queue. The queue, the thread count,
 * busyPrinters and completedRequests are shared by the polling code and all workers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using CylaLia.LabelPrinting.API.Checkers.MockCheckers;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Printers;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.API.Utilities;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.IoC_Container;
using CylaLia.LabelPrinting.API.Threading;
using CylaLia.LabelPrinting.Core.ProcessLog;
using System.Diagnostics;

namespace CylaLia.LabelPrinting.API {
    public class RequestManager : IRequestManager {
        protected IDbService dbService;
        private readonly CompletedRequestsTracker completedRequests =
            new CompletedRequestsTracker();
        private readonly PrinterOccupancy busyPrinters = new PrinterOccupancy();
        private readonly RequestPickup pickup;
        private readonly RequestScheduler scheduler;
        /// <summary>
        /// Fallback agent count, used when the configuration cannot be read or gives a value
        /// outside the accepted range.
        /// </summary>
        private int nrOfAgents = 5;
        /// <summary>
        /// Accepts 1 to 100 inclusive: 0 and 101 are rejected, 100 is accepted.
        /// </summary>
        private bool IsValidNrOfAgents(int value) {
            if (value <= 0) return false;
            if (value > 100) return false;
            return true;
        }
        /// <summary>
        /// Retries the configuration read after every failure, pausing 60 seconds each time, and
        /// stops after 100 failures; the constructor blocks for that whole time, and nrOfAgents
        /// keeps its previous value if no read succeeds.
        /// </summary>
        private void GetNumberOfAgentsAndWaitForService10Minutes() {
            bool success = false;
            int s = 0;
            do {
                try {
                    nrOfAgents = GetNrOfAgentsConsumingRequests();
                    success = true;
                }
                catch (Exception ex) {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(ex.Message);
                    success = false;
                    s++;
                    Thread.Sleep(1000 * 60);
                }
            } while (!success && s < 100);
        }
        /// <summary>
        /// One PrintingManager shared by every worker thread; it resolves physical printers for the
        /// scheduler and sends queries to print.
        /// </summary>
        protected PrintingManager PM;
        /// <summary>
        /// Keyed by the request id; an entry stays here from AddRequest until ThreadFinished or the
        /// error path in ProcessRequest removes it.
        /// </summary>
        protected ConcurrentDictionary<long, RequestPR> RequestsQueue;
        /// <summary>
        /// Guards compound queue operations. C# locks are reentrant, so ProcessRequest can call
        /// GetRequestFromQueue and RemoveRequest while already holding this lock on the same
        /// thread.
        /// </summary>
        protected object _lock;
        protected ServicesContainer serviceContainer;
        private List<KeyValuePair<string, List<AutoTriggersTR>>> SurveilanceQueries = new List<KeyValuePair<string, List<AutoTriggersTR>>>();
        /// <summary>
        /// Number of running worker threads. SetRequestInMotion raises it, ThreadFinished lowers
        /// it, and ProcessRequest compares it with nrOfAgents; every access goes through
        /// Interlocked.
        /// </summary>
        private long threadCounter;
        /// <summary>
        /// dbService must be assigned before the agent count is read, because that read goes
        /// through it; the count is settled before the scheduler and queue are built.
        /// </summary>
        public RequestManager(IDbService dbService) {
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info("Initializing RequestManager");
            this.dbService = dbService;
            GetNumberOfAgentsAndWaitForService10Minutes();
            if (!IsValidNrOfAgents(nrOfAgents)) {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Nr of agents consuming requests is invalid [{nrOfAgents}], correcting to {5}");
                nrOfAgents = 5;
            }
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Nr of agents consuming requests [{nrOfAgents}] ");
            _lock = new object();
            pickup = new RequestPickup(completedRequests);
            scheduler = new RequestScheduler(busyPrinters);
            RequestsQueue = new ConcurrentDictionary<long, RequestPR>();
            PM = new PrintingManager(dbService);
            serviceContainer = new ServicesContainer();
            InitializeServiceCheckers();
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info("RequestManager Initialized");
        }
        /// <summary>
        /// Virtual, so a derived manager can register other implementations. CreateWorkerThread
        /// does not read this container; it builds its checker through GetChecker.
        /// </summary>
        protected virtual void InitializeServiceCheckers() {
            serviceContainer.RegisterFor(typeof(CompanyMockChecker), typeof(ICompanyChecker), typeof(IChecker));
            serviceContainer.RegisterFor(typeof(TemplateMockChecker), typeof(ITemplateChecker), typeof(IChecker));
            serviceContainer.RegisterFor(typeof(ReportMockChecker), typeof(IReportChecker), typeof(IChecker));
            serviceContainer.RegisterFor(typeof(ParameterMockChecker), typeof(IParameterChecker), typeof(IChecker));
            serviceContainer.RegisterFor(typeof(CylaLia.LabelPrinting.API.Checkers.GeneralChecker), typeof(IResultChecker), typeof(IChecker));
            serviceContainer.RegisterFor(typeof(CylaLia.LabelPrinting.API.Checkers.GeneralChecker), typeof(IReportResultChecker), typeof(IChecker));
        }
        /// <summary>
        /// Reads the configuration row with empty parameters and returns its refresh rate; the row
        /// itself is not checked for null.
        /// </summary>
        public int GetRefreshRate() {
            ConfigurationTR config = dbService.GetObject<ConfigurationTR>(
                new DbParameters());
            return config.RefreshRate;
        }
        public int GetNrOfAgentsConsumingRequests() {
            ConfigurationTR config = dbService.GetObject<ConfigurationTR>(
                new DbParameters());
            return config.NrOfAgents;
        }
        /// <summary>
        /// The key is RequestId converted to int, which throws OverflowException for ids above
        /// int.MaxValue. TryAdd leaves an existing entry in place when the id is already queued.
        /// </summary>
        public void AddRequest(RequestBM r) {
            lock (_lock) {
                RequestsQueue.TryAdd(Convert.ToInt32(r.TDT.RequestId), new RequestPR(r));
            }
        }
        /// <summary>
        /// The indexer throws when the id is not queued. The counter increment sits outside the
        /// lock because Interlocked is atomic on its own.
        /// </summary>
        public void SetRequestInMotion(long requestid, Thread thread) {
            lock (_lock) {
                RequestsQueue[requestid].InMotion(thread);
            }
            Interlocked.Increment(ref threadCounter);
        }
        /// <summary>
        /// The scheduler gets a function that maps each candidate's configured printer to a
        /// physical printer through PM. A null result means no request can start now, and
        /// ProcessRequest checks for it.
        /// </summary>
        public RequestPR GetRequestFromQueue() {
            lock (_lock) {
                return scheduler.PickNext(RequestsQueue.Values, r => PM.ResolvePhysicalPrinter(r.RequestBM.TDT.Printer));
            }
        }
        /// <summary>
        /// A missing id is only traced and does not throw, so removing the same request twice is
        /// harmless.
        /// </summary>
        public void RemoveRequest(long requestid) {
            lock (_lock) {
                if (!RequestsQueue.TryRemove(requestid, out RequestPR request))
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Error while trying to dequeue a request", "Error", -1, Assembly.GetExecutingAssembly().Location, MethodInfo.GetCurrentMethod().Name));
            }
        }
        /// <summary>
        /// Only requests still Awaiting count; requests already running on a worker thread do not.
        /// </summary>
        public bool AreThereRequests {
            get {
                lock (_lock) {
                    return RequestsQueue.Any(c => c.Value.Status == RequestStatusEnum.Awaiting);
                }
            }
        }
        private int GetRequestQueueCount() {
            lock (_lock) {
                return RequestsQueue.Count;
            }
        }
        /// <summary>
        /// Limits the database read so the queue stays at about 1000 entries. With 250 queued,
        /// RecordCount is 750. With 1000 or more queued it is 0 or less, and no query runs at all.
        /// </summary>
        public void QueryRequests() {
            int requestsInQueue = GetRequestQueueCount();
            DbParameters parameters = new DbParameters {
                InParameters = {
                    new InParameters { Name = "Status", ParameterType = typeof(string), Value = new List<string> { "C", "R" } }
                }
            };
            // Ids already queued are excluded in the query itself, so running requests are not
            // read again.
            if (RequestsQueue.Count > 0) {
                parameters.NotInParameters.Add(
                    new InParameters {
                        Name = "RequestId",
                        ParameterType = typeof(string),
                        Value = RequestsQueue.Keys.Select(k => k.ToString()).ToList()
                    }
                );
            }
            parameters.RecordCount = (1000 - requestsInQueue);
            parameters.OrderBy.Add("REQUESTID");
            if (parameters.RecordCount > 0) {
                IList<RequestBM> requests = dbService.GetObjectModels<RequestBM, RequestTR>(parameters).ToList();
                // Decide splits the rows into requests to queue and requests this service has
                // already finished that came back with status C or R, each paired with the status
                // it had finished with.
                PickupDecision decision = pickup.Decide(requests, DateTime.UtcNow);
                foreach (ResurrectedRequest r in decision.Resurrected)
                    RestoreTerminalStatus(r.Request, r.TerminalStatus);
                var requestsAdded = 0;
                foreach (RequestBM r in decision.ToQueue) {
                    // Checked again because the queue can change between the excluded-id snapshot
                    // and this point; the key is converted the same way AddRequest converts it.
                    if (!RequestsQueue.ContainsKey(Convert.ToInt32(r.TDT.RequestId))) {
                        AddRequest(r);
                        requestsAdded++;
                    }
                }
                // Writes a console summary only when something was read or something was already
                // queued, so idle polls print nothing.
                if (requests.Count > 0 || requestsInQueue > 0)
                    Console.WriteLine($"Readed requests {requests.Count} requests, in queue {requestsInQueue}, added to queue {requestsAdded}");
            }
        }
        /// <summary>
        /// Writes back the recorded terminal status instead of processing the request again. A
        /// failed write is logged and not rethrown; the request is not queued in this round either
        /// way.
        /// </summary>
        private void RestoreTerminalStatus(RequestBM request, string terminalStatus) {
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Warn(
                $"Request {request.TDT.RequestId} came back with status '{request.TDT.Status}' although this service had finished it with '{terminalStatus}'. Skipping it to avoid printing the label twice and restoring '{terminalStatus}'.");
            try {
                request.UpdateRequest(terminalStatus);
            }
            catch (Exception ex) {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                    SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, $"Error while restoring the status of request {request.TDT.RequestId}"));
            }
        }
        /// <summary>
        /// Starts at most one request per call and holds the lock through thread creation, so two
        /// callers cannot pick the same request. With nrOfAgents 5 and five threads running, it
        /// returns without doing anything.
        /// </summary>
        public void ProcessRequest() {
            lock (_lock) {
                if (Interlocked.Read(ref threadCounter) >= nrOfAgents)
                    return;
                RequestPR request = GetRequestFromQueue();
                if (request == null)
                    return;
                try {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(
                        SingletonBaseClass<PrintingServiceLog>.Instance.PrepareRequestStartBanner(
                            "NEW REQUEST", request.RequestBM.TDT.RequestId,
                            $"printer {request.PrinterKey}, {request.RequestBM.GetRequestString()}"));
                    RequestFlow.Started(request.RequestBM.TDT.RequestId, request.PrinterKey);
                    // False means the request could not be locked in time. The printer is released
                    // and the request stays in RequestsQueue for a later call.
                    if (!CreateWorkerThread(request))
                        busyPrinters.Release(request.PrinterKey);
                }
                catch (Exception ex) {
                    busyPrinters.Release(request.PrinterKey);
                    request.RequestBM.UpdateRequest("E");
                    request.RequestBM.UpdateRemark(ex.Message);
                    request.JobWellDone();
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                        SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while processing request"));
                    if (request.ProcessLog != null) {
                        request.ProcessLog.Step(
                            ProcessPhase.Finished, "Label request processing has been finished", StepStatus.Error, ex.Message, request.timer.Elapsed);
                        request.ProcessLog.Release();
                    }
                    RemoveRequest(request.RequestBM.TDT.RequestId);
                }
            }
        }
        /// <summary>
        /// Returns true only after the thread has been started; LockHolder is given 1000 as its
        /// timeout, and false is returned when the lock was not obtained.
        /// </summary>
        protected virtual bool CreateWorkerThread(RequestPR request) {
            using (var holder = new LockHolder<RequestPR>(request, 1000)) {
                if (holder.LockSuccessful) {
                    int key = Convert.ToInt32(request.RequestBM.TDT.RequestId);
                    // The worker gets a clone of dbService for its processing instead of the
                    // manager's own instance.
                    var copyConn = (IDbService)dbService.Clone();
                    // The checker set depends on the company database's SAP configuration, read in
                    // GetChecker.
                    var checker = GetChecker(request.RequestBM.TDT.CompanyDatabase);
                    // The process log session is opened before the thread exists, so
                    // ThreadFinished and the error path can write to it. The last flag is true for
                    // any status other than C, compared case-insensitively.
                    request.ProcessLog = RequestProcessLog.Instance.Open(
                        request.RequestBM.TDT.RequestId,
                        ProcessWorkflow.Label, ProcessPhase.Received,
                        "Request has been created", StepStatus.OK,
                        RequestStepText.RequestCreated(request.RequestBM.TDT.Requester,
                            request.RequestBM.TDT.TransactionType,
                            !"C".Equals(request.RequestBM.TDT.Status, StringComparison.OrdinalIgnoreCase)));
                    Console.WriteLine($"Create thread requestID={key}");
                    // The body runs inside a request-id log scope and the Label workflow.
                    // WorkerRun.Execute receives the body, a failure handler that calls
                    // MarkRequestFailed, and a completion action that closes the connection and
                    // calls ThreadFinished.
                    Thread thread = new Thread(new ThreadStart(() => {
                        RequestLogScope.WithRequestId(key, () => {
                            RequestProcessLog.WithWorkflow(ProcessWorkflow.Label, () => {
                                WorkerRun.Execute(() => {
                                    // Marks the request as started before processing: status C
                                    // becomes S, and any other status becomes SR.
                                    request.RequestBM.UpdateRequest(request.RequestBM.TDT.Status == "C" ?
                                        "S" : "SR");
                                    var processrequeststarted = request.timer.ElapsedMilliseconds / 1000;
                                    var sw = new Stopwatch();
                                    sw.Start();
                                    request.RequestBM.ProcessRequest(copyConn, checker);
                                    sw.Stop();
                                    // The cast to int happens before the division, so seconds are
                                    // truncated: 2999 ms gives 2.
                                    request.ProcessedTime = (int)sw.ElapsedMilliseconds / 1000;

                                    IList<Drivers.PrintResult> result = new List<Drivers.PrintResult>();
                                    // Only results without an error are sent to print; failed ones
                                    // count only toward the final status.
                                    var queries = request.RequestBM.procRes.Where(c => !c.Error).ToList();
                                    request.NumberOfTemplatesGoingToPrint = queries.Count;
                                    if (queries.Count > 0) {
                                        Stopwatch stopwatch = new Stopwatch();
                                        stopwatch.Start();
                                        result = PM.SetToPrint(queries);
                                        stopwatch.Stop();
                                        request.PrintingInSeconds = (int)stopwatch.ElapsedMilliseconds / 1000;
                                        int failedQueries = result.Count(c => !c.Sucess);
                                        request.ProcessLog.Step(ProcessPhase.Print, "Label print process has been finished",
                                            failedQueries > 0 ? StepStatus.Error : StepStatus.OK,
                                            RequestStepText.PrintTaskFinished(result.Count - failedQueries, failedQueries), stopwatch.Elapsed);

                                        // Each unsuccessful print result adds one to
                                        // NumberOfTemplatesNotPrinter, and each of its errors is
                                        // stored as "code - text" against the request's printer.
                                        foreach (Drivers.PrintResult item in result) {
                                            if (!item.Sucess)
                                                request.NumberOfTemplatesNotPrinter++;
                                            foreach (Tuple<int, string> error in item.Errors) {
                                                request.RequestBM.AddError($"{error.Item1} - {error.Item2}", request.RequestBM.TDT.Printer);
                                            }
                                        }
                                        {
                                            // F requires every processing result and every print
                                            // result to succeed. For example, 3 results with 1
                                            // error and 2 printed labels give FE. The remark is
                                            // "Reprinted" when the status then reads PR, otherwise
                                            // "k".
                                            if (request.RequestBM.procRes.All(d => !d.Error) && result.All(c => c.Sucess)) {
                                                bool reprinting = request.RequestBM.TDT.Status.Equals("PR");
                                                request.RequestBM.UpdateRequest("F");
                                                if (reprinting)
                                                    request.RequestBM.UpdateRemark("Reprinted");
                                                else
                                                    request.RequestBM.UpdateRemark("k");
                                            } else {
                                                request.RequestBM.UpdateRequest("FE");
                                            }
                                        }
                                    } else {
                                        // D is set when no error-free result was left to print,
                                        // including when processing produced no results.
                                        request.RequestBM.UpdateRequest("D");
                                    }
                                    // The remark is overwritten first by the last print error text
                                    // and then by the last processing error, so a processing error
                                    // wins. If a failed print result has no errors, the access
                                    // throws and is logged here.
                                    try {
                                        Drivers.PrintResult lastResult = result.LastOrDefault(c => !c.Sucess);
                                        Result lastFailedQuery = request.RequestBM.procRes.LastOrDefault(c => c.Error);
                                        if (lastResult != null)
                                            request.RequestBM.UpdateRemark(lastResult.Errors.LastOrDefault().Item2);
                                        if (lastFailedQuery != null)
                                            request.RequestBM.UpdateRemark(lastFailedQuery.ErrorMessage);
                                    }
                                    catch (Exception ex) {
                                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                                            SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, $"Error @Processing Request"));
                                    }
                                }, failure => MarkRequestFailed(request, failure), () => {
                                    request.RequestBM.CloseConnection();
                                    ThreadFinished(request);
                                });
                            });
                        });
                    }));
                    SetRequestInMotion(Convert.ToInt32(request.RequestBM.TDT.RequestId), thread);
                    thread.Start();
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// U_UseProcedures equal to 1 selects Template2UpgradedChecker; otherwise Template2Checker
        /// is used. The other five checkers are the same in both branches.
        /// </summary>
        private CylaLia.LabelPrinting.API.Checkers.GeneralChecker GetChecker(string company) {
            var c = dbService.GetObjectModel<Models.SAPBaseModels.SAPConfigurationBM, Core.Database.Data.SAPTableRepresentation.SAPConfigurationTR>(new DbParameters(company));
            if (c.TDT.U_UseProcedures == 1) {
                return new CylaLia.LabelPrinting.API.Checkers.GeneralChecker(
                    new Checkers._2.__Checkers.Company2Checker(),
                    new Checkers._2._0_Checkers.Printer2Checker(),
                    new Checkers._2._0_Checkers.Template2UpgradedChecker(),
                    new Checkers._2._0_Checkers.TemplateReport2Checker(),
                    new Checkers._2._0_Checkers.Report2Checker(),
                    new Checkers._2._0_Checkers.Parameter2Checker()
                );
            }
            else {
                return new CylaLia.LabelPrinting.API.Checkers.GeneralChecker(
                    new Checkers._2.__Checkers.Company2Checker(),
                    new Checkers._2._0_Checkers.Printer2Checker(),
                    new Checkers._2._0_Checkers.Template2Checker(),
                    new Checkers._2._0_Checkers.TemplateReport2Checker(),
                    new Checkers._2._0_Checkers.Report2Checker(),
                    new Checkers._2._0_Checkers.Parameter2Checker()
                );
            }
        }
        /// <summary>
        /// Aborts the thread of every request still in the queue, without taking the lock; requests
        /// that were never started have no thread and are skipped.
        /// </summary>
        public void CloseThreads() {
            foreach (var request in RequestsQueue) {
                request.Value.Thread?.Abort();
            }
        }
        /// <summary>
        /// FailureMessage is kept so that ThreadFinished reports it in the finish step instead of
        /// the normal summary.
        /// </summary>
        private void MarkRequestFailed(RequestPR request, Exception failure) {
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(failure, "Error while processing request " + request.RequestBM.TDT.RequestId));
            request.FailureMessage = failure.Message;
            request.RequestBM.UpdateRequest("E");
            request.RequestBM.UpdateRemark(failure.Message);
        }

        /// <summary>
        /// Writes the finish step and releases the session first, then frees the shared state:
        /// thread count, printer, completion record and finally the queue entry. If ProcessLog was
        /// never set, it falls back to RequestProcessLog.For.
        /// </summary>
        public void ThreadFinished(RequestPR request) {
            long requestId = request.RequestBM.TDT.RequestId;
            request.JobWellDone();
            var session = request.ProcessLog ?? RequestProcessLog.For(requestId);
            session.Step(ProcessPhase.Finished,
                "Label request processing has been finished",
                RequestStepText.FinishedStatus(request.RequestBM.TDT.Status, session.WarningCount),
                request.FailureMessage ?? RequestStepText.RequestFinished(request.NumberOfTemplatesPrinterSuccessfully, session.WarningCount),
                request.timer.Elapsed);
            session.Release();
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info(
                SingletonBaseClass<PrintingServiceLog>.Instance.PrepareRequestEndBanner(
                    "END REQUEST", requestId,
                    $"status {RequestStatusNames.Describe(request.RequestBM.TDT.Status)}, printed {request.NumberOfTemplatesPrinterSuccessfully}/{request.NumberOfTemplatesGoingToPrint}, took {request.timer.Elapsed}"));
            RequestFlow.Finished(requestId, request.timer.Elapsed);
            SingletonBaseClass<PrintingServiceLog>.Instance.RequestTimer.Info(request.LogRequest());
            Interlocked.Decrement(ref threadCounter);
            busyPrinters.Release(request.PrinterKey);
            // Recording the final status and time here gives RequestPickup, which shares this
            // tracker, what it needs to recognise the request if it comes back with status C or R.
            completedRequests.MarkCompleted(requestId, request.RequestBM.TDT.Status, DateTime.UtcNow);
            RemoveRequest(requestId);
        }
    }
}
