/*
 * Plain result records for generated reports. Each record holds the template, printer, report file
 * and run parameters of one output, or an error flag with a message. ResultReport carries the
 * basic fields, and Result adds the company database, email data, report parameters and a flag to
 * attach a PDF to the requested document. Neither class validates its fields. The constructors
 * only choose which fields are set.
 */
using CylaLia.LabelPrinting.API;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database.Models;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Core
{
    public class ResultReport
    {
        public string TemplateCode;
        public string PrinterCode;        
        public ReportFileTR ReportFile;
        public bool Error;
        public string ErrorMessage;
        public RunParametersTR RunParameters;


        /// <summary>
        /// Success constructor: Error stays false by default and ErrorMessage stays null.
        /// </summary>
        public ResultReport(string templatecode, string printer, ReportFileTR report, RunParametersTR rp)
        {
            this.TemplateCode = templatecode;
            this.PrinterCode = printer;
            this.ReportFile = report;
            this.RunParameters = rp;
        }

        /// <summary>
        /// Error constructor: only the flag and message are set, so the template, printer, report
        /// file and RunParameters stay null.
        /// </summary>
        public ResultReport(string errormessage)
        {
            this.Error = true;
            this.ErrorMessage = errormessage;
        }

        /// <summary>
        /// The rp argument is stored in RunParameters on this error result.
        /// </summary>
        public ResultReport(string errormessage, RunParametersTR rp)
        {
            this.Error = true;
            this.ErrorMessage = errormessage;
            this.RunParameters = rp;
        }
        
        /// <summary>
        /// Leaves every field at its default, so Error is false until set.
        /// </summary>
        public ResultReport()
        { }
    }


    public class Result
    {
        public string CompanyDBName;
        public string TemplateCode;
        public string PrinterCode;
        public ReportFileTR ReportFile;
        public bool Error;
        public string ErrorMessage;
        public RunParametersTR RunParameters;
        public EmailAccountTR EmailAccount;
        public Email Email;
        public List<KeyValuePair<string, string>> ReportParameters;
        public bool AttachPDFToRequestedDocument;
        /// <summary>
        /// Leaves the email data, ReportParameters and CompanyDBName null and
        /// AttachPDFToRequestedDocument false.
        /// </summary>
        public Result(string templatecode, string printer, ReportFileTR report, RunParametersTR rp)
        {
            this.TemplateCode = templatecode;
            this.PrinterCode = printer;
            this.ReportFile = report;
            this.RunParameters = rp;
        }
        /// <summary>
        /// CompanyDBName is not set by any constructor and must be assigned afterwards.
        /// </summary>
        public Result(string templatecode, string printer, ReportFileTR report, RunParametersTR rp, EmailAccountTR emailAccount, Email email, bool attachPDFToRequestedDocument , List<KeyValuePair<string, string>> repPar)
        {
            this.TemplateCode = templatecode;
            this.PrinterCode = printer;
            this.ReportFile = report;
            this.RunParameters = rp;
            this.ReportParameters = repPar;
            this.Email = email;
            this.EmailAccount = emailAccount;
            this.AttachPDFToRequestedDocument = attachPDFToRequestedDocument;
        }

        /// <summary>
        /// Sets only the error flag and message; every other field keeps its default.
        /// </summary>
        public Result(string errormessage)
        {
            this.Error = true;
            this.ErrorMessage = errormessage;
        }

        /// <summary>
        /// As with ResultReport, rp is stored in RunParameters.
        /// </summary>
        public Result(string errormessage, RunParametersTR rp)
        {
            this.Error = true;
            this.ErrorMessage = errormessage;
            this.RunParameters = rp;
        }

        public Result()
        { }


    }
}
