/*
 * Manages one installed printer record and its parameter rows, and sends label print jobs through
 * a driver that is assigned to it. GetParameters loads the rows that share the printer's code into
 * Parameters. Add, Update and Delete write those rows together with the printer row. A driver must
 * be set through AssignADriver before printing. The logged Print reloads the parameters, maps the
 * report and run values, may obtain a PDF from the gateway API, calls the driver, and records
 * render, transmission and PDF-export steps for the request.
 */
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Exceptions;
using CylaLia.LabelPrinting.Core.ProcessLog;
using CylaLia.LabelPrinting.Drivers;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.API.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;

namespace CylaLia.LabelPrinting.API.Models
{
    public class InstalledPrinterBM : BaseModel<InstalledPrinterTR>
    {
        // Error code the driver reports for a PDF export issue.
        private const int PdfExportErrorCode = 2;

        /// <summary>
        /// Null until AssignADriver sets it. Both Print overloads check for null and return a
        /// result with error code 1 instead of calling the driver.
        /// </summary>
        private IDriver driver;
        /// <summary>
        /// Holds the parameter rows stored for this printer's code. GetParameters replaces it, and
        /// a new, unsaved instance gets an empty list. ConvertToDriverProperties, Update and Delete
        /// iterate it, so it must be non-null before they run.
        /// </summary>
        public List<PrinterParametersBM> Parameters { get; set; }
        public InstalledPrinterBM(IDbService dbService) : base(dbService)
        {
            
        }
        public InstalledPrinterBM(IDbService dbService, InstalledPrinterTR entity) : base(dbService, entity)
        {

        }
        public override void GetByKey(params BaseParameters[] parameters)
        {
            base.GetByKey(parameters);
            // Starts as an empty list here. GetParameters, run from DataLoaded and before each
            // print, fills it from the database.
            Parameters = new List<PrinterParametersBM>();
            dbService.GetObjectModels<PrinterParametersBM, PrinterParametersTR>(new DbParameters(new BaseParameters() { Value = TDT.PrinterCode, Name = "syuda", ParameterType = typeof(string) }));
        }
        /// <summary>
        /// Add, Update and Delete all require both PrinterType and PrinterCode to be non-empty. Any
        /// other transaction type passes, so a record with PrinterCode "" fails for Update but
        /// passes for other types.
        /// </summary>
        public override bool ValidateData(TransactionType type)
        {
            if (type == TransactionType.Add || type == TransactionType.Update)
            {
                if (string.IsNullOrEmpty(this.TDT.PrinterType) || string.IsNullOrEmpty(this.TDT.PrinterCode))
                    return false;
            }
            if (type == TransactionType.Delete)
            {
                if (string.IsNullOrEmpty(this.TDT.PrinterType) || string.IsNullOrEmpty(this.TDT.PrinterCode))
                    return false;
            }

            return true;

        }
        public override void DataLoaded()
        {
            base.DataLoaded();
            // Loads the parameter rows right after the printer row, so a loaded printer carries
            // its settings.
            this.GetParameters();
        }

        public override void DataRemoved()
        {
            base.DataRemoved();
        }

        public override void DataAdded()
        {
            base.DataAdded();
        }

        public override void DataUpdated()
        {
            base.DataUpdated();
        }

        public PrintResult Test(string printercode, string reportfile)
        {
            // Passes straight to the driver, with no parameter reload, no mapping and no
            // process-log step.
            return driver.Test(printercode, reportfile);
        }
        public PrintResult Print(string printercode, RunParametersTR parameters, ReportFileTR reportfile, string companyDBName) 
        {
            // Gets the process-log session for this request. Every step recorded below is attached
            // to this request id.
            var steps = RequestProcessLog.For(parameters.RequestId);
            // With no driver, only a Print step with Error status is recorded. No Render step is
            // written and nothing is mapped.
            if (driver == null)
            {
                PrintResult result = new PrintResult();
                result.AddError(1, "Driver not found");
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Driver not found");
                steps.Step(ProcessPhase.Print, "Label has been sent to printer", StepStatus.Error, $"No driver is installed for printer \"{printercode}\"");
                return result;
            }
            // Measures report mapping, the parameter reload and any PDF generation. The elapsed
            // time becomes the duration of the Render step.
            var sw = Stopwatch.StartNew();
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Printing - Mapping Report");
            Report report = MapReport(reportfile);
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Printing - Get Newest parameters");
            // Reloads from the database so that MapParameters and ConvertToDriverProperties see
            // the current stored values, not those from load time.
            GetParameters();
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Printing - Mapping Parameters");
            // Throws PrinterNotFoundException when neither a PhysicalName nor a PrinterName
            // parameter has a value. That exception is not caught here, so no step is recorded for
            // it.
            RunParameters mappedParameters = MapParameters(parameters);
            // Replaces the template code copied from the run parameters with the report file's own
            // template code.
            mappedParameters.TemplateCode = reportfile.TemplateCode;
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Execute Driver.Print. Report file: {report.ReportFile}, Printer: {mappedParameters.PrinterCode}");
            // Built before PDF generation because GeneratePDFbySapAPIIfNeeded may append a
            // WebAddress property to this same list, which then goes to driver.Print.
            var drProp = ConvertToDriverProperties();

            // A PDF that could not be generated is logged and reported in the step below,
            // it does not stop the job.
            string pdfIssue = null;
            try
            {
                // Any exception from gateway PDF generation is caught. It turns the Render step
                // into a Warning and printing continues with the report as mapped.
                GeneratePDFbySapAPIIfNeeded(parameters, reportfile, companyDBName, report, drProp);
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"PDF not generated {ex.Message}");
                pdfIssue = ex.Message;
            }

            // Step: the design is ready for printing
            steps.Step(ProcessPhase.Render, "Label design file has been prepared",
                pdfIssue == null ? StepStatus.OK : StepStatus.Warning,
                pdfIssue == null
                    ? RequestStepText.ReportRendered(reportfile.FileName, reportfile.TemplateCode)
                    : $"{RequestStepText.ReportRendered(reportfile.FileName, reportfile.TemplateCode)}; PDF not generated by SAP: {pdfIssue}",
                duration: sw.Elapsed);
            // A separate stopwatch, so that the Print step duration covers only the driver call.
            var sendSw = Stopwatch.StartNew();
            PrintResult printResult = driver.Print(report, mappedParameters, drProp);
            sendSw.Stop();

            // Step: transmission to the printer, and (Crystal only) the PDF export
            RecordPrintOutcome(steps, printResult, sendSw.Elapsed);

            return printResult;
        }

        // Splits the driver result into the transmission and the PDF export outcome.
        // Errors are classified by the code the driver used when it reported them.
        private void RecordPrintOutcome(IRequestProcessSession steps, PrintResult result, TimeSpan elapsed)
        {
            // Returns without recording when the session reports IsNull or the driver gave no
            // result.
            if (steps.IsNull || result == null)
                return;

            // A null error list counts as no errors, so both steps can still be recorded as
            // successful.
            var allErrors = result.Errors ?? new List<Tuple<int, string>>();
            // Splits errors by code. For example, errors (1, "offline") and (2, "disk full")
            // produce a transmission Error "offline" and an export Error "disk full".
            var transmissionMessages = allErrors.Where(e => e.Item1 != PdfExportErrorCode).Select(e => e.Item2).ToList();
            var exportMessages = allErrors.Where(e => e.Item1 == PdfExportErrorCode).Select(e => e.Item2).ToList();

            // The Print step is Error if any non-export error exists, with the messages joined by
            // "; ". Otherwise it is OK. The export step then checks in order: export errors give
            // Error, a non-Crystal driver gives Skipped, and a Crystal driver gives OK or Skipped
            // depending on SaveAsPdf.
            steps.Step(ProcessPhase.Print, "Label has been sent to printer",
                transmissionMessages.Count == 0 ? StepStatus.OK : StepStatus.Error,
                transmissionMessages.Count == 0 ? "Print succeeded" : string.Join("; ", transmissionMessages),
                duration: elapsed);

            // The export outcome is always recorded.
            if (exportMessages.Count > 0)
                steps.Step(ProcessPhase.Print, "Export label as PDF", StepStatus.Error, string.Join("; ", exportMessages));
            else if (!IsDriverCrystal())
                steps.Step(ProcessPhase.Print, "Export label as PDF", StepStatus.Skipped, $"Not applicable for the {driver.DriverName} driver");
            else if (SaveAsPdf())
                steps.Step(ProcessPhase.Print, "Export label as PDF", StepStatus.OK,
                    string.IsNullOrEmpty(result?.OutputFilePdf) ? "Save as PDF = Yes" : $"Save as PDF = Yes; {result.OutputFilePdf}");
            else
                steps.Step(ProcessPhase.Print, "Export label as PDF", StepStatus.Skipped, "Save as PDF = No");
        }

        // The driver's SaveAsPdf setting.
        private bool SaveAsPdf()
        {
            // Matches the setting name case-insensitively. A missing settings list, a missing
            // setting or a null value all give false.
            var saveAsPdfProp = driver.DriverSettings?.FirstOrDefault(k => k.ParameterName.Equals("SaveAsPdf", StringComparison.OrdinalIgnoreCase));
            // The value must convert to exactly "1". An int 1 or the string "1" passes, while
            // "true", "Yes" or " 1" do not.
            return saveAsPdfProp != null && saveAsPdfProp.Value != null && saveAsPdfProp.Value.ToString().Equals("1");
        }
        private void GeneratePDFbySapAPIIfNeeded(RunParametersTR parameters, ReportFileTR reportfile, string companyDBName, Report report, List<IDriverProperty> drProp)
        {
            // Unlike SaveAsPdf, this lookup of PrintUsingPDF uses a case-sensitive name match. A
            // missing setting means PDF printing is not wanted.
            var printUsingPdfProp = driver.DriverSettings.Where(k => k.ParameterName.Equals("PrintUsingPDF")).FirstOrDefault();
            var isPdfPrintingWanted = printUsingPdfProp == null ? false : printUsingPdfProp.Value.ToString().Equals("1");
            // The report blob is decoded as UTF-8 and treated as a file path for the checks below.
            string reportPath = System.Text.Encoding.UTF8.GetString(report.ReportFile);
            // The gateway is used only when that path is not an existing file and either
            // PrintUsingPDF is "1" or the driver is named PdfDriver (compared case-insensitively).
            bool generateByGatewayApi = !File.Exists(reportPath) && (isPdfPrintingWanted || driver.DriverName.Equals("PdfDriver", StringComparison.InvariantCultureIgnoreCase));
            if (generateByGatewayApi)
            {
                var isTest = driver.TestReportFile ?? string.Empty;
                // A path ending in the driver's TestReportFile name is treated as the test
                // template, so it keeps its own path and no PDF is requested.
                bool isReportTemplate = !string.IsNullOrEmpty(isTest) && reportPath.EndsWith(isTest, StringComparison.CurrentCultureIgnoreCase);
                if (!isReportTemplate)
                {
                    // Throws on failure, so the WebAddress property below is added only after a
                    // PDF was produced.
                    GeneratePDFIfPrinterIsPDF(parameters, reportfile, companyDBName, report);
                    var notificator = new NotificatorGatewayReportFiles(dbService);
                    var webaddr = notificator.GetWebAddressOrExt();
                    drProp.Add(new DriverProperty() { ParameterName = "WebAddress", Value = webaddr });
                }
                else
                {
                    // The test template is printed from its decoded path.
                    report.ReportName = reportPath;
                }
            }
            else
            {
                // When the file exists locally, or no PDF is needed, the decoded path becomes the
                // report name the driver uses.
                report.ReportName = reportPath;
            }
        }

        private void GeneratePDFIfPrinterIsPDF(RunParametersTR parameters, ReportFileTR reportfile, string companyDBName, Report report)
        {
            // An empty list is passed to the gateway call, so no extra report parameters are sent
            // with the request.
            List<KeyValuePair<string, string>> newList = new List<KeyValuePair<string, string>>();
            var gateway = new GatewayApiTools();
            bool finish = false;
            // Changes the caller's run parameters. After this call their TemplateCode holds the
            // report file name.
            parameters.TemplateCode = reportfile.FileName;
            string exportedPDFFile = string.Empty;

            // The continuation stores the returned file name and points ReportName to that file
            // under the Crystal reports folder. If the gateway task faults, reading w.Result
            // throws inside the continuation, and task.Wait rethrows it wrapped in an
            // AggregateException.
            var task = gateway.GetPdfFromGatewayApi(dbService, parameters, newList, companyDBName, reportfile.FileName).ContinueWith((w) => { 
                exportedPDFFile = w.Result; 
                report.ReportName = System.IO.Path.Combine(CylaLia.LabelPrinting.Core.Tools.FoldersAndFiles.ReportsCrystalPath, exportedPDFFile);  
                finish = true; 
            }); 
            // Blocks the calling thread until the gateway call and its continuation have finished.
            task.Wait();
            // An empty returned file name also counts as failure, so it is logged as a warning and
            // an exception is thrown to the caller.
            if (finish && !String.IsNullOrEmpty(exportedPDFFile))
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"PDF generated {report.ReportName}");
            else
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Warn($"PDF not generated");
                throw new Exception($"PDF not generated");
            }
        }
        private bool IsDriverProxy()
        {
            // True only when a driver is assigned and its short name equals "CT Gateway", ignoring
            // case under the current culture.
            if (driver != null)
                return driver.ShortDriverName.Equals("CT Gateway", StringComparison.CurrentCultureIgnoreCase);
            return false;
        }

        public bool IsDriverCrystal()
        {
            // RecordPrintOutcome uses this to decide whether the PDF export step applies. With no
            // driver it returns false.
            if (driver != null)
                return driver.ShortDriverName.Equals("Crystal", StringComparison.CurrentCultureIgnoreCase);
            return false;
        }
        /// <summary>
        /// An overload that passes report parameters and a connection to the driver. It records no
        /// process-log steps, does no gateway PDF generation, and keeps TemplateCode from the run
        /// parameters.
        /// </summary>
        public PrintResult Print(string printercode, RunParametersTR parameters, ReportFileTR reportfile, List<KeyValuePair<string, string>> repParameters, string connection) 
        {
            if (driver == null)
            {
                PrintResult result = new PrintResult();
                result.AddError(1, "Driver not found");
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Driver not found");
                return result;
            }
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Printing - Mapping Report");
            Report report = MapReport(reportfile);
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Printing - Get Newest parameters");
            GetParameters();
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Printing - Mapping Parameters");
            RunParameters mappedParameters = MapParameters(parameters);
            mappedParameters.TemplateCode = parameters.TemplateCode;
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Convert properties to driver");
            var drProp = ConvertToDriverProperties();
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace($"Execute Driver.Print. Report file: {report.ReportFile}, Printer: {mappedParameters.PrinterCode}");
            PrintResult printResult = driver.Print(report, mappedParameters, repParameters, connection, drProp);
            return printResult;
        }

        public void AssignADriver(IDriver driver)
        {
            // Replaces any earlier driver without validation. Print and the driver-dependent
            // checks use whichever driver is set last.
            this.driver = driver;
        }
        public IDriver GetDriver()
        {
            return driver;
        }
        /// <summary>
        /// Builds one driver property per parameter row, using the parameter name as both code and
        /// name. A row whose conversion throws is logged and left out, and the rest continue.
        /// </summary>
        public List<IDriverProperty> ConvertToDriverProperties()
        {
            List<IDriverProperty> drProps = new List<IDriverProperty>();
            foreach(PrinterParametersBM param in Parameters)
            {
                DriverProperty prop = new DriverProperty();
                try
                {
                    prop.ParameterCode = param.TDT.ParameterName;
                    prop.ParameterName = param.TDT.ParameterName;
                    // The value is chosen by precedence: non-blank text, then a non-zero int, then
                    // the double. For example, a row saved by Add with NvarcharValue " " and
                    // IntValue 0 becomes a double-typed property holding DoubleValue.
                    if (!string.IsNullOrEmpty(param.TDT.NvarcharValue) && param.TDT.NvarcharValue.Trim().Length > 0)
                    {
                        prop.Value = param.TDT.NvarcharValue;
                        prop.ValueType = typeof(string);
                    }
                    else if (param.TDT.IntValue != 0)
                    {
                        prop.Value = param.TDT.IntValue;
                        prop.ValueType = typeof(int);
                    }
                    else 
                    {
                        prop.Value = param.TDT.DoubleValue;
                        prop.ValueType = typeof(double);
                    }
                    drProps.Add(prop);
                }
                catch(Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while ConvertToDriverProperties"));
                }
            }
            return drProps;
        }
        public Report MapReport(ReportFileTR report)
        {
            // The report's display name comes from the file name and its content from the stored
            // blob. The logged Print later decodes that blob as a path.
            return new Report() { ReportName = report.FileName, ReportFile = report.Blobdata };
        }
        public string GetPhysicalPrinterName()
        {
            // Null Parameters yields null, which makes MapParameters throw
            // PrinterNotFoundException.
            if (Parameters == null)
                return null;
            var parameters = Parameters.Select(c => c.TDT);
            // Prefers the PhysicalName row and falls back to PrinterName only when that lookup
            // gives null. Names match case-sensitively, and an empty or blank PhysicalName value
            // is still returned and stops the fallback.
            var physicalPrinterName = parameters.Where(d => d.ParameterName == "PhysicalName").Select(e => e.NvarcharValue).FirstOrDefault();
            physicalPrinterName = physicalPrinterName ?? parameters.Where(d => d.ParameterName == "PrinterName").Select(e => e.NvarcharValue).FirstOrDefault();
            return physicalPrinterName;
        }
        public RunParameters MapParameters(RunParametersTR parameters)
        {
            // The resolved physical name, not the request's printer code, becomes PrinterCode in
            // the result.
            var printername = GetPhysicalPrinterName();

            if (printername == null)
                throw new PrinterNotFoundException();

            // Copies every run value one to one into the driver-side type. Only PrinterCode is
            // replaced, and callers may still overwrite TemplateCode afterwards.
            return new RunParameters() 
            { 
                StringPar1 = parameters.StringPar1,
                StringPar2 = parameters.StringPar2,
                StringPar3 = parameters.StringPar3,
                StringPar4 = parameters.StringPar4,
                StringPar5 = parameters.StringPar5,
                StringPar6 = parameters.StringPar6,
                StringPar7 = parameters.StringPar7,
                StringPar8 = parameters.StringPar8,
                StringPar9 = parameters.StringPar9,
                StringPar10 = parameters.StringPar10,
                StringPar11 = parameters.StringPar11,
                StringPar12 = parameters.StringPar12,
                StringPar13 = parameters.StringPar13,
                StringPar14 = parameters.StringPar14,
                StringPar15 = parameters.StringPar15,
                StringPar16 = parameters.StringPar16,
                StringPar17 = parameters.StringPar17,
                StringPar18 = parameters.StringPar18,
                StringPar19 = parameters.StringPar19,
                StringPar20 = parameters.StringPar20,
                StringPar21 = parameters.StringPar21,
                StringPar22 = parameters.StringPar22,
                StringPar23 = parameters.StringPar23,
                StringPar24 = parameters.StringPar24,
                StringPar25 = parameters.StringPar25,
                StringPar26 = parameters.StringPar26,
                StringPar27 = parameters.StringPar27,
                StringPar28 = parameters.StringPar28,
                StringPar29 = parameters.StringPar29,
                StringPar30 = parameters.StringPar30,
                IntPar1 = parameters.IntPar1,
                IntPar2 = parameters.IntPar2,
                IntPar3 = parameters.IntPar3,
                IntPar4 = parameters.IntPar4,
                IntPar5 = parameters.IntPar5,
                IntPar6 = parameters.IntPar6,
                IntPar7 = parameters.IntPar7,
                IntPar8 = parameters.IntPar8,
                IntPar9 = parameters.IntPar9,
                IntPar10 = parameters.IntPar10,
                NumericPar1 = parameters.NumericPar1,
                NumericPar2 = parameters.NumericPar2,
                NumericPar3 = parameters.NumericPar3,
                NumericPar4 = parameters.NumericPar4,
                NumericPar5 = parameters.NumericPar5,
                NumericPar6 = parameters.NumericPar6,
                NumericPar7 = parameters.NumericPar7,
                NumericPar8 = parameters.NumericPar8,
                NumericPar9 = parameters.NumericPar9,
                NumericPar10 = parameters.NumericPar10,
                NumericPar11 = parameters.NumericPar11,
                NumericPar12 = parameters.NumericPar12,
                NumericPar13 = parameters.NumericPar13,
                NumericPar14 = parameters.NumericPar14,
                NumericPar15 = parameters.NumericPar15,
                DatePar1 = parameters.DatePar1,
                DatePar2 = parameters.DatePar2,
                DatePar3 = parameters.DatePar3,
                DatePar4 = parameters.DatePar4,
                DatePar5 = parameters.DatePar5,
                DatePar6 = parameters.DatePar6,
                DatePar7 = parameters.DatePar7,
                DatePar8 = parameters.DatePar8,
                DatePar9 = parameters.DatePar9,
                DatePar10 = parameters.DatePar10,
                Message = parameters.Message,
                PrinterCode = printername,
                RequestId = parameters.RequestId,
                Status = parameters.Status,
                TemplateCode = parameters.TemplateCode,
                NoOfCopies = parameters.NoOfCopies,
                StartFrom = parameters.StartFrom
            };
        }
        public void GetParameters()
        {
            var db = dbService;
            // A new, unsaved printer has no stored rows, so it gets an empty list without a
            // database query.
            if (TDT.ObjectState == Core.Database.Enumerations.TRStateEnumeration.NewInstance)
            {
                Parameters = new List<PrinterParametersBM>();
                return;
            }

            var parameters = db.GetObjectModels<PrinterParametersBM, PrinterParametersTR>(new CylaLia.LabelPrinting.Core.Database.DataStructure.DbParameters(new BaseParameters() { Name = "PrinterCode", ParameterType = typeof(string), Value = TDT.PrinterCode }));
            // When the query returns null, Parameters keeps its previous contents and only a trace
            // is written.
            if (parameters != null)
            {
                Parameters = new List<PrinterParametersBM>(parameters);
            }
            else
            { 
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Printer parameters not found", (System.Reflection.MethodBase.GetCurrentMethod()).Name));
            }

        }
        public override void Add()
        {
            var db = dbService;
            // Looks up the printer type to find which driver file it uses. An empty driver name
            // rejects the add before anything is written.
            var tr = db.GetObject<PrinterTypeTR>(new DbParameters(new BaseParameters() { Name = "PrinterTypeCode", ParameterType = typeof(string), Value = TDT.PrinterType }));

            if (string.IsNullOrEmpty(tr.PrinterDriverName))
                throw new PrinterTypeNotFoundException();

            // Only the file-name part of the stored driver path is used to find an already loaded
            // driver.
            string driverFileName = Path.GetFileName(tr.PrinterDriverName);

            var loadedDriver = SingletonBaseClass<DriverManager>.Instance.GetDriverFromFilename(driverFileName); 
            if (loadedDriver == null)
                throw new PrinterTypeNotFoundException();

            //Add Parameters
            List<IDriverProperty> drProps = loadedDriver.DriverSettings;

            // Inserts the printer row only after the type and the driver are confirmed, so a
            // missing driver leaves no printer row behind.
            base.Add();

            foreach (var p in drProps)
            {
                // Each driver setting becomes one stored row, with NvarcharValue defaulting to "
                // ". Decimal, string and int values fill their matching column, and settings of
                // other types keep the defaults.
                PrinterParametersTR param = new PrinterParametersTR() { PrinterType = TDT.PrinterType, PrinterCode = TDT.PrinterCode, ParameterName = p.ParameterName, NvarcharValue = " " };
                if (p.ValueType == typeof(decimal))
                    param.DoubleValue = (decimal)p.Value;
                else if (p.ValueType == typeof(string))
                    param.NvarcharValue = (string)p.Value;
                else if (p.ValueType == typeof(int))
                    param.IntValue = (int)p.Value;
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Adding printer parameters...", (System.Reflection.MethodBase.GetCurrentMethod()).Name));
                dbService.Add<PrinterParametersTR>(param);
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Printer parameters added", (System.Reflection.MethodBase.GetCurrentMethod()).Name));
            }
            // Reloads so that Parameters reflects the rows just stored.
            GetParameters();
        }

        public override void Update()
        {
            // Writes the printer row first, then each parameter row from the in-memory list. The
            // reload afterwards replaces the list with what the database now holds.
            base.Update();
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Updating printer parameters...", (System.Reflection.MethodBase.GetCurrentMethod()).Name));
            foreach (var parameter in Parameters)
                dbService.Update<PrinterParametersTR>(parameter.TDT);
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Printer parameters updated", (System.Reflection.MethodBase.GetCurrentMethod()).Name));
            GetParameters();
        }

        public override void Delete()
        {
            // Parameter rows are deleted before the printer row, using the list already in memory.
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Deleting printer parameters...", (System.Reflection.MethodBase.GetCurrentMethod()).Name));
            foreach (var parameter in Parameters)
                dbService.Delete<PrinterParametersTR>(parameter.TDT);
            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareTraceStatement("Printer parameters deleted", (System.Reflection.MethodBase.GetCurrentMethod()).Name));
            base.Delete();
        }

        public void UpdateProperties()
        {
            // Refreshes Parameters from the database, the same as GetParameters.
            GetParameters();
        }
    }
}
