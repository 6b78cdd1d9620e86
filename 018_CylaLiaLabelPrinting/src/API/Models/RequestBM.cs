/*
 * Wraps one print-request row (TDT, a RequestTR) and carries it through validation, template
 * lookup, result handling and persistence, writing status codes back to the request and error rows
 * to an error log. ProcessRequest and ProcessReportRequest store the given checker and database
 * service on the instance, open the connection, then run company validation, printer validation
 * (labels only) and template lookup, logging each phase to a per-request process log. Status and
 * remark writes share one static lock, and status writes retry on concurrency conflicts. Add,
 * AddWithRet, Update and Delete swap the instance's service for a clone and wrap the request row
 * and its details in one transaction. The request details in Parameters are loaded by DataLoaded
 * through GetParameters, and the detail helpers and persistence methods read that list.
 */
using CylaLia.LabelPrinting.API.Checkers.Interfaces;
using CylaLia.LabelPrinting.API.Models.BaseModels;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.API.Utilities;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.ProcessLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using SingletonLogger = CylaLia.LabelPrinting.Core.SingletonBaseClass<CylaLia.LabelPrinting.Core.PrintingServiceLog>;

namespace CylaLia.LabelPrinting.API.Models
{
    public class RequestBM : BaseModel<RequestTR>
    {
        /// <summary>
        /// Checker set by ProcessRequest or ProcessReportRequest; it is null until one of them
        /// runs, and the validation and lookup calls go through it.
        /// </summary>
        IChecker requestService;
        /// <summary>
        /// Results of the last processing run: a single failure result on an early exit, otherwise
        /// the list returned by the checker.
        /// </summary>
        public IList<Core.Result> procRes { get; private set; }
        public List<ErrorLogBM> ErrorsBM { get; private set; }
        public List<RunParametersBM> ParametersBM { get; private set; }
        /// <summary>
        /// Request details (key/value rows). Only the three-argument constructor and GetParameters
        /// assign it, so with the other constructors it stays null until data is loaded.
        /// </summary>
        public List<RequestDetailsBM> Parameters { get; set; }
        /// <summary>
        /// Static, so one lock object is shared by every RequestBM in the process; UpdateRequest,
        /// UpdateReportRequest and UpdateRemark all lock on it.
        /// </summary>
        public static object _lock;

        /// <summary>
        /// Creates the shared lock object on first use and returns the same instance afterwards.
        /// </summary>
        public static object GetInstanceLock()
        {
            if (_lock == null)
            {
                if (_lock == null)
                {
                    _lock = new object();
                }
            }
            return _lock;
        }
        /// <summary>
        /// Loads a RequestTR through the service, filtered by a single string parameter named
        /// "name" with the value shown.
        /// </summary>
        public RequestTR GetRequest()
        {
            RequestTR a =  dbService.GetObject<RequestTR>(new DbParameters(
                    new BaseParameters { Name = "name", ParameterType = typeof(string), Value = "Ala" }
                ));
            return a;
        }
        public RequestBM(IDbService dbService)
    : base(dbService)
        {

        }

        public RequestBM(IDbService dbService, RequestTR entity) : base(dbService, entity)
        {

        }
        /// <summary>
        /// The details are copied into a new list, so later AddRequestDetail or RemoveRequestDetail
        /// calls change this object's list and not the caller's.
        /// </summary>
        public RequestBM(IDbService dbService, RequestTR entity, IList<RequestDetailsBM> details) : base(dbService, entity)
        {
            Parameters = new List<RequestDetailsBM>(details);
        }
        /// <summary>
        /// Label-printing path. Company check, printer check, template lookup and result handling
        /// run in that order, and each failed check returns early. The connection opened here is
        /// not closed by this method; CloseConnection does that separately.
        /// </summary>
        public void ProcessRequest(IDbService dbService, IChecker serviceContainer)
        {
            TDT.ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
            TDT.TypeOfEntity = Core.Database.DataTier.Enumerations.BaseModelTypes.DataEntity;

            requestService = serviceContainer;
            this.dbService = dbService;
            int instance = 0;
            procRes = new List<Core.Result>();
            int requestId = Convert.ToInt32(TDT.RequestId);
            // A request whose Status is "SR" is handled as a retry: its run parameters are read
            // back from the database instead of being inserted again.
            var isRetry = TDT.Status == "SR";
            var session = Core.ProcessLog.RequestProcessLog.For(TDT.RequestId);
            // Times each phase for the process log; it is restarted before the printer and
            // template phases so each step reports only its own duration.
            var phaseTimer = Stopwatch.StartNew();
            dbService.Connect();
            // The transformer gets the service's freshly opened connection, so the later reads and
            // writes go through that connection.
            this.dbService.Transformer.AssignAConnection(dbService.Connection);
            try
            {
                SingletonLogger.Instance.Logger.Trace("Checking Company...");
                // On an unknown company the request's status is not changed; only the log step, a
                // failure result and an error row (via AddError) are recorded.
                if (!requestService.CompanyExist(dbService, new BaseParameters { Name = "CompanyDatabase", ParameterType = typeof(string), Value = TDT.CompanyDatabase }))
                {
                    var compReason = Describe(requestService.CompanyMessage,
                        "Company is not available");
                    SingletonLogger.Instance.Logger.Error($"Company {TDT.CompanyDatabase}: {compReason}");
                    session.Step(ProcessPhase.Received, "Company is validated", StepStatus.Error, $"{TDT.CompanyDatabase}: {compReason}", phaseTimer.Elapsed);
                    procRes.Add(new Core.Result(requestService.CompanyMessage));
                    AddError(requestService.CompanyMessage, TDT.Printer);
                    return;
                }
                session.Step(ProcessPhase.Received, "Company is validated", StepStatus.OK, TDT.CompanyDatabase, phaseTimer.Elapsed);
                phaseTimer.Restart();
                BaseParameters[] paramsDb =
                {
                    new BaseParameters { Name = "PrinterCode", ParameterType = typeof(string), Value = TDT.Printer },
                    new BaseParameters { Name = "Type", ParameterType = typeof(string), Value = "B,L", }
                };
                SingletonLogger.Instance.Logger.Trace("Checking Printers...");
                // The cast throws InvalidCastException if the checker does not implement
                // IPrinterChecker; the outer catch then marks the request "E".
                if (!((IPrinterChecker)requestService).PrinterFound(dbService, paramsDb))
                {
                    var printerReason = Describe(requestService.PrinterMessage,
                        "No Printers were found matching request cryteria");
                    var printerLog = $"Printer {TDT.Printer}: {printerReason}";
                    // "printer is for other type" is a routine status, not an actual error
                    var printerSkipped = "printer is for other type".Equals(requestService.PrinterMessage, StringComparison.OrdinalIgnoreCase);
                    if (printerSkipped) SingletonLogger.Instance.Logger.Info(printerLog);
                    else SingletonLogger.Instance.Logger.Error(printerLog);
                    // Unlike the company step, this step passes no elapsed time.
                    session.Step(ProcessPhase.Received, "Printer is validated",
                        printerSkipped ? StepStatus.Skipped : StepStatus.Error,
                        $"{TDT.Printer}: {printerReason}");
                    procRes.Add(new Core.Result(requestService.PrinterMessage));
                    // AddError ignores the "printer is for other type" message, so a skipped
                    // printer leaves no error row.
                    AddError(requestService.PrinterMessage, TDT.Printer);
                    return;
                }
                session.Step(ProcessPhase.Received, "Printer is validated", StepStatus.OK, TDT.Printer);
                // Read before template lookup because the checker's GetTemplates takes it as an
                // argument; an empty string means no "SelectedTemplateAutoManage" detail exists.
                var autoManage = GetSelectedAutoManage(dbService);
                SingletonLogger.Instance.Logger.Trace("Checking Templates...");
                phaseTimer.Restart();
                var templates = requestService.GetTemplates<TemplatesViewTR>(dbService, this, autoManage);
                // No template found: a failure result and an error row are added, but
                // UpdateRequest is not called, so the stored status stays as it was.
                if (templates.Count == 0)
                {
                    session.Step(ProcessPhase.Templates, "Template has been found", StepStatus.Error,
                        RequestStepText.NoTemplateMatched(TDT.Requester, TDT.TransactionType), phaseTimer.Elapsed);
                    SingletonLogger.Instance.Logger.Error($"No template matches requester {Describe(TDT.Requester, "(none)")} / transaction type {Describe(TDT.TransactionType, "(none)")} (company {TDT.CompanyDatabase}, printer {TDT.Printer})");
                    procRes.Add(new Core.Result("No templates were found for this request"));
                    AddError("No templates were found for this request", TDT.Printer);
                }
                else
                {
                    bool firstMatch = true;
                    foreach (var templateDetail in templates)
                    {
                        session.Step(ProcessPhase.Templates, "Template has been found", StepStatus.OK,
                            RequestStepText.TemplateMatched(templateDetail.TemplateName,
                                TDT.Requester, TDT.TransactionType, templateDetail.RuleEntry),
                            firstMatch ? phaseTimer.Elapsed : (TimeSpan?)null);
                        firstMatch = false;
                    }
                SingletonLogger.Instance.Logger.Trace("Checking Parameters...");
                // Replaces the list built so far with the checker's results, one per template.
                procRes = requestService.GetResults(dbService, templates, TDT.Printer, requestId);
                // stamp each result with the request's company
                for (int k = 0; k < procRes.Count; k++) procRes[k].CompanyDBName = TDT.CompanyDatabase;
                try
                {
                    SingletonLogger.Instance.Logger.Trace($"Request: {TDT.RequestId} - Result Count: {procRes.Count} - Error Count: {procRes.Count(c => c.Error)}");
                    // On first processing, each successful result's run parameters are inserted
                    // and numbered 1, 2, 3… in result order; failed results only produce error
                    // rows. For example ok, error, ok gives counters 1 and 2 and one error row. On
                    // a retry nothing is inserted and no error rows are written here.
                    foreach (var result in procRes)
                    {
                        if (!isRetry)
                        {
                            if (!result.Error)
                            {
                                dbService.Add(result.RunParameters);
                                // The counter is assigned after the Add call returns.
                                result.RunParameters.Counter = ++instance;
                            }
                            else
                            {
                                AddError(result.ErrorMessage, result.PrinterCode);
                            }
                        }
                        else
                        {
                            // Retry: the stored run parameters are looked up by request id and the
                            // result's template code and replace the result's own.
                            result.RunParameters = dbService.GetObject<RunParametersTR>(new DbParameters(
                            new BaseParameters { Name = "RequestId", ParameterType = typeof(string), Value = TDT.RequestId },
                            new BaseParameters { Name = "TemplateCode", ParameterType = typeof(string), Value = result.TemplateCode }
                             ));
                        }
                    }
                    // Any failed result gives "PE"; otherwise "PR" for a retry or "P" for a first
                    // run.
                    if (procRes.Any(c=>c.Error))
                    	UpdateRequest("PE");
                    else
                    	UpdateRequest(isRetry ? "PR" : "P");
                }
                catch (Exception )
                {
                    throw;
                }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the steps above, including a failed status update that rethrew,
                // ends here: status "E", an error row with the exception message, a process-log
                // step and an error log entry.
                UpdateRequest("E");
                AddError(ex.Message, TDT.Printer);
                session.Step(ProcessPhase.Print, "Processing failed", StepStatus.Error, ex.Message);
                SingletonLogger.Instance.Logger.Error(SingletonLogger.Instance.PrepareStatement(ex, $"Error while processing request {TDT.RequestId}"));
            }
        }

        /// <summary>
        /// Human-readable reason text for a skip-label: the kernel message when it is set,
        /// otherwise the supplied fallback (never null).
        /// </summary>
        private static string Describe(string message, string whenMissing)
        {
            // A whitespace-only message also falls back, so "  " yields whenMissing.
            return string.IsNullOrEmpty(message) || string.IsNullOrWhiteSpace(message) ? whenMissing : message;
        }
        /// <summary>
        /// Loads this request's details from the database, not from Parameters, and returns the
        /// value of the first key equal to "SelectedTemplateAutoManage" ignoring case, or an empty
        /// string when there is none.
        /// </summary>
        string GetSelectedAutoManage(IDbService dbService)
        {
            var parameters = dbService.GetObjectModels<RequestDetailsBM, RequestDetailsTR>(
                   new DbParameters(
                       new BaseParameters { Name = "RequestId", ParameterType = typeof(long), Value = TDT.RequestId }
               )).Select(d => d.TDT).ToList();
            var autoManageItem = parameters.FirstOrDefault(k => k.PKey.Equals("SelectedTemplateAutoManage", StringComparison.CurrentCultureIgnoreCase));
            if(autoManageItem!= null)
            {
                return autoManageItem.PValue.ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// Report path: same company check as ProcessRequest, then report template lookup and
        /// results. There is no printer check, run parameters are not inserted here, and status
        /// goes to ReportStatus through UpdateReportRequest.
        /// </summary>
        public void ProcessReportRequest(IDbService dbService, IChecker serviceContainer)
        {
            TDT.ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
            TDT.TypeOfEntity = Core.Database.DataTier.Enumerations.BaseModelTypes.DataEntity;

            requestService = serviceContainer;
            this.dbService = dbService;
            int instance = 0;
            procRes = new List<Core.Result>();
            int requestId = Convert.ToInt32(TDT.RequestId);
            var session = Core.ProcessLog.RequestProcessLog.For(TDT.RequestId);
            var phaseTimer = Stopwatch.StartNew();
            dbService.Connect();
            this.dbService.Transformer.AssignAConnection(dbService.Connection);
            try
            {
                SingletonLogger.Instance.Logger.Trace("Checking Report Company...");
                if (!requestService.CompanyExist(dbService, new BaseParameters { Name = "CompanyDatabase", ParameterType = typeof(string), Value = TDT.CompanyDatabase }))
                {
                    var compReason = Describe(requestService.CompanyMessage, "Company is not available");
                    SingletonLogger.Instance.Logger.Error($"Company {TDT.CompanyDatabase}: {compReason}");
                    session.Step(ProcessPhase.Received, "Company is validated", StepStatus.Error, $"{TDT.CompanyDatabase}: {compReason}", phaseTimer.Elapsed);
                    procRes.Add(new Core.Result(requestService.CompanyMessage));
                    AddError(requestService.CompanyMessage, TDT.Printer);
                    return;
                }
                session.Step(ProcessPhase.Received, "Company is validated", StepStatus.OK, TDT.CompanyDatabase, phaseTimer.Elapsed);
                SingletonLogger.Instance.Logger.Trace("Checking Report Templates...");
                phaseTimer.Restart();
                var reportTemplates = requestService.GetReportTemplates<ReportTemplatesViewTR>(dbService, this);
                // Logs one step per matched report design file; with no matches nothing is logged
                // for this phase and processing continues with an empty list.
                if (reportTemplates.Count > 0)
                {
                    bool firstMatch = true;
                    foreach (var reportDetail in reportTemplates)
                    {
                        session.Step(ProcessPhase.Templates, "Report design file has been found", StepStatus.OK,
                            RequestStepText.ReportTemplateMatched(reportDetail.Report,
                                TDT.Requester, TDT.TransactionType),
                            firstMatch ? phaseTimer.Elapsed : (TimeSpan?)null);
                        firstMatch = false;
                    }
                }
                // Each report template is given the request's company database before being handed
                // to the checker.
                for (int i = 0; i < reportTemplates.Count; i++)
                {
                    reportTemplates.ElementAt(i).DatabaseName = this.TDT.CompanyDatabase;
                }
                // The request entity itself is passed along with the templates.
                procRes = requestService.GeReporttResults(dbService, reportTemplates, TDT.Printer, requestId, TDT);
                try
                {
                    SingletonLogger.Instance.Logger.Trace($"Report Request: {TDT.RequestId} - Result Count: {procRes.Count} - Error Count: {procRes.Count(c => c.Error)}");
                    foreach (var result in procRes)
                    {
                        // Successful results are numbered 1, 2, 3… in order; failed ones produce
                        // error rows.
                        if (!result.Error)
                        {
                            result.RunParameters.Counter = ++instance;
                        }
                        else
                        {
                            AddError(result.ErrorMessage, result.PrinterCode);
                        }
                    }
                    // Any failed result gives ReportStatus "PE", otherwise "P".
                    if(procRes.Any(c=>c.Error))
                        UpdateReportRequest("PE");
                    else
                        UpdateReportRequest("P");
                }
                catch (Exception )
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                // Failures set ReportStatus "E"; the Status column used by the label path is not
                // touched.
                UpdateReportRequest("E");
                AddError(ex.Message, TDT.Printer);
                session.Step(ProcessPhase.Print, "Report processing failed", StepStatus.Error, ex.Message);
                SingletonLogger.Instance.Logger.Error(SingletonLogger.Instance.PrepareStatement(ex, $"Error while processing report request {TDT.RequestId}"));
            }
        }

        /// <summary>
        /// Case-sensitive exact match on the detail key; returns an empty string when no detail has
        /// that key. Parameters must already be loaded.
        /// </summary>
        public object GetValueFromDetails(string parametername)
        {
            var details = Parameters.FirstOrDefault(d => d.TDT.PKey == parametername);
            return details != null ? details.TDT.PValue : "";
        }

        /// <summary>
        /// Writes only the "status" column. A DBConcurrencyException is logged and retried after
        /// 300 ms; at most ten attempts are made, and after the tenth conflict the loop ends
        /// without an exception. Any other exception is logged and rethrown.
        /// </summary>
        public void UpdateRequest(string status = "E")
        {
            int instance = 0;
            // Holding the shared lock means status and remark writes from all request objects in
            // the process never run at the same time, including the retry sleeps.
            lock (GetInstanceLock())
            {
                bool shouldRetry;

                do
                {
                    try
                    {
                        shouldRetry = false;
                        // Set inside the loop, so every retry writes the same status again.
                        TDT.Status = status;
                        dbService.Update<RequestTR>(TDT, "status");
                    }
                    catch (DBConcurrencyException ex)
                    {
                        SingletonLogger.Instance.Logger.Error(
                            SingletonLogger.Instance.PrepareStatement(ex, $"Error while updating request" + TDT.RequestId)
                        );
                        instance++;
                        shouldRetry = true;
                        System.Threading.Thread.Sleep(300);
                    }
                    catch (Exception ex)
                    {
                        SingletonLogger.Instance.Logger.Error(
                            SingletonLogger.Instance.PrepareStatement(ex, $"Error while updating request" + TDT.RequestId)
                        );
                        throw;
                    }
                }
                while (shouldRetry && instance < 10);
            }
        }
        /// <summary>
        /// Same retry scheme as UpdateRequest, but for the ReportStatus column.
        /// </summary>
        public void UpdateReportRequest(string status = "E")
        {
            int instance = 0;
            lock (GetInstanceLock())
            {
                bool shouldRetry;

                do
                {
                    try
                    {
                        shouldRetry = false;
                        TDT.ReportStatus = status;
                        dbService.Update<RequestTR>(TDT, "ReportStatus");
                    }
                    catch (DBConcurrencyException ex)
                    {
                        SingletonLogger.Instance.Logger.Error(
                            SingletonLogger.Instance.PrepareStatement(ex, $"Error while updating request" + TDT.RequestId)
                        );
                        instance++;
                        shouldRetry = true;
                        System.Threading.Thread.Sleep(300);
                    }
                    catch (Exception ex)
                    {
                        SingletonLogger.Instance.Logger.Error(
                            SingletonLogger.Instance.PrepareStatement(ex, $"Error while updating request" + TDT.RequestId)
                        );
                        throw;
                    }
                }
                while (shouldRetry && instance < 10);
            }
        }
        /// <summary>
        /// Writes one error row for the request. Null messages and "printer is for other type" (any
        /// case) are ignored. Failures are logged and never propagate.
        /// </summary>
        public void AddError(string msg, string printer)
        {
            if (msg == null || (msg != null && msg.Equals("printer is for other type", StringComparison.InvariantCultureIgnoreCase))) { return; }
            try
            {
                // Takes the first error row the query returns for this request.
                ErrorLogTR oldError = dbService.GetObjects<ErrorLogTR>(
                                 new DbParameters(
                                    new BaseParameters { Name = "RequestId", ParameterType = typeof(long), Value = TDT.RequestId }
                             )).FirstOrDefault();
                if (oldError != null)
                    if (oldError.Message != null)
                    {
                        // If that row has a message, the counter continues from its Instance: with
                        // Instance 3 the new row gets 3 and the field becomes 4. Otherwise the
                        // field's current value is used.
                        instanceCount = Convert.ToInt32(oldError.Instance);
                    }

                Core.Database.Models.ErrorLogTR newError = new Core.Database.Models.ErrorLogTR
                {
                    DatabaseName = TDT.CompanyDatabase,
                    DateTime = DateTime.Today,
                    Instance = (int)(instanceCount++),
                    Message = msg.Replace("'", "''"),
                    Localization = printer,
                    RequestId = TDT.RequestId,
                    ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance
                };
                if (!string.IsNullOrEmpty(newError.Message)) SingletonLogger.Instance.Logger.Trace("Adding error log " + newError.Message);
                // Inserted through the service's current connection.
                dbService.Add(newError);

            }
            catch (Exception ex)
            {
                SingletonLogger.Instance.Logger.Error(SingletonLogger.Instance.PrepareStatement(ex, "Error while adding an error. Request id: " + TDT.RequestId.ToString()));
            }
        }
        /// <summary>
        /// Loads error rows and run parameters for the request into ErrorsBM and ParametersBM. The
        /// two loads are independent: if one fails it is logged, its property keeps its previous
        /// value (null if never set), and the other still runs.
        /// </summary>
        public void GetErrorsAndRunParameters()
        {
            BaseParameters paramsBi = new BaseParameters { Name = "RequestId", ParameterType = typeof(int), Value = TDT.RequestId };
            try
            {
                SingletonLogger.Instance.Logger.Trace($"Looking for Request {TDT.RequestId}'s Error logs.");
                ErrorsBM = new List<ErrorLogBM>(dbService.GetObjectModels<ErrorLogBM, ErrorLogTR>( new DbParameters(paramsBi)));
            }
            catch (Exception ex)
            {
                SingletonLogger.Instance.Logger.Error(SingletonLogger.Instance.PrepareStatement(ex, "Error while getting error logs. Request id: " + TDT.RequestId));
            }
            try
            {
                SingletonLogger.Instance.Logger.Trace($"Looking for Request {TDT.RequestId}'s RunParameters.");
                ParametersBM = new List<RunParametersBM>(dbService.GetObjectModels<RunParametersBM, RunParametersTR>( new DbParameters(paramsBi)));
            }
            catch (Exception ex)
            {
                SingletonLogger.Instance.Logger.Error(SingletonLogger.Instance.PrepareStatement(ex, "Error while getting run parameters. Request id: " + TDT.RequestId));
            }
        }
        /// <summary>
        /// Comma-joined summary of the request's key fields; null fields appear as empty text
        /// between commas.
        /// </summary>
        public string GetRequestString()
        {
            return TDT.CompanyDatabase + ", " + TDT.Printer + ", " + TDT.TransactionType + ", " + TDT.Requester + ", " + TDT.UserSign + ", " + TDT.EmpID + ", " + TDT.DocumentType + ", " + TDT.DocumentKey + ", " + TDT.DocumentSubKey;
        }
        /// <summary>
        /// Updates only the Remarks column under the shared lock. A remark containing "printer is
        /// for other type" is skipped, and errors are logged rather than thrown.
        /// </summary>
        public void UpdateRemark(string remark)
        {
            try
            {
                // A null remark passes this check and then fails at Replace, ending in the catch.
                if (!string.IsNullOrEmpty(remark) && remark.Contains("printer is for other type")) return;
                lock (GetInstanceLock())
                {
                    // Collapsing doubled quotes first and then doubling every quote gives the same
                    // result whether or not the input was already doubled: "it's" and "it''s" both
                    // become "it''s".
                    TDT.Remarks = remark.Replace("''", "'");
                    TDT.Remarks = TDT.Remarks.Replace("'", "''");
                    dbService.Update<RequestTR>(TDT, "Remarks");
                }
            }
            catch (Exception ex)
            {
                SingletonLogger.Instance.Logger.Error(SingletonLogger.Instance.PrepareStatement(ex, "Error while updating remark " + TDT.RequestId.ToString() + "[" + remark + "]"));
            }

        }
        /// <summary>
        /// Disconnects only when connected, so calling it twice or on a closed service does
        /// nothing.
        /// </summary>
        public void CloseConnection()
        {
            if (dbService.IsConnected())
                dbService.Disconnect();
        }
        #region Base
        /// <summary>
        /// Running counter for error-row Instance values; AddError reads and advances it.
        /// </summary>
        private int instanceCount = 0;
        /// <summary>
        /// Add, Update and Delete are always accepted; any other transaction type is rejected.
        /// </summary>
        public override bool ValidateData(Core.BModel.TransactionType type)
        {
            switch (type)
            {
                case Core.BModel.TransactionType.Add:
                    return true;
                case Core.BModel.TransactionType.Update:
                    return true;
                case Core.BModel.TransactionType.Delete:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Runs after the base load, so every loaded request also has its details read into
        /// Parameters.
        /// </summary>
        public override void DataLoaded()
        {
            base.DataLoaded();
            GetParameters();
        }
        public override void DataAdded()
        {
            base.DataAdded();
        }
        public override void DataUpdated()
        {
            base.DataUpdated();
        }

        public override void DataRemoved()
        {
            base.DataRemoved();
        }

        /// <summary>
        /// Parameters must be non-null, which the three-argument constructor or GetParameters
        /// ensures.
        /// </summary>
        public void AddRequestDetail(RequestDetailsBM details)
        {

            Parameters.Add(details);
        }
        /// <summary>
        /// Builds a new list without every detail whose key matches exactly, so duplicate keys are
        /// all removed and an unknown key changes nothing.
        /// </summary>
        public void RemoveRequestDetail(string key)
        {
            Parameters = Parameters.Where(d => d.TDT.PKey != key).ToList();
        }

        /// <summary>
        /// Replaces this object's service with a clone for good, so later calls on this instance
        /// use the clone. In one transaction: insert the request with Status "A", read the new id,
        /// stamp it on every detail and insert them, then set Status "C" and update. On failure it
        /// rolls back, disconnects and logs; nothing is rethrown.
        /// </summary>
        public override void Add()
        {
            IDbService _dbService = (IDbService)dbService.Clone();
            dbService = _dbService;
            try
            {
                _dbService.Connect();
                _dbService.Connection.StartTransaction();
                TDT.Status = "A";
                base.Add();
                // The id is read right after the request insert and cast to long, so every detail
                // row gets the id of the row just inserted.
                object id = dbService.Transformer.GetLatestId();
                TDT.RequestId = (long)id;
                foreach (RequestDetailsBM d in Parameters)
                {
                    d.TDT.RequestId = (long)id;
                    SingletonLogger.Instance.Logger.Trace(SingletonLogger.Instance.PrepareTraceStatement("Adding request details...", System.Reflection.MethodBase.GetCurrentMethod().Name));
                    dbService.Add(d.TDT);
                    SingletonLogger.Instance.Logger.Trace(SingletonLogger.Instance.PrepareTraceStatement("Request Details added", System.Reflection.MethodBase.GetCurrentMethod().Name));
                }
                TDT.Status = "C";
                base.Update();
                _dbService.Connection.CommitTransaction();
            }
            catch (Exception ex)
            {
                _dbService.Rollback();
                _dbService.Disconnect();
                SingletonLogger.Instance.Logger.Error(SingletonLogger.Instance.PrepareStatement(ex, "Error adding request details"));
            }
        }
        /// <summary>
        /// Same transaction as Add but returns the new request id, or -1 when any step failed and
        /// was rolled back.
        /// </summary>
        public long AddWithRet()
        {
            IDbService _dbService = (IDbService)dbService.Clone();
            dbService = _dbService;
            try
            {
                _dbService.Connect();
                _dbService.Connection.StartTransaction();
                TDT.Status = "A";
                base.Add();
                object id = dbService.Transformer.GetLatestId();
                TDT.RequestId = (long)id;
                foreach (RequestDetailsBM d in Parameters)
                {
                    d.TDT.RequestId = (long)id;
                    SingletonLogger.Instance.Logger.Trace(SingletonLogger.Instance.PrepareTraceStatement("Adding request details...", System.Reflection.MethodBase.GetCurrentMethod().Name));
                    dbService.Add(d.TDT);
                    SingletonLogger.Instance.Logger.Trace(SingletonLogger.Instance.PrepareTraceStatement($"Request Details added \"{d.TDT.PKey}\"='{d.TDT.PValue}'", System.Reflection.MethodBase.GetCurrentMethod().Name));
                }
                TDT.Status = "C";
                base.Update();
                _dbService.Connection.CommitTransaction();
                // The connection opened on the clone stays open after a successful commit.
                return (long)id;
            }
            catch (Exception ex)
            {
                _dbService.Rollback();
                _dbService.Disconnect();
                SingletonLogger.Instance.Logger.Error(SingletonLogger.Instance.PrepareStatement(ex, "Error adding request details"));
            }
            return -1;
        }
        /// <summary>
        /// The request row and all of its details are updated inside one transaction opened on a
        /// clone of the service. Failures roll back and are only logged.
        /// </summary>
        public override void Update()
        {
            IDbService _dbService = (IDbService)dbService.Clone();
            dbService = _dbService;
            try
            {
                _dbService.Connect();
                _dbService.Connection.StartTransaction();
                base.Update();
                SingletonLogger.Instance.Logger.Trace(SingletonLogger.Instance.PrepareTraceStatement("Updating request details...", System.Reflection.MethodBase.GetCurrentMethod().Name));
                foreach (RequestDetailsBM d in Parameters)
                {
                    dbService.Update<RequestDetailsTR>(d.TDT);
                }

                SingletonLogger.Instance.Logger.Trace(SingletonLogger.Instance.PrepareTraceStatement("Request details updated", System.Reflection.MethodBase.GetCurrentMethod().Name));
                _dbService.Connection.CommitTransaction();
            }
            catch (Exception ex)
            {
                _dbService.Rollback();
                _dbService.Disconnect();
                SingletonLogger.Instance.Logger.Error(SingletonLogger.Instance.PrepareStatement(ex, "Error adding a request"));
            }
        }
        /// <summary>
        /// Details are deleted before the request row inside one transaction; a failure rolls back,
        /// disconnects and is only logged.
        /// </summary>
        public override void Delete()
        {
            SingletonLogger.Instance.Logger.Trace(SingletonLogger.Instance.PrepareTraceStatement("Deleting request details...", System.Reflection.MethodBase.GetCurrentMethod().Name));
            IDbService _dbService = (IDbService)dbService.Clone();
            dbService = _dbService;
            try
            {
                _dbService.Connect();
                _dbService.Connection.StartTransaction();
                foreach (RequestDetailsBM d in Parameters)
                {
                    dbService.Delete(d.TDT);
                }
                SingletonLogger.Instance.Logger.Trace(SingletonLogger.Instance.PrepareTraceStatement("Request details deleted", System.Reflection.MethodBase.GetCurrentMethod().Name));
               
                base.Delete();
                _dbService.Connection.CommitTransaction();
            }
            catch (Exception ex)
            {
                _dbService.Rollback();
                _dbService.Disconnect();
                SingletonLogger.Instance.Logger.Error(SingletonLogger.Instance.PrepareStatement(ex, "Error deleting a request"));
            }
        }
        /// <summary>
        /// A new, unsaved entity gets an empty detail list without a query. Otherwise details are
        /// loaded by request id; a null result leaves Parameters unchanged, and an exception is
        /// logged and also leaves it unchanged.
        /// </summary>
        public void GetParameters()
        {
            if (TDT.ObjectState == Core.Database.Enumerations.TRStateEnumeration.NewInstance)
            {
                Parameters = new List<RequestDetailsBM>();
                return;
            }
            try
            {
                IList<RequestDetailsBM> details = dbService.GetObjectModels<RequestDetailsBM, RequestDetailsTR>(
                   new DbParameters(
                       new BaseParameters { Name = "RequestId", ParameterType = typeof(string), Value = TDT.RequestId }
               ));
                if (details != null)
                {
                    Parameters = new List<RequestDetailsBM>(details);
                }
                else
                {
                    SingletonLogger.Instance.Logger.Trace(SingletonLogger.Instance.PrepareTraceStatement("Printer parameters not found", System.Reflection.MethodBase.GetCurrentMethod().Name));
                }
            }
            catch (Exception ex)
            {
                SingletonLogger.Instance.Logger.Error(SingletonLogger.Instance.PrepareStatement(ex, "Error getting parameters"));
            }
        }
        #endregion
    }
}
