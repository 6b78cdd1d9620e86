/*
 * Exposes an ASP.NET Web API controller that queues label print requests as database rows, reports
 * their status, parameters and error logs, lets clients retry, regenerate or reprint them, and
 * serves report files from three fixed folders. Most data methods get their database service from
 * the DBServiceFactory singleton and log failures through the PrintingServiceLog singleton. On
 * failure they usually return an empty, null, false, -1 or "Error" result instead of throwing.
 * Print requests flow from query values or a RequestModel body into one RequestTR row plus
 * RequestDetailsBM rows, which RequestBM writes. RenegerateLabel rebuilds a stored request with
 * GetRequestToModel and sends it through the body-based Print as a new row, while ReprintLabel
 * rewrites the status columns of the existing row.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Models.BaseModels;
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.API.Services;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.ProcessLog;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.WebApi.Tools;
using CylaLia.LabelPrinting.WebApiData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;
using NLog;

namespace CylaLia.LabelPrinting.WebApi.Controllers
{
    /// <summary>
    /// Apart from the three folder paths set in the constructor, the controller keeps no instance
    /// state. Every action reads and writes through the shared singletons, so nothing carries over
    /// between calls except what is stored in the database, in the process log, or in the static
    /// SAPAdmin.DB and log members.
    /// </summary>
    public class LabelPrintController : ApiController
    {
        /// <summary>
        /// First folder Download searches. It sits under the Program Files folder that matches the
        /// bitness of the running process.
        /// </summary>
        private readonly string _reportsDirectory;
        /// <summary>
        /// Second folder Download searches, under the machine-wide common application data folder.
        /// </summary>
        private readonly string _reportsSAPDirectory;
        /// <summary>
        /// Third folder Download searches, one level below the second folder, so a name found in
        /// the second folder is never looked for here.
        /// </summary>
        private readonly string _pdfSAPDirectory;

        /// <summary>
        /// The paths are only composed here and no folder is checked or created. A missing folder
        /// simply means File.Exists fails in Download and the search moves on.
        /// </summary>
        public LabelPrintController()
        {
            // A 32-bit process on 64-bit Windows gets ProgramFilesX86 here, so the same install is
            // found whichever bitness the host runs with.
            _reportsDirectory = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.Is64BitProcess ? System.Environment.SpecialFolder.ProgramFiles : System.Environment.SpecialFolder.ProgramFilesX86), "CylaLia", "CylaLia LabelPrinting", "Reports");
            _reportsSAPDirectory = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "CylaLia", "CT Label Printing", "Reports");
            _pdfSAPDirectory = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "CylaLia", "CT Label Printing", "Reports", "Crystal");
        }

        /// <summary>
        /// Returns the first file found with the cleaned name, searching the three folders in a
        /// fixed order, as an attachment download; it returns 404 when none of them has it.
        /// </summary>
        [HttpGet]
        public IHttpActionResult Download([FromUri] string fileIdentifier)
        {
            // Strips every character that is not an ASCII letter, digit, underscore or dot, so
            // folder separators cannot reach Path.Combine. For example "..\a b.pdf" becomes
            // "..ab.pdf". A name that is stripped to "" combines to the folder itself, which
            // File.Exists reports as false.
            var safeFileName = Regex.Replace(fileIdentifier, "[^a-zA-Z0-9_.]", "");

            // Stays empty when no folder holds the file, and the check below then sends NotFound.
            string file = string.Empty;
            string filePath = System.IO.Path.Combine(_reportsDirectory, safeFileName);

            // The folder order matters: a name present in more than one folder is always served
            // from the earliest one in this chain.
            if (System.IO.File.Exists(filePath))
            {
                file = filePath;
            }
            else
            {
                filePath = System.IO.Path.Combine(_reportsSAPDirectory, safeFileName);
                if (System.IO.File.Exists(filePath))
                {
                    file = filePath;
                }
                else
                {
                    filePath = System.IO.Path.Combine(_pdfSAPDirectory, safeFileName);
                    if (System.IO.File.Exists(filePath))
                    {
                        file = filePath;
                    }
                }
            }

            // File.Exists returns false for the empty string, which covers the case where no
            // folder matched.
            if (!System.IO.File.Exists(file)) return this.NotFound();
            var fileInfo = new System.IO.FileInfo(file);

            // The MIME type comes only from the extension, using the ASP.NET mapping table;
            // extensions it does not know map to application/octet-stream.
            var mimeType = System.Web.MimeMapping.GetMimeMapping(System.IO.Path.GetExtension(fileInfo.Name));

            // The file is opened for reading and handed to StreamContent, which streams it into
            // the response rather than loading it into memory first.
            HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.OK) { Content = new StreamContent(System.IO.File.OpenRead(fileInfo.FullName)) };
            // The download name is the name as found on disk, not the raw identifier the client
            // sent.
            response.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment") { FileName = fileInfo.Name };
            response.Content.Headers.ContentType = new MediaTypeHeaderValue(mimeType);
            return this.ResponseMessage(response);
        }

        /// <summary>
        /// Returns the names of all installed printers from the database, or an empty list if the
        /// query fails.
        /// </summary>
        [HttpGet]
        public List<string> GetAvailablePrinters()
        {
            object lockingObject = new object();
            List<string> availablePrinters = new List<string>();
            try
            {
                var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                // An empty DbParameters adds no filter, so every installed printer row is read.
                IList<InstalledPrinterTR> installedPrinters = dbService.GetObjects<InstalledPrinterTR>(new CylaLia.LabelPrinting.Core.Database.DataStructure.DbParameters());

                // Names are projected as they are; duplicates and nulls stay in the list.
                availablePrinters = installedPrinters.Select(p => p.PrinterName).ToList();
            }
            catch (Exception e)
            {
                // The error is only logged; the caller cannot tell a failure from an empty table.
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e), $"WebApi - Error while getting available printers");
            }

            return availablePrinters;
        }

        /// <summary>
        /// Get installed printers
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public Dictionary<string, string> GetPrinters()
        {
            object lockingObject = new object();
            Dictionary<string, string> availablePrinters = new Dictionary<string, string>();
            try
            {
                var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                IList<InstalledPrinterTR> installedPrinters = dbService.GetObjects<InstalledPrinterTR>(new CylaLia.LabelPrinting.Core.Database.DataStructure.DbParameters());

                // ToDictionary throws on a null or repeated PrinterCode. The catch then logs it
                // and the caller receives an empty dictionary instead of a partial one.
                availablePrinters = installedPrinters.ToDictionary(i => i.PrinterCode, i => i.PrinterName);
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e), $"WebApi - Error while getting available printers");
            }

            return availablePrinters;
        }

        /// <summary>
        /// Get licensed printers
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public Dictionary<string, string> GetLicensedPrinters()
        {
            object lockingObject = new object();
            Dictionary<string, string> availablePrinters = new Dictionary<string, string>();
            try
            {
                var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                IList<InstalledPrinterTR> installedPrinters = dbService.GetObjects<InstalledPrinterTR>(new CylaLia.LabelPrinting.Core.Database.DataStructure.DbParameters());

                // Licensed printer codes come from the LazyValuesClass singleton. A null list
                // would make Contains throw below, and the catch turns that into an empty
                // dictionary.
                List<string> printersLicensedFromLazy = SingletonBaseClass<LazyValuesClass>.Instance.getPrintersLicensed();

                // Only installed printers whose code is in the licensed list are kept, and the
                // match ignores case. For example a licensed "prn01" matches an installed "PRN01".
                // As in GetPrinters, a repeated code makes the whole result empty.
                availablePrinters = installedPrinters.Where(e => printersLicensedFromLazy.Contains(e.PrinterCode, StringComparer.InvariantCultureIgnoreCase)).ToDictionary(i => i.PrinterCode, i => i.PrinterName);
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e), $"WebApi - Error while getting available licensed printers");
            }

            return availablePrinters;
        }

        /// <summary>
        /// Query-string overload that accepts GET and POST. It URL-decodes most values, stores the
        /// request with Status "I" and returns true once the row is added, or false on any error.
        /// Web API chooses between the Print overloads by the parameters each request supplies.
        /// </summary>
        [HttpGet]
        [HttpPost]
        public bool Print(string companyDB, string printer, string transactionType, string requester, int empID, int userSign, string docType, int docKey, int docSubKey, string cardCode, string distNumber, string header, string itemCode, double quantity, string uom, double weight, string remarks, IEnumerable<DictionaryKeyValue> dynamicParameters)
        {
            try
            {
                IDbService dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                List<RequestDetailsBM> details = new List<RequestDetailsBM>();
                // With no dynamic parameters the request is stored without detail rows.
                if (dynamicParameters != null)
                {
                    // Each key/value/type triple becomes one detail model. The key is stored as
                    // sent, while the value and the type are URL-decoded, so "a%20b" is stored as
                    // "a b".
                    for (int i = 0; i < dynamicParameters.Count(); i++)
                    {
                        RequestDetailsBM detailBM = new RequestDetailsBM(dbService, new RequestDetailsTR());
                        detailBM.TDT.PKey = dynamicParameters.ElementAt(i).ParameterKey;
                        detailBM.TDT.PValue = WebUtility.UrlDecode(dynamicParameters.ElementAt(i).ParameterValue);
                        detailBM.TDT.PType = WebUtility.UrlDecode(dynamicParameters.ElementAt(i).ParameterType);
                        details.Add(detailBM);
                    }
                }

                // Both start at zero, which is what gets stored when a conversion below fails.
                decimal qnty = default(decimal);
                decimal wght = default(decimal);

                try
                {
                    // Convert.ToDecimal throws OverflowException for NaN, infinity or values
                    // outside the decimal range, for example 1e30. The empty catch then leaves the
                    // quantity at 0 rather than rejecting the request.
                    qnty = Convert.ToDecimal(quantity);
                }
                catch
                { }
                try
                {
                    wght = Convert.ToDecimal(weight);
                }
                catch { }

                // Every string except Remarks is decoded with WebUtility.UrlDecode, which also
                // turns "+" into a space. The timestamp is the server's local time. Status "I"
                // differs from the "C" that the body-based overloads write.
                RequestTR printData = new RequestTR()
                {
                    CompanyDatabase = WebUtility.UrlDecode(companyDB),
                    Printer = WebUtility.UrlDecode(printer),
                    TransactionType = WebUtility.UrlDecode(transactionType),
                    Requester = WebUtility.UrlDecode(requester),
                    EmpID = empID,
                    UserSign = userSign,
                    DocumentType = WebUtility.UrlDecode(docType),
                    DocumentKey = docKey,
                    DocumentSubKey = docSubKey,
                    Remarks = remarks,
                    Status = "I",
                    DistNumber = WebUtility.UrlDecode(distNumber),
                    Header = WebUtility.UrlDecode(header),
                    ItemCode = WebUtility.UrlDecode(itemCode),
                    CardCode = WebUtility.UrlDecode(cardCode),
                    Quantity = qnty,
                    UoM = WebUtility.UrlDecode(uom),
                    Weight = wght,
                    DateTime = DateTime.Now,
                };
                // RequestBM receives the row and its detail models together and writes them with
                // Add. No id is returned, so the caller only learns success or failure.
                RequestBM request = new RequestBM(dbService, printData, details);
                request.Add();
                return true;
            }
            catch (Exception e)
            {
                // Any failure, including one inside Add, is logged and reported only as false.
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e), $"WebApi - Error while inserting a request");
                return false;
            }
        }

        /// <summary>
        /// POST-only variant that adds warehouse code and branch, which are decoded like the other
        /// strings. Otherwise the flow and the result match the overload above.
        /// </summary>
        [HttpPost]
        public bool Print(string companyDB, string printer, string transactionType, string requester, int empID, int userSign, string docType, int docKey, int docSubKey, string cardCode, string distNumber, string header, string itemCode, double quantity, string uom, double weight, string remarks, string whsCode, string branch, IEnumerable<DictionaryKeyValue> dynamicParameters)
        {
            try
            {
                IDbService dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                List<RequestDetailsBM> details = new List<RequestDetailsBM>();
                if (dynamicParameters != null)
                {
                    for (int i = 0; i < dynamicParameters.Count(); i++)
                    {
                        RequestDetailsBM detailBM = new RequestDetailsBM(dbService, new RequestDetailsTR());
                        detailBM.TDT.PKey = dynamicParameters.ElementAt(i).ParameterKey;
                        detailBM.TDT.PValue = WebUtility.UrlDecode(dynamicParameters.ElementAt(i).ParameterValue);
                        detailBM.TDT.PType = WebUtility.UrlDecode(dynamicParameters.ElementAt(i).ParameterType);
                        details.Add(detailBM);
                    }
                }

                decimal qnty = default(decimal);
                decimal wght = default(decimal);

                // Same overflow handling as above: an unrepresentable quantity or weight is stored
                // as 0.
                try
                {
                    qnty = Convert.ToDecimal(quantity);
                }
                catch
                { }
                try
                {
                    wght = Convert.ToDecimal(weight);
                }
                catch { }

                RequestTR printData = new RequestTR()
                {
                    CompanyDatabase = WebUtility.UrlDecode(companyDB),
                    Printer = WebUtility.UrlDecode(printer),
                    TransactionType = WebUtility.UrlDecode(transactionType),
                    Requester = WebUtility.UrlDecode(requester),
                    EmpID = empID,
                    UserSign = userSign,
                    DocumentType = WebUtility.UrlDecode(docType),
                    DocumentKey = docKey,
                    DocumentSubKey = docSubKey,
                    Remarks = remarks,
                    Status = "I",
                    DistNumber = WebUtility.UrlDecode(distNumber),
                    Header = WebUtility.UrlDecode(header),
                    ItemCode = WebUtility.UrlDecode(itemCode),
                    CardCode = WebUtility.UrlDecode(cardCode),
                    Quantity = qnty,
                    UoM = WebUtility.UrlDecode(uom),
                    Weight = wght,
                    DateTime = DateTime.Now,
                    WhsCode = WebUtility.UrlDecode(whsCode),
                    Branch = WebUtility.UrlDecode(branch),
                };
                // Writes the row with its details. As in the overload above, the new id is not
                // returned.
                RequestBM request = new RequestBM(dbService, printData, details);
                request.Add();
                return true;
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e), $"WebApi - Error while inserting a request");
                return false;
            }
        }

        /// <summary>
        /// Print and resolve using PUT method.
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [HttpPut]
        public Int64 Print([FromBody] RequestModel model)
        {
            // Body-based overload for POST and PUT. It stores the model values without URL
            // decoding, sets Status and ReportStatus to "C", and returns the id that AddWithRet
            // gives back, or -1 on failure. RenegerateLabel also sends its rebuilt requests
            // through here.
            try
            {
                IDbService dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                List<RequestDetailsBM> details = new List<RequestDetailsBM>();
                // A null body makes this line throw, and the outer catch turns that into -1.
                if (model.dynamicParameters != null)
                {
                    // Unlike the query-string overloads, the detail values and types are copied
                    // verbatim, because a JSON body arrives already decoded.
                    for (int i = 0; i < model.dynamicParameters.Count(); i++)
                    {
                        RequestDetailsBM detailBM = new RequestDetailsBM(dbService, new RequestDetailsTR());
                        detailBM.TDT.PKey = model.dynamicParameters.ElementAt(i).ParameterKey;
                        detailBM.TDT.PValue = model.dynamicParameters.ElementAt(i).ParameterValue;
                        detailBM.TDT.PType = model.dynamicParameters.ElementAt(i).ParameterType;
                        details.Add(detailBM);
                    }
                }

                decimal qnty = default(decimal);
                decimal wght = default(decimal);

                // A conversion failure leaves the value at 0 here as well.
                try
                {
                    qnty = Convert.ToDecimal(model.quantity);
                }
                catch
                { }
                try
                {
                    wght = Convert.ToDecimal(model.weight);
                }
                catch { }

                // Both status columns start at "C"; RetryRequest writes the same pair when it
                // resets a request.
                RequestTR printData = new RequestTR()
                {
                    CompanyDatabase = model.companyDB,
                    Printer = model.printer,
                    TransactionType = model.transactionType,
                    Requester = model.requester,
                    EmpID = model.empID,
                    UserSign = model.userSign,
                    DocumentType = model.docType,
                    DocumentKey = model.docKey,
                    DocumentSubKey = model.docSubKey,
                    Remarks = model.remarks,
                    Status = "C",
                    ReportStatus = "C",
                    DistNumber = model.distNumber,
                    Header = model.header,
                    ItemCode = model.itemCode,
                    CardCode = model.cardCode,
                    Quantity = qnty,
                    UoM = model.uom,
                    Weight = wght,
                    DateTime = DateTime.Now,
                    WhsCode = model.whsCode,
                    Branch = model.branch,
                };
                RequestBM request = new RequestBM(dbService, printData, details);
                // The id from AddWithRet is passed straight back; callers use it with the
                // requestID-based actions below.
                return request.AddWithRet();
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e), $"WebApi - Error while inserting a request");
                // -1 is the failure sentinel. RenegerateLabel passes it on unchanged.
                return -1;
            }
        }

        /// <summary>
        /// PUT on a fixed route. It maps the body exactly like the body-based Print, but returns
        /// the new id as JSON content, and on failure returns an error response built by
        /// Utilities.GetErrorResponse instead of -1.
        /// </summary>
        [HttpPut]
        [Route("api/LabelPrint/InsertRequest")]
        public HttpResponseMessage InsertRequest(RequestModel model)
        {
            // Starts as 200 OK and is replaced only in the catch block.
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            try
            {
                IDbService dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                List<RequestDetailsBM> details = new List<RequestDetailsBM>();
                // A null model throws here and ends in the error response below.
                if (model.dynamicParameters != null)
                {
                    for (int i = 0; i < model.dynamicParameters.Count(); i++)
                    {
                        RequestDetailsBM detailBM = new RequestDetailsBM(dbService, new RequestDetailsTR());
                        detailBM.TDT.PKey = model.dynamicParameters.ElementAt(i).ParameterKey;
                        detailBM.TDT.PValue = model.dynamicParameters.ElementAt(i).ParameterValue;
                        detailBM.TDT.PType = model.dynamicParameters.ElementAt(i).ParameterType;
                        details.Add(detailBM);
                    }
                }

                decimal qnty = default(decimal);
                decimal wght = default(decimal);

                // Overflowing or non-numeric values fall back to 0, as in Print.
                try
                {
                    qnty = Convert.ToDecimal(model.quantity);
                }
                catch
                { }
                try
                {
                    wght = Convert.ToDecimal(model.weight);
                }
                catch { }

                RequestTR printData = new RequestTR()
                {
                    CompanyDatabase = model.companyDB,
                    Printer = model.printer,
                    TransactionType = model.transactionType,
                    Requester = model.requester,
                    EmpID = model.empID,
                    UserSign = model.userSign,
                    DocumentType = model.docType,
                    DocumentKey = model.docKey,
                    DocumentSubKey = model.docSubKey,
                    Remarks = model.remarks,
                    Status = "C",
                    ReportStatus = "C",
                    DistNumber = model.distNumber,
                    Header = model.header,
                    ItemCode = model.itemCode,
                    CardCode = model.cardCode,
                    Quantity = qnty,
                    UoM = model.uom,
                    Weight = wght,
                    DateTime = DateTime.Now,
                    WhsCode = model.whsCode,
                    Branch = model.branch,
                };
                RequestBM request = new RequestBM(dbService, printData, details);

                // The id is serialized with the JSON formatter, so an id of 42 is sent as the bare
                // body 42.
                result.Content = new ObjectContent<Int64>(request.AddWithRet(), new System.Net.Http.Formatting.JsonMediaTypeFormatter());

                return result;
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e), $"WebApi - Error while inserting a request");
                // The 200 response built above is discarded and the error response is returned in
                // its place.
                result = Tools.Utilities.GetErrorResponse($"WebApi - Error while inserting a request");
                return result;
            }
        }

        /// <summary>
        /// Check request status.
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public string CheckRequestStatus(int requestID)
        {
            // Returns the stored Status of one request, or an empty string when the lookup fails.
            string result = string.Empty;
            object lockingObject = new object();
            try
            {
                var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                // Request lookups in this controller share this filter shape: a single "RequestId"
                // parameter carrying the numeric id.
                RequestTR rTR = dbService.GetObject<RequestTR>(new CylaLia.LabelPrinting.Core.Database.DataStructure.DbParameters(new BaseParameters()
                {
                    Name = "RequestId",
                    ParameterType = typeof(string),
                    Value = requestID,
                }));

                // If the lookup yields null, reading Status throws, and the catch leaves the
                // result as the empty string.
                result = rTR.Status;
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e), $"WebApi - Error while checking request status");
            }

            return result;
        }

        /// <summary>
        /// Resets a finished request so it is processed again. It returns "OK" after the reset, a
        /// "CannotRetry..." code for statuses that may not be retried, or "Error" on failure.
        /// </summary>
        [HttpGet]
        public string RetryRequest(int requestID)
        {
            string result = string.Empty;
            object lockingObject = new object();
            try
            {
                var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                RequestTR rTR = dbService.GetObject<RequestTR>(new CylaLia.LabelPrinting.Core.Database.DataStructure.DbParameters(new BaseParameters()
                {
                    Name = "RequestId",
                    ParameterType = typeof(string),
                    Value = requestID,
                }));

                // The checks run in order, and each returns early. "F", "C", "P" and "PE" each map
                // to their own refusal code, and any other status, including null, falls through
                // to the reset.
                if (rTR.Status == "F")
                {
                    result = "CannotRetrySuccess";
                    return result;
                }
                if (rTR.Status == "C")
                {
                    result = "CannotRetryNew";
                    return result;
                }
                if (rTR.Status == "P" || rTR.Status == "PE")
                {
                    result = "CannotRetryProcessed";
                    return result;
                }
                else
                {
                    // Both status columns return to "C", the value the body-based Print uses for
                    // new rows, and old remarks are cleared.
                    rTR.Status = "C";
                    rTR.ReportStatus = "C";
                    rTR.Remarks = "";
                    // The whole row is written back, unlike ReprintLabel, which updates named
                    // columns one by one.
                    dbService.Update(rTR);
                    result = "OK";
                }
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e), $"WebApi - Error while retry");
                // A missing request also ends here, because reading Status on a null row throws.
                result = "Error";
            }

            return result;
        }

        /// <summary>
        /// Get Label Printing parameters
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public List<Dictionary<string, string>> GetPrintingParameters(int requestID)
        {
            // Builds one dictionary per run-parameter row: every field of that row as text,
            // followed by all detail key/value pairs of the request. It returns null on failure.
            string result = string.Empty;
            object lockingObject = new object();
            try
            {
                var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                // A request may have several run-parameter rows, and each produces its own
                // dictionary.
                IList<RunParametersTR> rTR = dbService.GetObjects<RunParametersTR>(new CylaLia.LabelPrinting.Core.Database.DataStructure.DbParameters(new BaseParameters()
                {
                    Name = "RequestId",
                    ParameterType = typeof(string),
                    Value = requestID,
                }));

                // Detail rows are read once and merged into every dictionary built below.
                IList<RequestDetailsTR> rDTR = dbService.GetObjects<RequestDetailsTR>(new CylaLia.LabelPrinting.Core.Database.DataStructure.DbParameters(new BaseParameters()
                {
                    Name = "RequestId",
                    ParameterType = typeof(string),
                    Value = requestID,
                }));

                List<Dictionary<string, string>> resultDictionaryList = new List<Dictionary<string, string>>();

                // The flags include private and static fields, so backing fields are reported as
                // well as public ones.
                BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                List<string> allPropertiesName = typeof(RunParametersTR).GetFields(flags).Select(field => field.Name).ToList();
                var fields = typeof(RunParametersTR).GetFields(flags);
                foreach (RunParametersTR r in rTR)
                {
                    Dictionary<string, string> resultDictionary = new Dictionary<string, string>();

                    for (int i = 0; i < fields.Length; i++)
                    {
                        try
                        {
                            // GetValue ignores the target object for static fields. A null value
                            // makes the dynamic ToString call throw, so null fields are silently
                            // left out of the dictionary.
                            object val = fields[i].GetValue(r);
                            string vall = ((dynamic)val).ToString();
                            // Underscores are removed from the key, so a field "_value" is
                            // reported as "value". If two fields reduce to the same key, Add
                            // throws for the second one and only the first is kept.
                            string fieldName = fields[i].Name.Replace("_", "");

                            resultDictionary.Add(fieldName, vall);
                        }
                        catch (Exception e)
                        {
                            // something went wrong
                        }
                    }

                    // A detail key equal to a field key, or repeated among the details, makes Add
                    // throw outside the inner try. The outer catch then returns null for the whole
                    // call.
                    foreach (RequestDetailsTR rt in rDTR)
                    {
                        resultDictionary.Add(rt.PKey, rt.PValue);
                    }

                    resultDictionaryList.Add(resultDictionary);
                }

                return resultDictionaryList;
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e), $"WebApi - Error while getting printing parameters");
            }

            // Reached only after the catch has logged the error.
            return null;
        }

        /// <summary>
        /// Retrieve error logs
        /// </summary>
        /// <param name="requestID"></param>
        /// <returns></returns>
        [HttpGet]
        public List<Dictionary<string, string>> GetRequestErrorLogs(int requestID)
        {
            // Returns one dictionary per error log row, with six fixed keys, or null on failure.
            List<Dictionary<string, string>> resultDictionaryList = new List<Dictionary<string, string>>();
            try
            {
                var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                IList<ErrorLogTR> errorLogTR = dbService.GetObjects<ErrorLogTR>(new CylaLia.LabelPrinting.Core.Database.DataStructure.DbParameters(new BaseParameters()
                {
                    Name = "RequestId",
                    ParameterType = typeof(string),
                    Value = requestID,
                }));

                foreach (ErrorLogTR err in errorLogTR)
                {
                    Dictionary<string, string> resultDictionary = new Dictionary<string, string>();
                    // Each value is converted with ToString. A null member throws, which drops the
                    // whole result to null rather than skipping one row.
                    resultDictionary.Add("RequestID", err.RequestId.ToString());
                    resultDictionary.Add("ErrorKey", err.ErrorKey.ToString());
                    resultDictionary.Add("Instance", err.Instance.ToString());
                    resultDictionary.Add("Localization", err.Localization.ToString());
                    resultDictionary.Add("DateTime", err.DateTime.ToString());
                    resultDictionary.Add("Message", err.Message.ToString());

                    resultDictionaryList.Add(resultDictionary);
                }

                return resultDictionaryList;
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e), $"WebApi - Error while getting printing error logs");
            }

            return null;
        }

        /// <summary>
        /// Returns the detailed process log steps for a single request.
        /// </summary>
        [HttpGet]
        public IHttpActionResult GetRequestSteps(long requestId, string date = null, string format = "json")
        {
            // Validates in order (id, format, date, then that the request exists) before reading
            // the process log. It returns JSON, or a CSV attachment when format is "csv".
            try
            {
                // Zero and negative ids are rejected before any database access.
                if (requestId <= 0)
                {
                    return BadRequest("requestId has to be a positive integer.");
                }

                // "csv" in any letter case selects CSV. A null or empty format falls through as
                // JSON, while any other value, such as "xml", gets a 400 response.
                bool csv = "csv".Equals(format, StringComparison.OrdinalIgnoreCase);
                if (!csv && !string.IsNullOrEmpty(format) && !"json".Equals(format, StringComparison.OrdinalIgnoreCase))
                {
                    return BadRequest("format has to be json or csv.");
                }

                DateTime requestDate = default(DateTime);
                // The date is optional. When given, it must parse with
                // RequestStepsService.TryParseDate, or the caller gets a 400 response.
                bool hasDate = !string.IsNullOrEmpty(date);
                if (hasDate && !RequestStepsService.TryParseDate(date, out requestDate))
                {
                    return BadRequest("date has to be given as yyyy-MM-dd.");
                }

                var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                RequestTR requestTR = dbService.GetObject<RequestTR>(new CylaLia.LabelPrinting.Core.Database.DataStructure.DbParameters(new BaseParameters()
                {
                    Name = "RequestId",
                    ParameterType = typeof(string),
                    Value = requestId,
                }));

                // A null row or a row with id 0 means the request does not exist, so the caller
                // gets 404 before the log is touched.
                if (requestTR == null || requestTR.RequestId == 0)
                {
                    return NotFound();
                }

                // The log folder is resolved from application settings on every call, and a new
                // reader and service are built each time.
                var service = new RequestStepsService(new ProcessLogReader(ProcessLogSettings.FromAppSettings().ResolveDirectory()));
                // The stored request timestamp is always passed. The explicit date is passed only
                // when one was given, and null otherwise.
                RequestStepsResponse response = service.Get(requestId, requestTR.DateTime, hasDate ? (DateTime?)requestDate : null);

                if (!csv)
                {
                    // JSON responses go through content negotiation via Ok.
                    return Ok(response);
                }

                // CSV is built as bytes by RequestStepsService, sent as UTF-8 text/csv and named
                // after the id. For example, request 42 downloads as "RequestProcessing_42.csv".
                HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK)
                {
                    Content = new ByteArrayContent(RequestStepsService.ToCsvBytes(response)),
                };

                result.Content.Headers.ContentType = new MediaTypeHeaderValue("text/csv")
                {
                    CharSet = "utf-8",
                };

                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment")
                {
                    FileName = string.Format("RequestProcessing_{0}.csv", requestId),
                };

                return ResponseMessage(result);
            }
            catch (Exception e)
            {
                // The id is included in the logged message, and the client receives a bare 500
                // response.
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e, $"WebApi - Error while getting the process log of request {requestId}"));
                return InternalServerError();
            }
        }

        /// <summary>
        /// Searches the detailed process log for a request id range and/or a date range.
        /// </summary>
        [HttpGet]
        public IHttpActionResult SearchRequestSteps(string requestIdFrom = null, string requestIdTo = null, string dateFrom = null, string dateTo = null, string format = "json")
        {
            // Searches the process log by an id range, a date range or both, after checking the
            // format, the number and date parsing, and that at least one bound is present.
            try
            {
                // The format rules match GetRequestSteps: null or empty means JSON.
                bool csv = "csv".Equals(format, StringComparison.OrdinalIgnoreCase);
                if (!csv && !string.IsNullOrEmpty(format) && !"json".Equals(format, StringComparison.OrdinalIgnoreCase))
                {
                    return BadRequest("format has to be json or csv.");
                }

                long? idFrom;
                long? idTo;
                // SearchRange.TryIds parses both bounds. A bound that is present but not a number
                // gives a 400 response, and a missing bound stays null.
                if (!SearchRange.TryIds(requestIdFrom, requestIdTo, out idFrom, out idTo))
                {
                    return BadRequest("requestIdFrom and requestIdTo have to be numbers.");
                }

                DateTime? start;
                DateTime? end;
                // Dates are parsed the same way, and an absent date stays null.
                if (!SearchRange.TryDates(dateFrom, dateTo, out start, out end))
                {
                    return BadRequest("dateFrom and dateTo have to be given as yyyy-MM-dd.");
                }

                // Any single bound is enough, so a request with only dateTo passes this check.
                if (!idFrom.HasValue && !idTo.HasValue && !start.HasValue && !end.HasValue)
                {
                    return BadRequest("give a request id, a date, or both.");
                }

                var service = new RequestStepsService(new ProcessLogReader(ProcessLogSettings.FromAppSettings().ResolveDirectory()));
                // Search takes the dates before the ids, which is the reverse of this action's
                // parameter order.
                RequestStepsSearchResponse response = service.Search(start, end, idFrom, idTo);

                if (!csv)
                {
                    return Ok(response);
                }

                HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK)
                {
                    Content = new ByteArrayContent(RequestStepsService.ToCsvBytes(response)),
                };

                result.Content.Headers.ContentType = new MediaTypeHeaderValue("text/csv")
                {
                    CharSet = "utf-8",
                };

                // Search results always use one fixed download name, because no single id applies.
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment")
                {
                    FileName = "RequestProcessing.csv",
                };

                return ResponseMessage(result);
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e, "WebApi - Error while searching the process log"));
                return InternalServerError();
            }
        }

        /// <summary>
        /// Get Companies
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public List<Dictionary<string, string>> GetCompanies()
        {
            // Returns one dictionary per company row with five fixed keys, or null on failure.
            try
            {
                List<Dictionary<string, string>> resultList = new List<Dictionary<string, string>>();
                var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                IList<CompanyTR> companyTR = dbService.GetObjects<CompanyTR>(new CylaLia.LabelPrinting.Core.Database.DataStructure.DbParameters());
                foreach (CompanyTR r in companyTR)
                {
                    Dictionary<string, string> resultDiction = new Dictionary<string, string>();

                    // Null names and versions become empty strings, so these three keys are always
                    // present with a value.
                    resultDiction.Add("DatabaseName", r.CompanyDatabase != null ? r.CompanyDatabase.ToString() : "");
                    resultDiction.Add("CompanyName", r.CompanyName != null ? r.CompanyName.ToString() : "");
                    // The two flags are written with ToString and no null check, unlike the string
                    // columns.
                    resultDiction.Add("IsInstalled", r.IsInstalled.ToString());
                    resultDiction.Add("VersionInstalled", r.InstallationVersion != null ? r.InstallationVersion.ToString() : "");
                    resultDiction.Add("IsActive", r.IsActive.ToString());
                    resultList.Add(resultDiction);
                }

                return resultList;
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e), $"WebApi - Error while getting companies");
            }

            return null;
        }

        /// <summary>
        /// Get Request Information
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public Dictionary<string, string> GetRequestFullInformation(int requestID)
        {
            // Returns every field of one request row as text, keyed by field name without
            // underscores, or null on failure.
            string result = string.Empty;
            object lockingObject = new object();
            try
            {
                var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                // If this lookup yields null, each instance field read below throws and is
                // skipped, so the dictionary holds only static fields, if there are any.
                RequestTR r = dbService.GetObject<RequestTR>(new CylaLia.LabelPrinting.Core.Database.DataStructure.DbParameters(new BaseParameters()
                {
                    Name = "RequestId",
                    ParameterType = typeof(string),
                    Value = requestID,
                }));

                Dictionary<string, string> resultDictionary = new Dictionary<string, string>();

                BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                List<string> allPropertiesName = typeof(RequestTR).GetFields(flags).Select(field => field.Name).ToList();
                var fields = typeof(RequestTR).GetFields(flags);

                for (int i = 0; i < fields.Length; i++)
                {
                    try
                    {
                        // As in GetPrintingParameters, null values and duplicate keys are dropped
                        // field by field without stopping the loop.
                        object val = fields[i].GetValue(r);
                        string vall = ((dynamic)val).ToString();
                        string fieldName = fields[i].Name.Replace("_", "");

                        resultDictionary.Add(fieldName, vall);
                    }
                    catch (Exception e)
                    {
                        // something went wrong
                    }
                }

                return resultDictionary;
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e), $"WebApi - Error while getting request full information");
            }

            return null;
        }

        /// <summary>
        /// Regenerates label using the same request paramaeters as the given requestID.
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public Int64 RenegerateLabel(int requestID)
        {
            // GetRequestToModel throws for an unknown id. There is no catch here, so the exception
            // reaches Web API instead of becoming -1.
            var request = GetRequestToModel(requestID);

            // Remarks are replaced, so requestID 15 gives "Reprint from requestID=15". The
            // body-based Print then stores a new row with status "C" and returns its id, or -1.
            request.remarks = $"Reprint from requestID={requestID}";
            return Print(request);
        }

        /// <summary>
        /// Regenerates label using the same request paramaeters as the given requestID. Printer parameter is used to overide original printer from the request.
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public Int64 RenegerateLabel(int requestID, string printerCode)
        {
            // Same rebuild as above, but the printer is replaced before the new row is written.
            var request = GetRequestToModel(requestID);

            request.printer = printerCode;
            // The note records both the source and the override, for example "Reprint from
            // requestID=15 new printer code=P2".
            request.remarks = $"Reprint from requestID={requestID} new printer code={printerCode}";
            return Print(request);
        }

        /// <summary>
        /// Writes only the NoOfCopies column of the request's run-parameter row, and does nothing
        /// when no row is found.
        /// </summary>
        private void SetNoOfCopies(int requestID, int noOfCopies)
        {
            IDbService dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
            RunParametersTR rTR = dbService.GetObject<RunParametersTR>(new DbParameters(new BaseParameters()
            {
                Name = "RequestId",
                ParameterType = typeof(string),
                Value = requestID,
            }));

            if (rTR != null)
            {
                rTR.NoOfCopies = noOfCopies;
                // The column name limits the update to the copy count, so no other run parameter
                // is rewritten.
                dbService.Update(rTR, "NoOfCopies");
            }
        }

        /// <summary>
        /// Update original request with the same id
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public bool ReprintLabel(int requestID, int noOfCopies = 1)
        {
            // Marks the existing row for reprinting rather than creating a new one. It returns
            // false when the row is missing or its status is "P" or "PE", and true after the
            // updates. Nothing here catches exceptions, so a database error reaches Web API.
            IDbService dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
            RequestTR rTR = dbService.GetObject<RequestTR>(new DbParameters(new BaseParameters()
            {
                Name = "RequestId",
                ParameterType = typeof(string),
                Value = requestID,
            }));

            if (rTR != null)
            {
                if (rTR.Status == "P" || rTR.Status == "PE")
                {
                    return false;
                }

                // The copy count is written before the status. A failure in a later update leaves
                // the new count in place.
                SetNoOfCopies(requestID, noOfCopies);

                // Both status columns are set to "R" and the remarks are cleared. They are written
                // by three separate single-column updates, so a failure part-way leaves only the
                // earlier columns written.
                rTR.Status = "R";
                rTR.ReportStatus = "R";
                rTR.Remarks = "";
                dbService.Update(rTR, "Status");
                dbService.Update(rTR, "ReportStatus");
                dbService.Update(rTR, "Remarks");

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Update original request with the same id - change printer
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public bool ReprintLabel(int requestID, string printerCode, int noOfCopies = 1)
        {
            // Same as the overload above, except that the printer column is also overwritten
            // before the status changes.
            IDbService dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
            RequestTR rTR = dbService.GetObject<RequestTR>(new DbParameters(new BaseParameters()
            {
                Name = "RequestId",
                ParameterType = typeof(string),
                Value = requestID,
            }));

            if (rTR != null)
            {
                // Requests with status "P" or "PE" keep both their printer and their copy count
                // unchanged.
                if (rTR.Status == "P" || rTR.Status == "PE")
                {
                    return false;
                }

                SetNoOfCopies(requestID, noOfCopies);

                rTR.Printer = printerCode;
                rTR.Status = "R";
                rTR.ReportStatus = "R";
                rTR.Remarks = "";
                // The printer is written first, so it changes even if a later status update fails.
                dbService.Update(rTR, "Printer");
                dbService.Update(rTR, "Status");
                dbService.Update(rTR, "ReportStatus");
                dbService.Update(rTR, "Remarks");

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Get Mappings
        /// </summary>
        /// <param name="companyDatabase"></param>
        /// <returns></returns>
        [HttpGet]
        public object GetDBMappings(string companyDatabase)
        {
            // Uses the default service, not the current one. The target company is chosen per
            // query through DatabaseName.
            IDbService serviceDefaultDB = SingletonBaseClass<DBServiceFactory>.Instance.GetDefaultService();
            // DB is a static member, so the value is process-wide and the next call overwrites it.
            // It is assigned before DataPath is read on the next line.
            SAPAdmin.DB = companyDatabase;

            Serializer Serializer = new Serializer();
            SAPAdmin sapAdmin = Serializer.DeSerializeObject<SAPAdmin>(SAPAdmin.DataPath);

            // Loads every template definition of the given company database, because the empty
            // BaseParameters adds no filter.
            IList<TemplatesDefinitionBM> objectModels = serviceDefaultDB.GetObjectModels<CylaLia.LabelPrinting.API.Models.SAPBaseModels.TemplatesDefinitionBM, TemplatesDefinitionTR>(new DbParameters(new BaseParameters() { }) { DatabaseName = companyDatabase });
            List<TemplatesDefinitionTR> templates = objectModels.Select(c => c.TDT).ToList();

            // Loads every parameter mapping of the same database.
            IList<ParameterMapperBM> objectModelTemplateRule = serviceDefaultDB.GetObjectModels<CylaLia.LabelPrinting.API.Models.SAPBaseModels.ParameterMapperBM, CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation.ParameterMapperTR>(new DbParameters(new BaseParameters() { }) { DatabaseName = companyDatabase });
            List<ParameterMapperTR> regs = objectModelTemplateRule.Select(c => c.TDT).ToList();

            // Each mapping is paired with the name of the template whose DocEntry text equals the
            // mapping's template code, so DocEntry 7 matches code "7". When no template matches,
            // the name is null. Select is deferred, so this lookup runs when the result is
            // serialized, after the method has returned.
            var res = regs.Select(f1 => new
            {
                U_ParameterName = f1.U_ParameterName,
                U_TemplateCode = f1.U_TemplateCode,
                U_TemplateName = templates.Where(x => x.DocEntry.ToString() == f1.U_TemplateCode.ToString()).FirstOrDefault()?.U_Name,
                U_Value = f1.U_Value,
            });

            return res;
        }


        /// <summary>
        /// Rebuilds a RequestModel from a stored request and its detail rows, for the
        /// RenegerateLabel overloads. It throws when the request looks empty.
        /// </summary>
        private RequestModel GetRequestToModel(int requestID)
        {
            RequestModel returnModel = new RequestModel();

            IDbService dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
            RequestTR rTR = dbService.GetObject<RequestTR>(new DbParameters(new BaseParameters()
            {
                Name = "RequestId",
                ParameterType = typeof(string),
                Value = requestID,
            }));

            // A row whose Printer and Header are both null counts as an unknown id. A null row
            // makes this line throw a NullReferenceException instead.
            if (rTR.Printer == null && rTR.Header == null)
            {
                throw new Exception(string.Format("Invalid RequestID {0}", requestID));
            }

            IList<RequestDetailsTR> detailsTR = dbService.GetObjects<RequestDetailsTR>(new DbParameters(new BaseParameters()
            {
                Name = "RequestId",
                ParameterType = typeof(string),
                Value = requestID,
            }));

            // Status, ReportStatus and the timestamp are not copied, so Print assigns fresh
            // values. The remarks copied here are overwritten by both callers.
            returnModel.branch = rTR.Branch;
            returnModel.cardCode = rTR.CardCode;
            returnModel.companyDB = rTR.CompanyDatabase;
            returnModel.distNumber = rTR.DistNumber;
            returnModel.docKey = rTR.DocumentKey;
            returnModel.docSubKey = rTR.DocumentSubKey;
            returnModel.docType = rTR.DocumentType;
            returnModel.empID = rTR.EmpID;
            returnModel.header = rTR.Header;
            returnModel.itemCode = rTR.ItemCode;
            returnModel.printer = rTR.Printer;
            // Quantity and weight go from decimal back to double, and Print converts them to
            // decimal again when the copy is stored.
            returnModel.quantity = (double)rTR.Quantity;
            returnModel.remarks = rTR.Remarks;
            returnModel.requester = rTR.Requester;
            returnModel.transactionType = rTR.TransactionType;
            returnModel.uom = rTR.UoM;
            returnModel.userSign = rTR.UserSign;
            returnModel.weight = (double)rTR.Weight;
            returnModel.whsCode = rTR.WhsCode;

            // Details are copied verbatim, and the body-based Print stores them without decoding,
            // so the values reach the new request unchanged.
            List<CylaLia.LabelPrinting.WebApiData.DictionaryKeyValue> dv = new List<CylaLia.LabelPrinting.WebApiData.DictionaryKeyValue>();

            foreach (RequestDetailsTR det in detailsTR)
            {
                dv.Add(new CylaLia.LabelPrinting.WebApiData.DictionaryKeyValue()
                {
                    ParameterKey = det.PKey,
                    ParameterType = det.PType,
                    ParameterValue = det.PValue,
                });
            }
            returnModel.dynamicParameters = dv;

            return returnModel;
        }

        /// <summary>
        /// NLog logger used only by StopService. All other errors go through PrintingServiceLog.
        /// </summary>
        private static Logger log = LogManager.GetLogger("CT Label Service");

        /// <summary>
        /// Lists every event trigger of a database as "employee;department;objectType". Unlike the
        /// other trigger methods, it rethrows after logging.
        /// </summary>
        [HttpGet]
        public List<string> GetAllTriggers(string databaseName)
        {
            List<string> returnObj = new List<string>();
            try
            {
                var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                // The database name is the only filter, so all trigger rows are returned.
                var eventTrTRList = dbService.GetObjects<EventTriggersTR>(new DbParameters(databaseName));

                foreach (EventTriggersTR evTr in eventTrTRList)
                    returnObj.Add(string.Format("{0};{1};{2}", evTr.U_Employee, evTr.U_EmployeeDepartment, evTr.U_ObjectType));

                return returnObj;
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e));
                // The rethrow keeps the original stack and lets Web API produce the error
                // response.
                throw;
            }
        }

        /// <summary>
        /// Lists the triggers whose product column holds "Add", in the same three-part format. It
        /// returns the list built so far if the query fails.
        /// </summary>
        [HttpGet]
        public List<string> GetAddTriggers(string databaseName, string productName)
        {
            List<string> returnObj = new List<string>();
            // The column name is built from the product name, so "Labels" filters on column
            // "U_Labels". A null product name gives just "U_".
            string pName = "U_" + productName;
            try
            {
                var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                var eventTrTRList = dbService.GetObjects<EventTriggersTR>(new DbParameters(databaseName, new BaseParameters() { Name = pName, Value = "Add", ParameterType = typeof(string) }));

                foreach (EventTriggersTR evTr in eventTrTRList)
                    returnObj.Add(string.Format("{0};{1};{2}", evTr.U_Employee, evTr.U_EmployeeDepartment, evTr.U_ObjectType));
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e));
            }

            return returnObj;
        }

        /// <summary>
        /// Same as GetAddTriggers, but it matches rows whose product column holds "OnChange".
        /// </summary>
        [HttpGet]
        public List<string> GetOnChangeTriggers(string databaseName, string productName)
        {
            List<string> returnObj = new List<string>();
            string pName = "U_" + productName;
            try
            {
                var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                var eventTrTRList = dbService.GetObjects<EventTriggersTR>(new DbParameters(databaseName, new BaseParameters() { Name = pName, Value = "OnChange", ParameterType = typeof(string) }));

                foreach (EventTriggersTR evTr in eventTrTRList)
                    returnObj.Add(string.Format("{0};{1};{2}", evTr.U_Employee, evTr.U_EmployeeDepartment, evTr.U_ObjectType));

                return returnObj;
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e));
            }

            return returnObj;
        }

        /// <summary>
        /// Lists the templates that the rules allow for one requester and transaction type, as
        /// "DocEntry;Name;Description".
        /// </summary>
        [HttpGet]
        public List<string> GetTemplates(string databaseName, string requester, string transactionType)
        {
            List<string> templates = new List<string>();
            try
            {
                var dbService = SingletonBaseClass<DBServiceFactory>.Instance.GetCurrentService();
                // The requester is filtered in the query, while the transaction type is filtered
                // in memory below.
                var templateRulesTRList = dbService.GetObjects<TemplateRulesTR>(new DbParameters(databaseName, new BaseParameters() { Name = "U_Requester", Value = requester, ParameterType = typeof(string) }));

                var templatesTRList = dbService.GetObjects<TemplatesDefinitionTR>(new DbParameters(databaseName));

                // The comparison ignores case. A null transactionType matches nothing, while a
                // rule with a null type throws mid-loop, so the catch returns only the templates
                // added before it.
                var filteredTemplateRules = templateRulesTRList.ToList().Where(k => k.U_TransactionType.Equals(transactionType, StringComparison.InvariantCultureIgnoreCase));

                foreach (var item in filteredTemplateRules)
                {
                    // Each rule is matched by the text of DocEntry. Rules without a template are
                    // skipped, and two rules naming the same template add it twice.
                    var template = templatesTRList.FirstOrDefault(k => k.DocEntry.ToString() == item.U_TemplateCode);
                    if (template != null) templates.Add(string.Format("{0};{1};{2}", template.DocEntry, template.U_Name, template.U_Desc));
                }
            }
            catch (Exception e)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e));
            }

            return templates;
        }

        /// <summary>
        /// Returns a fixed string without touching the database, so callers can check that routing
        /// works.
        /// </summary>
        [HttpGet]
        public string TestRequest2()
        {
            return "Works222";
        }

        /// <summary>
        /// Fixed GET response, with no database or file access.
        /// </summary>
        [HttpGet]
        public string TestRequest()
        {
            return "Works2";
        }

        /// <summary>
        /// Fixed response that confirms a POST reaches the controller.
        /// </summary>
        [HttpPost]
        public string TestRequestPost()
        {
            return "Works post";
        }

        /// <summary>
        /// The version text comes entirely from Utilities.GetServerVersion.
        /// </summary>
        [HttpGet]
        public string GetServerVersion()
        {
            return Utilities.GetServerVersion();
        }

        /// <summary>
        /// Logs the call at trace level and then ends the whole hosting process with exit code 1.
        /// The process ends during the call, so the response may never be written.
        /// </summary>
        [HttpGet]
        public void StopService()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            Environment.Exit(1);
        }
    }
}
