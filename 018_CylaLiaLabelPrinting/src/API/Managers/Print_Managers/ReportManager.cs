/*
 * Builds and runs report print jobs. The constructor loads every installed printer into a
 * dictionary keyed by printer code and gives each one the driver named by its printer type.
 * SetToPrint runs each requested result through GetPrintTask one at a time, blocking on each task
 * and logging process steps. Each task gets a PDF either from a Crystal printer, using a local
 * .rpt file refreshed from SAP when it is older than two hours, or from an API gateway when one is
 * configured. ApplyPdfResult then decides whether that PDF is printed on the target printer, and
 * the PDF path it sets drives the e-mail and SAP attachment steps that follow.
 */
using CylaLia.LabelPrinting.API.Services;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.DataTier;
using CylaLia.LabelPrinting.Core.Database.Managers;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Drivers;
using CylaLia.LabelPrinting.API.Models;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Threading.Tasks;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.API.Utilities;
using CylaLia.LabelPrinting.Core.ProcessLog;

namespace CylaLia.LabelPrinting.API.Managers.Print_Managers
{
    /// <summary>
    /// Printer and driver state is built once in the constructor and only read afterwards, apart
    /// from the drivers the printers hold.
    /// </summary>
    public class ReportManager : SingletonBaseClass<ReportManager>
    {
        /// <summary>
        /// Used for the printer load, the request lookup and the gateway configuration; inside the
        /// print task a local variable of the same name from DBServiceFactory hides it, so the task
        /// refers to this field as this.dbService.
        /// </summary>
        private IDbService dbService;

        /// <summary>
        /// Held only while GetPrintTask calls Task.Run, so it covers creating a task and not the
        /// work the task does later.
        /// </summary>
        protected Object _lock;


        /// <summary>
        /// Built and initialized once in the constructor before the database printers are loaded.
        /// </summary>
        private SystemPrinters systemPrinters;
        /// <summary>
        /// Uses the default case-sensitive string comparer, so TryGetValue in GetPrintTask needs
        /// the exact case of the code, while the Crystal printer search compares codes ignoring
        /// case.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<string, InstalledPrinterBM> Printers;
        

        public ReportManager(IDbService dbService)
        {
            this.dbService = dbService;

            // Created first, before anything in the constructor can throw.
            _lock = new Object();
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Info("Hello, this is report printing manager here");
            this.dbService = dbService;

            try
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Initializing System Printers...", "SysPrinters Init"));
                systemPrinters = new SystemPrinters();
                systemPrinters.InitializeSystemPrinters();
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Initializing Drivers and Printers...", "Driver Init"));

                // Empty parameters put no filter on the query, so every installed printer row
                // comes back.
                var Ips = dbService.GetObjectModels<InstalledPrinterBM, InstalledPrinterTR>(new DbParameters());

                // ToDictionary throws on a duplicate printer code, which lands in the catch below
                // and leaves Printers empty, so later lookups find no printer.
                Printers = new System.Collections.Concurrent.ConcurrentDictionary<string, InstalledPrinterBM>(Ips.ToDictionary(a => a.TDT.PrinterCode, b => b));

                foreach (var item in Printers)
                {
                    // A printer of no type gets no driver; the printers after it still get theirs.
                    if (string.IsNullOrEmpty(item.Value.TDT.PrinterType)) continue;
                    // Looks up the printer type row by its code so that its driver file name can
                    // be read.
                    PrinterTypeTR PrinterType = dbService.GetObject<PrinterTypeTR>(
                        new DbParameters(new BaseParameters()
                        {
                        Name = "PrinterTypeCode",
                        ParameterType = typeof(string),
                        Value = item.Value.TDT.PrinterType
                        })
                    );
                    if (!string.IsNullOrEmpty(PrinterType.PrinterDriverName))
                    {
                        // Only the file name is kept, so a stored value such as "C:\Drivers\X.dll"
                        // is looked up as "X.dll" whatever folder it names.
                        string dll = System.IO.Path.GetFileName(PrinterType.PrinterDriverName);
                        item.Value.AssignADriver(DriverManager.Instance.GetDriverFromFilename(dll));
                    }
                }
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Drivers and Printers Initialized", "Driver Exec"));
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex), "An error ocurred while initializing printers");
                // If the failure came before the dictionary was built, an empty one is created so
                // later lookups find no printer instead of hitting null; if it came inside the
                // driver loop, the dictionary is kept and only the printers before the failing one
                // have drivers.
                if (Printers == null)
                    Printers = new System.Collections.Concurrent.ConcurrentDictionary<string, InstalledPrinterBM>();
            }
        }

        /// <summary>
        /// Method used to set a new report to the printer queue
        /// </summary>
        /// <param name="result"></param>
        public List<PrintResult> SetToPrint(IList<Core.Result> result)
        {
            // Every input item adds exactly one entry, either from the success path or from the
            // catch, so the output keeps the input order.
            List<PrintResult> printerResults = new List<PrintResult>();

            result.ToList().ForEach(i =>
            {
                // A missing RunParameters logs the steps under request id 0.
                var step = RequestProcessLog.For(i.RunParameters == null ? 0L : i.RunParameters.RequestId);
                // The same elapsed time goes to the final step on both the success path and the
                // failure path.
                var sw = System.Diagnostics.Stopwatch.StartNew();
                try
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Start print task report for printer {i.PrinterCode}");
                    step.Step(ProcessPhase.Print, "Report processing has been started", StepStatus.OK,
                        RequestStepText.ReportPrintTaskStarted(
                            PrinterDevices.Resolve(Printers, i.PrinterCode), i.TemplateCode));
                    var task = GetPrintTask(i.PrinterCode, i.TemplateCode, i.EmailAccount, i.Email,
                        i.AttachPDFToRequestedDocument, i.RunParameters, i.ReportParameters);
                    // Blocks until the task ends; the task body catches its own exceptions, so
                    // failures usually come back as errors inside the PrintResult rather than
                    // reaching the catch below.
                    task.Wait();
                    var printResult = task.Result;
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Print task report finished for printer {i.PrinterCode}");

                    RecordReportOutcome(step, printResult, sw.Elapsed);

                    printerResults.Add(printResult);
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error setting to print"));
                    step.Step(ProcessPhase.Print, "Report processing has been finished", StepStatus.Error,
                        FaultText.Of(ex), sw.Elapsed);
                    // Turns the exception into a failed result, so one bad item does not stop the
                    // items after it.
                    printerResults.Add(PrintResults.Failed(i.PrinterCode, ex));
                }
            });

            // Both counts read the same Sucess flag, so together they always add up to the number
            // of inputs.
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"SetToPrint report finished. Error Count: {printerResults.Count(c => !c.Sucess)}, Passed Count: {printerResults.Count(c => c.Sucess)}");

            return printerResults;
        }

        /// <summary>
        /// Method used to get the request by its id
        /// </summary>
        /// <param name="dbService"></param>
        /// <param name="requestID"></param>
        /// <returns></returns>
        public RequestTR GetRequestByRequestId(IDbService dbService, long requestID)
        {
            try
            {
                // Filters on RequestId and takes the first match; when no row matches,
                // FirstOrDefault gives the type's default and not the sentinel below.
                return dbService.GetObjectModels<RequestBM, RequestTR>(new DbParameters(new BaseParameters()
                {
                    Name = "RequestId",
                    ParameterType = typeof(long),
                    Value = requestID
                }))
                .Select(d => d.TDT).FirstOrDefault();
            }
            catch(Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error getting GetDocumentTypeByRequestId"));
            }
            // Only a thrown exception reaches this sentinel, which is recognisable by RequestId 0.
            return new RequestTR() { RequestId = 0};
        }

       
        private bool AttachReportPDF(Company oCompany, long requestId, string sourcePDF)
        {
            try
            {
                var request = GetRequestByRequestId(dbService, requestId);

                ReportAttachment ra = new ReportAttachment();
                ra.Initialize(oCompany);
                var ReportAttachmentItem = ra.PrepareAndGetReportAttachment(sourcePDF, requestId);
                // The document key is the default; transaction type "4" uses the item code
                // instead.
                string key = request.DocumentKey.ToString();
                if (request.TransactionType == "4")
                    key = request.ItemCode;
                // Types starting with CT_PF or CT_WMS in any case, for example "ct_pf_x", go to
                // the PF variant, which takes the type as a string; every other type must parse as
                // Int64, and a non-numeric one throws into the catch and returns false.
                if (request.TransactionType.ToUpper().StartsWith("CT_PF", StringComparison.InvariantCultureIgnoreCase) || request.TransactionType.ToUpper().StartsWith("CT_WMS", StringComparison.InvariantCultureIgnoreCase))
                    ra.AddDocumentAttachmentPF(oCompany, request.TransactionType, key, ReportAttachmentItem);
                else
                    ra.AddDocumentAttachment(oCompany, Int64.Parse(request.TransactionType), key, ReportAttachmentItem);

                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Attachment added to ObjectType {request.TransactionType} and Key {key}");

            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error($"Error during adding attachment", ex);
                return false;
            }

            // Returns true when the attachment was added; a failure is logged and returns false.
            return true;
        }



        /// <summary>
        /// Returns at once with a running task; every step below runs inside it.
        /// </summary>
        private Task<PrintResult> GetPrintTask(string printerCode, string report, EmailAccountTR emailAccount, Email email, bool attachPDFToRequestedDocument, RunParametersTR parameters, List<KeyValuePair<string, string>> repParameters)
        {
            lock (_lock)
            {
                return Task.Run(async () =>
                {
                    // Starts with no errors; each path below adds errors to this result or
                    // replaces it.
                    var returnvalue = new PrintResult();
                    string filename = string.Empty;
                    try
                    {

                        IDbService dbService = DBServiceFactory.Instance.GetCurrentService();

                        // DatabaseName is read through the BaseTR cast and selects both the ODBC
                        // database and the SAP connection.
                        var dbName = ((BaseTR)parameters).DatabaseName;
                        // Writes the printer and template codes into the caller's RunParameters
                        // object, which is the same object handed to the drivers below.
                        parameters.PrinterCode = printerCode;
                        parameters.TemplateCode = report;

                        var databaseAdmin = CurrentProfile.Instance.DA;

                        // Build receives the connection values as alternating name and value
                        // pairs.
                        var connection = OdbcConnectionStrings.Build(
                            new string[]
                            {
                                "databaseName",dbName,
                                "serverName",databaseAdmin.ServerName,
                                "userName",databaseAdmin.DBUserName,
                                "password",databaseAdmin.DBPassword
                            });
                        // An unknown printer code skips all work and returns a PrintResult
                        // with an error.
                        if (Printers.TryGetValue(printerCode, out InstalledPrinterBM bm))
                        {
                            // Takes the first parameter named NumberOfCopies or NoOfCopies,
                            // ignoring case; when neither exists the default pair has a null Value
                            // and this block is skipped.
                            var KVP_NumberOfCopies = repParameters.Where(p => p.Key.Equals("NumberOfCopies", StringComparison.CurrentCultureIgnoreCase) || p.Key.Equals("NoOfCopies", StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                            if (KVP_NumberOfCopies.Value != null)
                            {
                                short noOfCopies = 1;
                                // A failed parse overwrites the initial 1 with 0, so "abc" or
                                // "70000" gives NoOfCopies 0.
                                short.TryParse(KVP_NumberOfCopies.Value, out noOfCopies);
                                parameters.NoOfCopies = (int)noOfCopies;
                                // Removed from the caller's list so the copy count reaches the
                                // driver only through NoOfCopies and not as a report parameter.
                                repParameters.Remove(KVP_NumberOfCopies);
                            }
                            var nf = new NotificatorGatewayReportFiles(this.dbService);
                            var config = nf.GetConfiguration();

                            // An empty gateway address selects Crystal generation; any value sends
                            // generation to the API gateway instead.
                            if (string.IsNullOrEmpty(config.APIGateway))
                            {
                                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Generate PDF from report {report} by Crystal");

                                RequestFlow.Step($"report {report}: generating PDF by Crystal");
                                // The logged string shows asterisks in place of the database
                                // password.
                                string connectionString3 = $"databaseName={dbName};serverName={databaseAdmin.ServerName};userName={databaseAdmin.DBUserName};password={"*****"}";
                                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Used connection [{connectionString3}]");

                                // First looks for the requested printer itself, if its driver is
                                // Crystal.
                                InstalledPrinterBM crystalPrinterBM = Printers
                                    .FirstOrDefault(k => k.Value.IsDriverCrystal() &&
                                        k.Key.Equals(printerCode, StringComparison.InvariantCultureIgnoreCase)
                                    ).Value;
                                if (crystalPrinterBM == null)
                                {
                                    // Otherwise falls back to any Crystal printer in dictionary
                                    // order; for example a label printer with another driver gets
                                    // its PDF rendered on the first Crystal printer found, and the
                                    // PDF is then printed on the label printer by ApplyPdfResult.
                                    crystalPrinterBM = Printers.FirstOrDefault(k => k.Value.IsDriverCrystal()).Value;
                                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Cannot find {printerCode} printer, using {crystalPrinterBM?.TDT.PrinterCode}");
                                }

                                if (crystalPrinterBM == null)
                                {
                                    // With no Crystal printer at all, filename stays empty and
                                    // ApplyPdfResult reports that no PDF was generated.
                                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"At least one crystal printer must be added to generate pdf");
                                }
                                else
                                {
                                    // Throws ArgumentException for a code that resolves outside
                                    // the reports folder, which ends in the outer catch as an
                                    // error.
                                    filename = GetReportFilePath(report);

                                    // Refreshes when the file is missing or was last written more
                                    // than two hours ago: written at 09:00, a request at 10:30
                                    // uses the cached copy and one at 11:30 fetches it again.
                                    if (IsExistsFileOlderThanOrNotExists(filename, DateTime.Now.AddHours(-2)))
                                    {
                                        // A read-only file is neither deleted nor fetched again
                                        // and is used as it stands.
                                        if(File.Exists(filename) && IsFileReadOnly(filename))
                                        {
                                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"File [{report}] is read-only and hasn't been updated");
                                        }
                                        else
                                        {
                                            // Deleted before the download so that a failed
                                            // download leaves no old copy behind.
                                            DeleteFileIfExists(filename);

                                            InstalledPrinterBM printerDriver = crystalPrinterBM;
                                            if (printerDriver == null)
                                            {
                                                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Cannot find Driver for code {printerCode}");
                                            }
                                            if (printerDriver.IsDriverCrystal())
                                            {
                                                try
                                                {
                                                    // The SAP connection is picked by the same database
                                                    // name, and its company service is passed to the
                                                    // driver's GetFile.
                                                    var oConnection = SAPConectionManager.Manager.GetConnection(((BaseTR)parameters).DatabaseName); // get connection with DB name
                                                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"GetReportType {report} start");
                                                    RequestFlow.Step($"report {report}: fetching definition from SAP");
                                                    CompanyService oCS = oConnection.oCompany.GetCompanyService();
                                                    // The driver methods are found by name through
                                                    // reflection; if the driver type has no such method,
                                                    // GetMethod returns null and the Invoke throws,
                                                    // ending in the catch below.
                                                    Type driverType = printerDriver.GetDriver().GetType();
                                                    IDriver customDriver = printerDriver.GetDriver();
                                                    MethodInfo method = driverType.GetMethod("GetTestString");
                                                    object result = method.Invoke(customDriver, null);
                                                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Connected to Crystal driver {result}");
                                                    MethodInfo method3 = driverType.GetMethod("GetFile");
                                                    object result3 = method3.Invoke(customDriver, new object[] { report, filename, oCS });
                                                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"GetReportType {report} status {result3}");
                                                    System.Threading.Thread.Sleep(500);
                                                    oConnection = null;
                                                }
                                                catch(Exception ex2)
                                                {
                                                    // Download errors are only traced and added to no
                                                    // result, so the print below still runs with
                                                    // whatever file is on disk.
                                                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Error while getting report from SAP {filename}{ex2.StackTrace}");
                                                }
                                            }
                                            else
                                            {
                                                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Print driver is not Crystal ");
                                            }
                                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Getting Report {report} from SAP");
                                        }
                                    }
                                    else
                                    {
                                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Getting Report {report} from cache");
                                        RequestFlow.Step($"report {report}: definition taken from cache");
                                    }

                                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Print report using file {filename}");
                                    // The Crystal run receives the object that Clone returns
                                    // rather than parameters itself.
                                    var parametersToPdf = (RunParametersTR)parameters.Clone();
                                    var printCrystalResult = PrinterDevices.Print(PrinterDevices.Resolve(Printers, crystalPrinterBM.TDT.PrinterCode), () =>
                                        crystalPrinterBM.Print(string.Empty, parametersToPdf, new ReportFileTR()
                                        {
                                            FileName = filename,
                                            Blobdata = System.Text.Encoding.UTF8.GetBytes(filename)
                                        }, repParameters, connection));
                                    // From here on filename holds the output PDF name from the
                                    // Crystal run, which is empty when no PDF was written.
                                    filename = printCrystalResult.OutputFilePdf;
                                    RequestFlow.Step($"report {report}: PDF {(string.IsNullOrWhiteSpace(filename) ? "not generated" : filename)}");
                                    // Errors from the Crystal run are copied so they survive even
                                    // when ApplyPdfResult later replaces the result.
                                    foreach (var e in printCrystalResult.Errors)
                                        returnvalue.AddError(e.Item1, e.Item2);

                                    var webAddressOrExt = nf.GetWebAddressOrExt();

                                    // Added after the Crystal print has run, so only the
                                    // target-printer print in ApplyPdfResult receives the
                                    // WebAddress parameter.
                                    repParameters.Add(new KeyValuePair<string, string>("WebAddress", webAddressOrExt));
                                }
                            }
                            else
                            {
                                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Generate PDF from report {report} by ApiGateway");
                                RequestFlow.Step($"report {report}: generating PDF by API Gateway");
                                var gatewayApi = new GatewayApiTools();

                                // On this path filename is still empty when passed, and the
                                // gateway's returned name replaces it only when that name is not
                                // empty.
                                var pdfTask = gatewayApi.GetPdfFromGatewayApi(this.dbService, parameters, repParameters, dbName,
                                    filename);
                                pdfTask.Wait();

                                if (!string.IsNullOrEmpty(pdfTask.Result))
                                    filename = pdfTask.Result;
                            }

                            // The && binds tighter than the ||, so the PDF is needed either for
                            // attaching or when both an e-mail account and an e-mail are given.
                            var pdfRequired =
                                attachPDFToRequestedDocument ||
                                emailAccount != null && email != null;

                            // The target printer's own driver decides the outcome: a Crystal
                            // driver has already printed, while any other driver prints the PDF
                            // through the delegate.
                            returnvalue = ApplyPdfResult(returnvalue, filename, bm.IsDriverCrystal(), pdfRequired,
                                report, printerCode,
                                pdf => PrinterDevices.Print(
                                    PrinterDevices.Resolve(Printers, printerCode),
                                    () => bm.Print(printerCode, parameters, new ReportFileTR()
                                    {
                                        FileName = pdf,
                                        Blobdata = System.Text.Encoding.UTF8.GetBytes(pdf)
                                    }, repParameters, connection)));
                            
                            // E-mail runs before the attachment step, and both read the
                            // OutputFilePdf that ApplyPdfResult set.
                            SendEmailIfEnabled(emailAccount, email, returnvalue, parameters.RequestId);
                            AddToAtachmentsIfEnabled(attachPDFToRequestedDocument, parameters, returnvalue, dbName);
                        }
                        else
                        {
                            returnvalue.AddError(1, $"Printer {printerCode} is not installed");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception becomes error 1 in the result, so the task itself
                        // completes without faulting.
                        returnvalue.AddError(1, FaultText.Of(ex));
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error("Error GetPrintTask: " + ex.Message + ex.InnerException + ex.StackTrace);
                    }
                    return returnvalue;
                });
            }
        }

        /// <summary>
        /// Applies the generated PDF to the PrintResult: a failure to generate the PDF is an error
        /// when the PDF has to be printed or is needed for attach/e-mail, and is logged as such.
        /// The OutputFilePdf is only set for downstream actions (attach/e-mail) when a file name was
        /// returned. A pure function of its inputs: no SAP, SMTP or I/O.
        /// </summary>
        internal static PrintResult ApplyPdfResult(PrintResult pr, string filename,
            bool driverIsCrystal, bool pdfRequired, string report, string printerCode,
            Func<string, PrintResult> printPdfOnDriver)
        {
            var pdfGenerated = IsPdfGenerated(filename);

            if (pdfGenerated)
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"PDF has been generated {filename}");
            else
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"PDF has not been generated for report {report} (see errors above / check SaveAsPdf setting of the printer used for PDF generation)");

            // A driver that is not Crystal can only print a PDF, so a missing PDF ends here with
            // an error.
            if (!driverIsCrystal)
            {
                if (!pdfGenerated)
                {
                    pr.AddError(1, $"PDF for report {report} has not been generated - cannot print it on printer {printerCode} (see errors above)");
                    return pr;
                }
                // The target print's result replaces pr, and the earlier errors are added after
                // its own: one Crystal error plus a clean target print leaves one error.
                var printResult = printPdfOnDriver(filename);
                foreach (var e in pr.Errors)
                    printResult.AddError(e.Item1, e.Item2);
                pr = printResult;
            }
            else if (!pdfGenerated && pdfRequired)
            {
                pr.AddError(1, $"PDF for report {report} has not been generated - e-mail/attachment skipped (see errors above / check SaveAsPdf of printer {printerCode})");
            }

            // Path.Combine returns a rooted filename unchanged, so "a.pdf" becomes a path in the
            // Crystal reports folder while a full path such as one returned by the Crystal run
            // stays as it is.
            pr.OutputFilePdf = pdfGenerated ? Path.Combine(FoldersAndFiles.ReportsCrystalPath, filename) : null;

            return pr;
        }

        /// <summary>
        /// Whether a generation result names a file. Only the file name is checked, the file itself
        /// is not looked up on disk.
        /// </summary>
        internal static bool IsPdfGenerated(string filename)
        {
            // A whitespace-only name counts as not generated.
            return !String.IsNullOrWhiteSpace(filename);
        }

        private void AddToAtachmentsIfEnabled(bool attachPDFToRequestedDocument, RunParametersTR parameters, PrintResult pr, String dbName)
        {
            // Exactly one attachment step is logged for each call, whichever branch runs.
            var step = RequestProcessLog.For(parameters.RequestId);
            if (!attachPDFToRequestedDocument)
            {
                step.Step(ProcessPhase.Print, "Attach report to SAP transaction", StepStatus.Unknown,
                    "Function is not enabled");
            }
            else if (String.IsNullOrEmpty(pr.OutputFilePdf))
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error("No created PDF for attachment");
                step.Step(ProcessPhase.Print, "Attach report to SAP transaction", StepStatus.Error,
                    "No PDF was produced, so there was nothing to attach");
            }
            else
            {
                var connection = SAPConectionManager.Manager.GetConnection(((BaseTR)parameters).DatabaseName);
                // A false result from AttachReportPDF, which already logged the exception, is
                // recorded as an Error step.
                var attached = AttachReportPDF(connection.oCompany, parameters.RequestId, pr.OutputFilePdf);
                step.Step(ProcessPhase.Print, "Attach report to SAP transaction", attached ? StepStatus.OK : StepStatus.Error,
                    pr.OutputFilePdf);
            }
        }

        private static void SendEmailIfEnabled(EmailAccountTR emailAccount, Email email, PrintResult pr, long requestId)
        {
            // Exactly one e-mail step is logged for each call: Unknown when not configured, and
            // Error when there is no PDF or the send failed.
            var step = RequestProcessLog.For(requestId);
            if (emailAccount == null || email == null)
            {
                step.Step(ProcessPhase.Print, "Report e-mail sent", StepStatus.Unknown,
                    "E-mail is not configured for this report");
            }
            else if (String.IsNullOrEmpty(pr.OutputFilePdf))
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace("No PDF file to send");
                step.Step(ProcessPhase.Print, "Report e-mail sent", StepStatus.Error,
                    "No PDF was produced, so there was nothing to send");
            }
            else
            {
                var sendMail = new SendMail(email, emailAccount) { AttachmentFilePath = pr.OutputFilePdf };
                // Counting first lets only the errors added by this send be read: with 2 earlier
                // errors and a failed send, Skip(2) yields just the send error.
                var errorsBefore = pr.Errors == null ? 0 : pr.Errors.Count;
                ApplyEmailResult(pr, email, () => sendMail.Send());
                // A send that failed and was turned into an error must not read as sent.
                var failures = pr.Errors == null
                    ? new System.Collections.Generic.List<System.Tuple<int, string>>()
                    : pr.Errors.Skip(errorsBefore).ToList();
                if (failures.Count == 0)
                    step.Step(ProcessPhase.Print, "Report e-mail sent", StepStatus.OK,
                        RecipientsOf(email));
                else
                    step.Step(ProcessPhase.Print, "Report e-mail sent", StepStatus.Error,
                        string.Join("; ", failures.Select(e => e.Item2)));
            }
        }

        /// <summary>
        /// Records the warnings and the outcome of the report driver as process steps.
        /// </summary>
        internal static void RecordReportOutcome(Core.ProcessLog.IRequestProcessSession steps, PrintResult result,
            TimeSpan elapsed)
        {
            // A null session records nothing.
            if (steps.IsNull) return;

            // A null result or null lists count as no errors and no warnings.
            var errors = result == null || result.Errors == null ? new System.Collections.Generic.List<Tuple<int, string>>() : result.Errors;
            var warnings = result == null || result.Warnings == null ? new List<string>() : result.Warnings;
            foreach (var warning in warnings)
                steps.Step(ProcessPhase.Print, "Report parameter could not be set", StepStatus.Warning, warning);
            // Errors outrank warnings: 0 errors and 2 warnings log two warning steps and then a
            // final Warning step that describes the PDF.
            steps.Step(ProcessPhase.Print, "Report processing has been finished",
                errors.Count > 0 ? StepStatus.Error : (warnings.Count > 0 ? StepStatus.Warning : StepStatus.OK),
                errors.Count == 0 ? PdfDescription(result) : string.Join("; ", errors.Select(e => e.Item2)), elapsed);
        }

        private static string PdfDescription(PrintResult result)
        {
            // Describes the PDF only when one was recorded.
            return result == null || string.IsNullOrEmpty(result.OutputFilePdf)
                ? "Report printed"
                : $"Report printed; PDF {result.OutputFilePdf}";
        }

        private static string RecipientsOf(Email email)
        {
            // Builds e.g. "To: A; CC: B", leaving out any empty field, and gives an empty string
            // when both are empty.
            if (email == null) return string.Empty;
            var recipients = new List<string>();
            if (!string.IsNullOrEmpty(email.MTo)) recipients.Add("To: " + email.MTo);
            if (!string.IsNullOrEmpty(email.MCC)) recipients.Add("CC: " + email.MCC);
            return string.Join("; ", recipients);
        }

        /// <summary>
        /// Applies the outcome of sending a report e-mail. A failed send is an error, not a success.
        /// The send is injected so this can be exercised without an SMTP server.
        /// </summary>
        internal static PrintResult ApplyEmailResult(PrintResult pr, Email email, Action send)
        {
            // A throwing send is logged and turned into error 1 on pr; the same pr object is
            // returned in both cases.
            try
            {
                send();
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Email sent. To: {email.MTo}, CC: {email.MCC}, Subject: {email.MSubject}");
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, $"Error while sending email. To: {email.MTo}, CC: {email.MCC}, Subject: {email.MSubject}"));
                pr.AddError(1, $"Email to {email.MTo} has not been sent: {ex.Message}");
            }
            return pr;
        }
        public static bool IsFileReadOnly(string FileName)
        {
            var fi = new FileInfo(FileName);
            return fi.IsReadOnly;
        }

        public string ReportsPath
        {
            get
            {
                // Rebuilt on every read under the machine-wide application data folder, ending in
                // CylaLia\CT Label Printing\Reports.
                string ProgramData = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "CylaLia", "CT Label Printing");
                string ReportsPath = Path.Combine(ProgramData, "Reports");

                return ReportsPath;
            }
        }

        private string GetReportFilePath(string report)
        {
            // The trailing separator makes the prefix check reject sibling folders such as
            // "Reports2" that share the same leading characters.
            string basePath = Path.GetFullPath(ReportsPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." segments first, so a code such as "..\x" resolves to a
            // path beside the Reports folder and fails the check below.
            string fullPath = Path.GetFullPath(ReportsPath + "\\" + report + ".rpt");
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException($"Report template code [{report}] does not resolve to a file in the reports folder");
            return fullPath;
        }

        private static void DeleteFileIfExists(string filename)
        {
            // Failures are logged and not thrown, so the caller goes on as if the file had been
            // removed.
            try
            {
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex),
                    $"An error ocurred while delete existing file report [{filename}]");
            }
        }

        /// <summary>
        /// Returns false only for an existing file written at or after the given date; a missing
        /// file or an error returns true so the caller fetches the report again.
        /// </summary>
        private static bool IsExistsFileOlderThanOrNotExists(string filename, DateTime date)
        {
            try
            {
                if (File.Exists(filename))
                {
                    // GetLastWriteTime returns local time, which matches the DateTime.Now based
                    // date the caller passes.
                    DateTime endOfTheFile = System.IO.File.GetLastWriteTime(filename);
                    return endOfTheFile < date;
                }
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex),
                    $"An error ocurred while delete existing file report [{filename}]");
            }
            return true;
        }
    }
}
