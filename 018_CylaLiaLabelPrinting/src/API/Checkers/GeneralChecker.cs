/*
 * Turns label and report print requests into lists of Core.Result objects ready for printing, by
 * combining several injected checkers with its own parameter resolution. For label templates,
 * GetResults picks a printer for each template, loads its design file and run parameters, and
 * writes each outcome to the request's process log. For report templates, GeReporttResults may
 * prepare an email and its account, then resolves each report parameter from a literal, a
 * predefined query or SQL text with request values spliced in, and drops templates whose printer
 * is not a report printer. Company, printer, template, parameter and report-file lookups go
 * straight to the injected checkers, and the company and printer messages are copied back after
 * each check.
 */
using CylaLia.LabelPrinting.API.Checkers.Interfaces;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Models.BaseModels;
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.API.Utilities;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.Data;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Exceptions;
using CylaLia.LabelPrinting.Core.Services.Mappers.Raw;
using CylaLia.LabelPrinting.Core.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace CylaLia.LabelPrinting.API.Checkers
{
    /// <summary>
    /// Implements each of the listed checker interfaces itself, so callers can hold one object;
    /// lookups go to the injected checker for that role, while result building and query resolution
    /// happen here.
    /// </summary>
    public class GeneralChecker : IChecker, ICompanyChecker, ITemplateChecker, IParameterChecker, IReportChecker, IResultChecker, IPrinterChecker, IReportTemplateChecker, IReportResultChecker
    {
        /// <summary>
        /// Set once by the constructor and never null-checked here, so the matching method fails if
        /// its checker was not supplied.
        /// </summary>
        private ICompanyChecker icompanychecker = null;
        private IPrinterChecker iprinterchecker = null;
        private ITemplateChecker itemplatechecker = null;
        private IReportTemplateChecker itemreportplatechecker = null;
        private IReportChecker ireportchecker = null;
        private IParameterChecker iparameterchecker = null;

        /// <summary>
        /// Copied from the company checker after each CompanyExist call, so it holds only the most
        /// recent check's message; PrinterMessage works the same way for PrinterFound.
        /// </summary>
        public string CompanyMessage { get; set; }
        public string PrinterMessage { get; set; }

        /// <summary>
        /// The report-template checker is the fourth argument, between the template checker and the
        /// report checker.
        /// </summary>
        public GeneralChecker(ICompanyChecker companyChecker, IPrinterChecker printerChecker, ITemplateChecker templateChecker, IReportTemplateChecker reportplatechecker, IReportChecker reportChecker, IParameterChecker paramterChecker)
        {
            icompanychecker = companyChecker;
            iprinterchecker = printerChecker;
            itemplatechecker = templateChecker;
            ireportchecker = reportChecker;
            iparameterchecker = paramterChecker;
            itemreportplatechecker = reportplatechecker;
        }

        public bool CompanyExist(IDbService dbService, params BaseParameters[] parameters)
        {
            // The message is read right after the call so that it matches this result.
            bool exists = icompanychecker.CompanyExist(dbService, parameters);
            CompanyMessage = icompanychecker.CompanyMessage;
            return exists;
        }

        public bool PrinterFound(IDbService dbService, params BaseParameters[] parameters)
        {
            bool found = iprinterchecker.PrinterFound(dbService, parameters);
            PrinterMessage = iprinterchecker.PrinterMessage;
            return found;
        }

        public CompanyTR GetCompany<T>(IDbService dbService, params BaseParameters[] parameters) where T : BaseTR
        {
            return icompanychecker.GetCompany<CompanyTR>(dbService, parameters);
        }

        public IList<TemplatesViewTR> GetTemplates<T>(IDbService dbService, RequestBM requestBm) where T : BaseTR
        {
            return itemplatechecker.GetTemplates<TemplatesViewTR>(dbService, requestBm);
        }
        public IList<ReportTemplatesViewTR> GetReportTemplates<T>(IDbService dbService, RequestBM requestBm) where T : BaseTR
        {
            return itemreportplatechecker.GetReportTemplates<ReportTemplatesViewTR>(dbService, requestBm);
        }

        public RunParametersTR GetParameters<T>(IDbService dbService, TemplatesViewTR templateViewTR) where T : BaseTR
        {
            return iparameterchecker.GetParameters<RunParametersTR>(dbService, templateViewTR);
        }

        public ReportFileTR GetReportFile<T>(IDbService dbService, string templatecode, string printercode) where T : BaseTR
        {
            return ireportchecker.GetReportFile<ReportFileTR>(dbService, templatecode, printercode);
        }

        /// <summary>
        /// Chooses the printer for a template: the template's PrinterCode first, then its Printer,
        /// and the request's code only when both are null or empty. Example: PrinterCode empty,
        /// Printer "P2", request "P1" gives "P2".
        /// </summary>
        private string GetPrinterCode(TemplatesViewTR templatesViewTR, string printercode)
        {
            if (!string.IsNullOrEmpty(templatesViewTR.PrinterCode)) return templatesViewTR.PrinterCode;
            else if (!string.IsNullOrEmpty(templatesViewTR.Printer)) return templatesViewTR.Printer;
            else return printercode;
        }

        /// <summary>
        /// Builds one Result per template, in template order; a missing design file or missing run
        /// parameters adds an error Result rather than skipping the template, so the output count
        /// equals the template count.
        /// </summary>
        public IList<Core.Result> GetResults(IDbService dbService, IList<TemplatesViewTR> templates, string printercode, int requestid)
        {
            // Every step below is written to the process log session of this request id.
            var processSession = Core.ProcessLog.RequestProcessLog.For(requestid);
            IList<Core.Result> result = new List<Core.Result>();
            for (int i = 0; i < templates.Count; i++)
            {
                string effectivePrinterCode = GetPrinterCode(templates[i], printercode);
                var reportFileTr = GetReportFile<ReportFileTR>(dbService, templates[i].TemplateName, effectivePrinterCode);
                // True when the template overrode the request's printer; it drives both the info
                // log line and the printer change shown in the step text.
                bool printerResolvedFromTemplate = !effectivePrinterCode.Equals(printercode);
                if (printerResolvedFromTemplate)
                {
                    PrintingServiceLog.Instance.Logger.Info(
                        string.Format("Printer code {0} was resolved for template {1} to {2}",
                            printercode, templates[i].TemplateName, effectivePrinterCode));
                }
                // A null FileName means no design exists for this template and printer; the
                // template then gets only an error Result and no run parameters lookup.
                if (reportFileTr.FileName == null)
                {
                    processSession.Step(Core.ProcessLog.ProcessPhase.Parameters,
                        "Label design file has been found",
                        Core.ProcessLog.StepStatus.Error,
                        string.Format("No report file for template {0} on printer {1}", templates[i].TemplateName, effectivePrinterCode));
                    result.Add(new Core.Result("No report representation has been found"));
                }
                else
                {
                    processSession.Step(Core.ProcessLog.ProcessPhase.Parameters,
                        "Label design file has been found",
                        Core.ProcessLog.StepStatus.OK,
                        printerResolvedFromTemplate
                            ? string.Format("{0}; Printer=\"{1}\" -> \"{2}\"",
                                RequestStepText.LabelDesignFound(reportFileTr.FileName), printercode, effectivePrinterCode)
                            : RequestStepText.LabelDesignFound(reportFileTr.FileName));

                    var parameters = GetParameters<ParametersViewTR>(dbService, templates[i]);
                    // A nonzero ErrorCount means the lookup failed; the error Result carries the
                    // parameters with innerMsg appended to its message, and they are then stamped
                    // with Error status.
                    if (parameters.ErrorCount != 0)
                    {
                        result.Add(new Core.Result("No run parameters has been found" + parameters.innerMsg, parameters));
                        GetAdditionalParameters(ref parameters, requestid, templates[i].TemplateName, reportFileTr.PrinterCode, error: true);
                    }
                    else
                    {
                        // On success the template code and the report file's printer code, not the
                        // effective code computed above, are stamped before the Result is added.
                        GetAdditionalParameters(ref parameters, requestid, templates[i].TemplateCode, reportFileTr.PrinterCode);
                        result.Add(new Core.Result(templates[i].TemplateCode, reportFileTr.PrinterCode, reportFileTr, parameters));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Stamps request id, template, printer and an OK or Error status and message onto the run
        /// parameters; error defaults to false.
        /// </summary>
        public void GetAdditionalParameters(ref RunParametersTR parameters, int requestid, string templatecode, string printercode, bool error = false)
        {
            parameters.RequestId = requestid;
            parameters.TemplateCode = templatecode;
            parameters.PrinterCode = printercode;
            parameters.Status = error ? "Error" : "OK";
            parameters.Message = error ? "Error retrieving run parameters" : "OK";
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null, which string.Format renders as nothing, giving N'' or
        /// ''.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Numbers pass through unquoted, anything else is quoted and escaped. Example: "12.5" and
        /// "-3e2" stay as they are; "1,000" fails the invariant Float parse and becomes '1,000'; an
        /// empty or whitespace value is returned unchanged.
        /// </summary>
        private static string FormatSqlNumber(object value)
        {
            string text = string.Format("{0}", value);
            decimal number;
            if (string.IsNullOrWhiteSpace(text) || decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return text;
            return string.Format("'{0}'", EscapeSqlLiteral(value));
        }

        /// <summary>
        /// Fills request placeholders in query text by plain substring replacement, so the fixed
        /// names are replaced first and the detail keys after them; a detail key that is a prefix
        /// of a longer detail key can therefore hit it, depending on detail order.
        /// </summary>
        private void ReplaceString(ref string value, RequestTR templateView, IList<RequestDetailsTR> details)
        {
            // Text values are wrapped as N'...', e.g. CardCode A'B becomes N'A''B'; numeric and
            // code values are inserted without quotes.
            value = value.Replace("@CardCode", string.Format("N'{0}'", EscapeSqlLiteral(templateView.CardCode)));
            value = value.Replace("@ItemCode", string.Format("N'{0}'", EscapeSqlLiteral(templateView.ItemCode)));
            value = value.Replace("@DistNumber", string.Format("N'{0}'", EscapeSqlLiteral(templateView.DistNumber)));
            // Invariant culture keeps the decimal point as "." whatever the server culture is.
            value = value.Replace("@Weight", string.Format("{0}", templateView.Weight.ToString(CultureInfo.InvariantCulture)));
            value = value.Replace("@Quantity", string.Format("{0}", templateView.Quantity.ToString(CultureInfo.InvariantCulture)));
            value = value.Replace("@UoM", string.Format("{0}", templateView.UoM.ToString()));
            // When WhsCode or Branch is null, its placeholder is left in the text as written.
            if (templateView.WhsCode != null)
            {
                value = value.Replace("@WhsCode", string.Format("{0}", templateView.WhsCode.ToString()));
            }
            if (templateView.Branch != null)
            {
                value = value.Replace("@Branch", string.Format("{0}", templateView.Branch.ToString()));
            }
            value = value.Replace("@TransactionType", string.Format("N'{0}'", EscapeSqlLiteral(templateView.TransactionType)));
            value = value.Replace("@Requester", string.Format("N'{0}'", EscapeSqlLiteral(templateView.Requester)));
            value = value.Replace("@DocumentType", string.Format("N'{0}'", EscapeSqlLiteral(templateView.DocumentType)));
            value = value.Replace("@DocumentKey", string.Format("{0}", templateView.DocumentKey.ToString()));
            value = value.Replace("@DocumentSubKey", string.Format("{0}", templateView.DocumentSubKey.ToString()));
            value = value.Replace("@EmpID", string.Format("{0}", templateView.EmpID.ToString()));
            value = value.Replace("@UserSign", string.Format("{0}", templateView.UserSign.ToString()));
            if (details != null)
            {
                for (int i = 0; i < details.Count; i++)
                {
                    // "string" and "date" detail types are quoted with plain '...' and no N
                    // prefix; every other type goes through FormatSqlNumber.
                    if (details[i].PType.Equals("string", StringComparison.CurrentCultureIgnoreCase) || details[i].PType.Equals("date", StringComparison.CurrentCultureIgnoreCase))
                        value = value.Replace("@" + details[i].PKey, string.Format("'{0}'", EscapeSqlLiteral(details[i].PValue)));
                    else
                        value = value.Replace("@" + details[i].PKey, FormatSqlNumber(details[i].PValue));
                }
            }
            return;
        }

        private void ReplaceString(ref string value, ReportTemplatesViewTR templateView)
        {
            value = value.Replace("@CardCode", string.Format("N'{0}'", EscapeSqlLiteral(templateView.CardCode)));
            value = value.Replace("@CardGroup", string.Format("N'{0}'", EscapeSqlLiteral(templateView.CardGroup)));
            value = value.Replace("@CompanyDatabase", string.Format("N'{0}'", EscapeSqlLiteral(templateView.DatabaseName)));
            return;
        }

        /// <summary>
        /// Resolves every mapper row of the template's report into a name and value pair, running
        /// queries against the company database, and logs each row plus a summary step to the
        /// request's process log.
        /// </summary>
        private List<KeyValuePair<string, string>> getReportParameters(IDbService dbService, ReportTemplatesViewTR templateView, RequestTR requestTR)
        {
            // Mapper rows are read from the template's company database, filtered by U_DocCode
            // equal to the template's Report.
            List<ReportParameterMapperTR> reportprams =
                    dbService.GetObjectModels<ReportParameterMapperBM, ReportParameterMapperTR>(parameters: new DbParameters(databaseName: templateView.DatabaseName, new BaseParameters { Name = "U_DocCode", ParameterType = typeof(string), Value = templateView.Report })).Select(c => c.TDT).ToList();

            // Request details supply the extra @PKey placeholders; they are read with no database
            // name given.
            var requestdetails = dbService.GetObjectModels<RequestDetailsBM, RequestDetailsTR>(parameters: new DbParameters(new BaseParameters { Name = "RequestId", ParameterType = typeof(long), Value = requestTR.RequestId })).Select(d => d.TDT).ToList();

            List<KeyValuePair<string, string>> reportParameterLst = new List<KeyValuePair<string, string>>();

            var processSession = Core.ProcessLog.RequestProcessLog.For(requestTR.RequestId);
            var sw = Stopwatch.StartNew();
            int unresolved = 0;

            processSession.Step(Core.ProcessLog.ProcessPhase.Parameters,
                "Report parameters have been found",
                Core.ProcessLog.StepStatus.OK, RequestStepText.ParametersLoaded(reportprams.Count, templateView.Report));

            foreach (var item in reportprams)
            {
                // Starts as empty string, so a row that fails, has an unrecognised U_Type or names
                // an unknown predefined query still yields an empty value.
                object queryExecutionResult = string.Empty;
                Exception failure = null;
                string failedSql = null;
                try
                {
                    // A Number row uses U_Value as the value directly, with no query.
                    if (item.U_Type == "Number")
                    {
                        queryExecutionResult = item.U_Value;
                    }
                    else if (item.U_Type == "Parameter")
                    {
                        // If the key is not in PredefinedQueries, nothing runs and no failure is
                        // recorded, so the value stays empty and the step is logged as OK.
                        if (SingletonBaseClass<Core.Services.CoreFactory>.Instance.PredefinedQueries.ContainsKey(item.U_Value))
                        {
                            // {0} in the predefined query becomes the company database name;
                            // template placeholders are replaced before request ones, so @CardCode
                            // always takes the template's CardCode.
                            string execquery = string.Format(SingletonBaseClass<Core.Services.CoreFactory>.Instance.PredefinedQueries[item.U_Value], templateView.DatabaseName);
                            ReplaceString(ref execquery, templateView);
                            ReplaceString(ref execquery, requestTR, requestdetails);
                            try
                            {
                                queryExecutionResult = ExecuteParameterQuery(dbService, execquery, templateView.DatabaseName);
                                // The scalar is turned into text, and a null scalar becomes an
                                // empty string.
                                queryExecutionResult = queryExecutionResult != null ? queryExecutionResult.ToString() : string.Empty;
                            }
                            catch (Exception ex) { failure = ex; failedSql = execquery; }
                        }
                    }
                    else if (item.U_Type == "Sql")
                    {
                        // A Sql row uses U_Value itself as the query text, with the same
                        // placeholder replacement as a predefined query.
                        string execquery = item.U_Value;
                        ReplaceString(ref execquery, templateView);
                        ReplaceString(ref execquery, requestTR, requestdetails);
                        try
                        {
                            queryExecutionResult = ExecuteParameterQuery(dbService, execquery, templateView.DatabaseName);
                            queryExecutionResult = queryExecutionResult != null ? queryExecutionResult.ToString() : string.Empty;
                        }
                        catch (Exception ex) { failure = ex; failedSql = execquery; }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures outside query execution, such as placeholder replacement;
                    // failedSql stays null then, so the fault text carries no query.
                    failure = ex;
                }

                string stepName = ParameterFaultText.StepName(item.U_ParameterName, item.U_Type, item.U_Value);
                string valueNote = ParameterFaultText.Value(queryExecutionResult);
                if (failure != null)
                {
                    // Counts failed rows for the summary step; a failed row is still added below
                    // with its empty value.
                    unresolved++;
                    string faultText = ParameterFaultText.Describe(failedSql, failure, valueNote);
                    PrintingServiceLog.Instance.Logger.Warn(PrintingServiceLog.Instance.PrepareWarnStatement(faultText, stepName));
                    processSession.Step(Core.ProcessLog.ProcessPhase.Parameters,
                        "Resolving report parameters",
                        Core.ProcessLog.StepStatus.Warning,
                        RequestStepText.ParameterFailed(stepName, faultText));
                }
                else
                {
                    processSession.Step(Core.ProcessLog.ProcessPhase.Parameters,
                        "Resolving report parameters",
                        Core.ProcessLog.StepStatus.OK,
                        RequestStepText.ParameterResolved(stepName, valueNote));
                }

                // Only a Number row whose U_Value is null leaves this null, and that row is then
                // left out of the list.
                if (queryExecutionResult != null)
                    reportParameterLst.Add(new KeyValuePair<string, string>(item.U_ParameterName, queryExecutionResult.ToString()));
            }

            // The summary status comes from the count of unresolved rows, and the elapsed time
            // covers the whole loop.
            processSession.Step(Core.ProcessLog.ProcessPhase.Parameters,
                "Report parameters have been resolved",
                RequestStepText.ParametersResolvedStatus(unresolved),
                RequestStepText.ParametersResolved(reportprams.Count, unresolved),
                sw.Elapsed);

            return reportParameterLst;
        }

        /// <summary>
        /// Runs a query and returns its single scalar. For HANA the query runs as given through
        /// ODBC; otherwise it is prefixed with a USE of the company database and any ] in the name
        /// is doubled, e.g. Sales]X gives USE [Sales]]X];.
        /// </summary>
        private object ExecuteParameterQuery(IDbService dbService, string query, string dbname)
        {
            RawDataMapper rw;
            string queryText = string.Empty;
            if (SingletonBaseClass<Core.Profile.CurrentProfile>.Instance.DbType == "HANA")
            {
                queryText = query;
                rw = new RawOdbcDataMapper(dbService.Connection);
            }
            else
            {
                queryText = string.Format("USE [{0}]; {1}", dbname != null ? dbname.Replace("]", "]]") : null, query);
                rw = new RawSqlDataMapper(dbService.Connection);
            }
            return rw.ExecuteScalar(dbname, queryText);
        }

        /// <summary>
        /// Works on a new Email built from the given one; each of To, CC and Subject is filled from
        /// its query only when the direct value is empty and a query is set. The body is taken as
        /// given.
        /// </summary>
        private Email resolveQueriesEmail(IDbService dbService, string dbname, Email email)
        {
            Email emailbody = new Email(email);
            if (string.IsNullOrEmpty(emailbody.MTo) && !string.IsNullOrEmpty(emailbody.MToQuery))
            {
                emailbody.MTo = (string)ExecuteParameterQuery(dbService, emailbody.MToQuery, dbname);
            }
            if (string.IsNullOrEmpty(emailbody.MCC) && !string.IsNullOrEmpty(emailbody.MCCQuery))
            {
                emailbody.MCC = (string)ExecuteParameterQuery(dbService, emailbody.MCCQuery, dbname);
            }
            if (string.IsNullOrEmpty(emailbody.MSubject) && !string.IsNullOrEmpty(emailbody.MSubjectQuery))
            {
                emailbody.MSubject = (string)ExecuteParameterQuery(dbService, emailbody.MSubjectQuery, dbname);
            }
            return emailbody;
        }

        /// <summary>
        /// Quieries printer type in database
        /// </summary>
        /// <returns>True if printer is accepted type. Accepted types are Report (R) and Both (B)</returns>
        public bool QueryPrinter(IDbService dbService, string printerCode)
        {
            // Any exception is logged and the method then returns true, so the printer is treated
            // as accepted.
            try
            {
                // Only the first installed printer matching the code is checked.
                DbParameters parameters = new DbParameters(new BaseParameters { Name = "PrinterCode", ParameterType = typeof(string), Value = printerCode });
                var installedPrinters = dbService.GetObjectModels<InstalledPrinterBM, InstalledPrinterTR>(parameters);
                var installedPrinter = installedPrinters.FirstOrDefault();
                if (installedPrinter == null || installedPrinter.TDT == null)
                {
                    PrintingServiceLog.Instance.Logger.Info(string.Format("Printer was '{0}' not found", printerCode));
                    return false;
                }
                // Type R or B returns true; any other type code returns false.
                return installedPrinter.TDT.Type == "R" || installedPrinter.TDT.Type == "B";
            }
            catch (Exception ex)
            {
                PrintingServiceLog.Instance.Logger.Error(ex.Message);
                PrintingServiceLog.Instance.Logger.Error(ex.StackTrace);
            }
            return true;
        }

        /// <summary>
        /// Gets templates and prepares the result list for processing
        /// </summary>
        /// <param name="templates">List of templates from server</param>
        /// <param name="printercode">printer name selected in Xml or UI</param>
        /// <returns>List of results for templates and other parameters</returns>
        public IList<Core.Result> GeReporttResults(IDbService dbService, IList<ReportTemplatesViewTR> templates, string printercode, int requestid, RequestTR requestTR)
        {
            // Unlike GetResults, a template can be skipped here, so the output may be shorter than
            // the template list.
            IList<Core.Result> result = new List<Core.Result>();
            for (int i = 0; i < templates.Count; i++)
            {
                Email emailBM = null;
                EmailAccountTR account = null;
                // Email and account are prepared only when SendEmail is exactly "Y"; otherwise
                // both stay null in the Result.
                if (!string.IsNullOrEmpty(templates[i].SendEmail) && templates[i].SendEmail == "Y")
                {
                    emailBM = resolveQueriesEmail(dbService, templates[i].DatabaseName, new Email()
                    {
                        EmailAccount = templates[i].EmailAccount,
                        MTo = templates[i].MTo,
                        MToQuery = templates[i].MToQuery,
                        MCC = templates[i].MCC,
                        MCCQuery = templates[i].MCCQuery,
                        MSubject = templates[i].MSubject,
                        MSubjectQuery = templates[i].MSubjectQuery,
                        MBody = templates[i].MBody,
                        Enabled = templates[i].Enabled
                    });

                    // The account is read by ID equal to the template's EmailAccount; if no row
                    // matches, account stays null.
                    DbParameters parameters = new DbParameters(new BaseParameters { Name = "ID", ParameterType = typeof(int), Value = templates[i].EmailAccount });
                    account = dbService.GetObjectModels<EmailAccountBM, EmailAccountTR>(parameters).FirstOrDefault()?.TDT;
                    // The password is decrypted only when it is non-empty and differs from that
                    // fixed literal; otherwise it is kept as read.
                    if (account != null && !string.IsNullOrEmpty(account.Password) && account.Password != "!#zcthO")
                    {
                        account.Password = CryptorEngine.Decrypt(account.Password, true);
                    }
                }
                // Parameters are resolved, and their queries run, before the printer check, so a
                // template skipped below has still executed them.
                List<KeyValuePair<string, string>> reportParameterLst = getReportParameters(dbService, templates[i], requestTR);

                // Run parameters for reports carry only the request id.
                ParametersViewTR runpramsBM = new ParametersViewTR() { RequestId = requestid };
                // if printer code is provided
                if (templates[i].PrinterCode != null && !string.IsNullOrEmpty(templates[i].PrinterCode))
                {
                    // check if this printer is report printer and can be used
                    if (!QueryPrinter(dbService, templates[i].PrinterCode))
                    {
                        PrintingServiceLog.Instance.Logger.Trace(string.Format("Printer type {0} is not for Reporting", templates[i].PrinterCode));
                        continue;
                    }
                }
                // Report results carry no report file; the attach flag is true only when
                // AttachPDFToReqDoc is "Y".
                result.Add(
                    new Core.Result(
                        templates[i].Report,
                        templates[i].PrinterCode,
                        null,
                        (RunParametersTR)runpramsBM,
                        account,
                        emailBM,
                        templates[i].AttachPDFToReqDoc != null && templates[i].AttachPDFToReqDoc == "Y",
                        reportParameterLst
                    )
                );
            }
            return result;
        }

        /// <summary>
        /// Same as the two-argument GetTemplates but passes selectedTemplate on to the template
        /// checker.
        /// </summary>
        public IList<TemplatesViewTR> GetTemplates<T>(IDbService dbService, RequestBM requestBM, string selectedTemplate) where T : BaseTR
        {
            return itemplatechecker.GetTemplates<TemplatesViewTR>(dbService, requestBM, selectedTemplate);
        }
    }
}
