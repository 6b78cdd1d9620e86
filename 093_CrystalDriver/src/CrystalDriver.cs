/*
 * Prints Crystal Reports documents for a label-printing service and can also export them to PDF.
 * Every Print overload ends in one of two PrintDocument methods. One loads a report from the text
 * held in a Report model's file bytes; the other takes a ReportDocument that BlobManager2 has
 * already built from a connection string and report parameters. The driverSettings list is the
 * state they share: the dpList overloads and Test replace it before printing, and PrintDocument
 * and the PDF path helpers read its SaveAsPdf and OutputPathPDF entries. PrintDocument prints the
 * requested copies one by one, collects failures as numbered errors in a PrintResult, and closes
 * and disposes the document at the end.
 */
using CylaLia.LabelPrinting.Drivers;
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;


namespace CrystalDriver
{
    /// <summary>
    ///   Defines Labeling compatibility driver
    /// </summary>
    public class CrystalDriver : IDriver
    {
        #region Members

        /// <summary>
        /// Backing list for DriverSettings. PrintDocument and the PDF path helpers look entries up
        /// in it by ParameterName, so replacing the list through the property changes what later
        /// print calls on this instance see.
        /// </summary>
        private List<IDriverProperty> driverSettings;

        #endregion

        #region Properties

        /// <summary>
        /// Static, so all instances share it. It is used for the trace and error logging throughout
        /// the class.
        /// </summary>
        public static NLog.Logger logger = NLog.LogManager.GetLogger("CrystalLogger");

        /// <summary>
        /// The constructor sets these values, except DriverFileName, which stays null until a
        /// caller assigns it.
        /// </summary>
        public string TestReportFile { get; set; }
        public string ShortDriverName { get; set; }
        public string DriverName { get; set; }
        public string DriverFileName { get; set; }

        /// <summary>
        ///   list PropertyMetaData for each property (view is generated automatically)
        /// </summary>
        public List<IDriverProperty> DriverSettings
        {
            get { return driverSettings; }
            set { driverSettings = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        ///   introduce driver
        /// </summary>
        public CrystalDriver()
        {
            logger.Trace("Init - Crystal Driver");
            TestReportFile = "LabelPrintingAyCrystalLayout.rpt";
            ShortDriverName = "Crystal";
            DriverName = "CrystalDriver";
            // The list must exist before InitializeProperties adds the default settings to it.
            DriverSettings = new List<IDriverProperty>();
            InitializeProperties();
        }

        #endregion

        #region Methods

        /// <summary>
        ///   list DriverProperties for your driver
        /// </summary>
        private void InitializeProperties()
        {
            // Display choices for SaveAsPdf. The stored value is the key, so "1" is what
            // PrintDocument treats as turning PDF export on.
            var sourcePdf = new List<KeyValuePair<string, string>>
                            {
                                new KeyValuePair<string, string>("0", "False"),
                                new KeyValuePair<string, string>("1", "True"),
                            };
            // The default is 1, so a newly constructed driver exports a PDF after printing unless
            // this setting is changed to 0.
            DriverSettings.Add(new DriverProperty()
            {
                ParameterName = "SaveAsPdf",
                Description = "Save the file to pdf format",
                ValueType = typeof(int),
                Value = 1,
                ItemSourceType = typeof(List<KeyValuePair<string, string>>),
                ItemSourceValue = sourcePdf
            });

            DriverSettings.Add(new DriverProperty()
            {
                ParameterName = "PhysicalName",
                Description = "Printer Physical Name",
                ValueType = typeof(string),
                Value = "None",
                ItemSourceType = typeof(List<KeyValuePair<string, string>>),

            });

            // The values "Default" and "Custom", or an empty value, make GetOutPutPathPDF fall
            // back to the driver's report folder. Any other value is used as the export directory.
            DriverSettings.Add(new DriverProperty()
            {
                ParameterName = "OutputPathPDF",
                Description = "Output Path PDF",
                ValueType = typeof(string),
                Value = "Default",
                ItemSourceType = typeof(string)

            });
        }

        /// <summary>
        ///   method is called by Service for PrintOut event
        /// </summary>
        /// <param name="report">Report object</param>
        /// <param name="parameters">RunParameter object</param>
        /// <returns>print result with any errors collected</returns>
        public PrintResult Print(Report report, RunParameters parameters)
        {
            try
            {
                // Loads the report named by report.ReportFile and prints it using the current
                // DriverSettings.
                return PrintDocument(report, parameters);
            }
            finally
            {
            }
        }

        public PrintResult Print(Report report, RunParameters parameters, IList<IDriverProperty> dpList)
        {
            // Copies dpList into a new list and keeps it as this instance's settings, so the
            // change also applies to any later call on the same driver.
            this.DriverSettings = new List<IDriverProperty>(dpList);
            return this.Print(report, parameters);
        }

        public PrintResult Print(Report report, RunParameters parameters,
                                List<KeyValuePair<string, string>> repParameters,
                                string connection)
        {
            // The connection string is split into a dictionary, and the four keys read below feed
            // the SQL settings in BlobManager2.Conf. A missing key leaves its variable null.
            var dict = DictionaryBuilder.buildDictFromString(connection);
            string textresult = string.Empty;

            // The report file bytes are decoded as UTF-8 text and passed by ref to
            // BlobManager2.GetReportDocument, which builds the ReportDocument with repParameters.
            textresult = System.Text.Encoding.UTF8.GetString(report.ReportFile);
            logger.Trace("ReportName from Report model: " + report.ReportName);
            // ToString on a byte array logs the array's type name, not its contents.
            logger.Trace("ReportFile from Report File: " + report.ReportFile?.ToString());

            string dbName;
            dict.TryGetValue("databaseName", out dbName);
            string sqlServer;
            dict.TryGetValue("serverName", out sqlServer);
            string userName;
            dict.TryGetValue("userName", out userName);
            string password;
            dict.TryGetValue("password", out password);
            var conf = new BlobManager2.Conf
                       {
                           Company = dbName,
                           SQLServer = sqlServer,
                           SQLUserName = userName,
                           SQLPassword = password
                       };

            var rm = BlobManager2.GetReportDocument(ref textresult, conf, repParameters);

            try
            {
                logger.Trace("Print document");
                // PrintDocument prints the built document and closes and disposes it before
                // returning.
                return PrintDocument(rm, parameters);
            }
            finally
            {
            }
        }

        public PrintResult PrintTestReport(String printer, SAPbobsCOM.CompanyService companyService,
                                           String company,
                                           String sqlServer, String sqlUseName, String sqlPassword,
                                            String reportType = "INV20002")
        {
            logger.Trace($"Start getting Report from SAP: {reportType} ");
            // Fetches the report of the given reportType together with its file name. Only the
            // document is printed, to the given printer, with otherwise default RunParameters.
            var res = BlobManager2.GetReportToTest(companyService, company, sqlServer, sqlUseName, sqlPassword, reportType);
            logger.Trace($"End getting Report from SAP: {reportType}, filename {res.fileName} ");

            try
            {
                logger.Trace("Print test report document");
                return PrintDocument(res.doc, new RunParameters() { PrinterCode = printer });
            }
            finally
            {
            }

        }


        /// <summary>
        /// Resolves the PDF export directory. For example, "D:\Out" is returned as is, while
        /// "Default", "Custom" or an empty value yield FolderPaths.ReportDir("Crystal").
        /// </summary>
        private string GetOutPutPathPDF()
        {
            string path = GetOutputPathPDFFromProperties();

            if (string.IsNullOrEmpty(path) || path.Equals("Default") || path.Equals("Custom"))
            {
                // We can Handle Default Cases Here
                return GetDefaultOutputPathPDF();
            }
            else
            {
                return path;
            }
        }

        /// <summary>
        /// Returns the OutputPathPDF value, or "Default" when that value is null or empty. If no
        /// such setting exists, the lookup yields null and reading its Value throws. The catch
        /// swallows that exception and string.Empty is returned, which GetOutPutPathPDF also treats
        /// as the default case.
        /// </summary>
        private string GetOutputPathPDFFromProperties()
        {
            string outputPathPDf = string.Empty;
            try
            {
                IDriverProperty fullPath = driverSettings.Where(c => c.ParameterName == "OutputPathPDF").FirstOrDefault();
                if (fullPath.Value != null)
                {
                    outputPathPDf = fullPath.Value;
                }

                if (string.IsNullOrEmpty(outputPathPDf))
                {
                    outputPathPDf = "Default";
                }

            }
            catch (Exception)
            {

            }

            logger.Trace("Output path to PDF: " + outputPathPDf);
            return outputPathPDf;
        }

        private string GetDefaultOutputPathPDF()
        {
            // Picks the folder using ShortDriverName, which the constructor sets to "Crystal".
            string path = FolderPaths.ReportDir(this.ShortDriverName);
            logger.Trace("Default outut path to PDF: " + path);
            return path;
        }

        /// <summary>
        ///   Prints a loaded report document and optionally saves it as PDF
        /// </summary>
        /// <param name="rm">loaded report document</param>
        /// <param name="parameters">run parameters</param>
        /// <returns>print result with any errors collected</returns>
        public PrintResult PrintDocument(ReportDocument rm, RunParameters parameters)
        {
            logger.Trace("Print Document Operation Print with 2 parameters (ReportDocument, RunParameters)");

            PrintResult result = new PrintResult();
            try
            {
                string printerCode = string.Empty;
                // A NoOfCopies of 0 is treated as one copy. For example, 0 gives one pass of the
                // loop and 3 gives three.
                int noOfCopies = (parameters.NoOfCopies == 0 ? 1 : parameters.NoOfCopies);
                logger.Trace("Number of copies: " + noOfCopies.ToString());
                var isSaveAsPdfSet = driverSettings.Where(c => c.ParameterName == "SaveAsPdf").FirstOrDefault();
                bool saveAsPdf = false;
                string outputPathPDF = string.Empty;
                try
                {
                    // If no SaveAsPdf entry exists, reading its Value throws. The inner catch
                    // leaves saveAsPdf false, so printing goes on without PDF export.
                    if ((bool)(isSaveAsPdfSet.Value != null && (isSaveAsPdfSet.Value.ToString() == "1")))
                    {
                        saveAsPdf = true;
                    }


                }
                catch (System.Exception)
                {

                }

                if (saveAsPdf)
                {
                    // The path is resolved only when export is on, so OutputPathPDF is not read
                    // otherwise.
                    outputPathPDF = GetOutPutPathPDF();
                }

                // Each copy gets its own call, with an empty printer code and the index StartFrom
                // + i. For example, StartFrom 5 with three copies passes 5, 6 and 7. A failing
                // copy adds error 1, and the loop moves on to the next copy.
                for (int i = 0; i < noOfCopies; ++i)
                {
                    try
                    {

                        logger.Trace($"Use Report Manager to print a document.");

                        ReportManager.PrintReportDocument(rm, parameters, printerCode, parameters.StartFrom + i);

                        logger.Trace($"Print succeeded.");
                    }
                    catch (Exception ex)
                    {
                        // Single quotes in the message are replaced by "//" before it is stored in
                        // the result, while the log keeps the original text.
                        string errorMessage = ex.Message.Replace("'", "//");
                        result.AddError(1, errorMessage);
                        logger.Error("Error Spotted. Message = " + ex.Message);
                        if (ex.InnerException != null)
                        {
                            logger.Error("InnerEx: " + ex.InnerException.Message);
                        }
                    }
                }

                try
                {
                    if (saveAsPdf)
                    {
                        // The PDF name joins RequestId, TemplateCode and Counter with underscores;
                        // for example, 12, "T1" and 3 give "12_T1_3.pdf" in the output folder.
                        // Export is attempted even if every copy failed to print, and a failure
                        // here adds error 2.
                        string reportName = string.Format("{0}_{1}_{2}", parameters.RequestId, parameters.TemplateCode, parameters.Counter);
                        string fileName = Path.Combine(outputPathPDF, reportName + ".pdf");
                        logger.Trace("Save as Pdf ? Yes. Loc: " + fileName);
                        rm.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, fileName);


                        // The file path is reported back to the caller only after a successful
                        // export.
                        result.OutputFilePdf = fileName;

                    }
                    else
                    {
                        logger.Trace("Save as Pdf ? No");
                    }
                }
                catch (System.Exception ex)
                {
                    result.AddError(2, ex.Message);
                    logger.Error("Error Spotted. Message = " + ex.Message + Environment.NewLine);
                }


            }
            catch (System.Exception e)
            {
                // Error 3 covers failures outside the per-copy and export blocks, such as reading
                // parameters or driverSettings.
                result.AddError(3, e.Message);
                logger.Error("Error spotted. Message: " + e.Message + Environment.NewLine);
            }
            finally
            {
                if (rm != null)
                {
                    try
                    {
                        // This runs whether or not printing succeeded. It pauses 800 ms, then
                        // closes and disposes the document, so the document cannot be reused after
                        // this call. A failure here is only logged and is not added to the result.
                        Thread.Sleep(800);
                        rm.Close();
                        rm.Dispose();

                    }
                    catch (System.Exception e)
                    {
                        logger.Error("Error spotted finally. Message: " + e.Message + Environment.NewLine);
                    }
                }
            }
            return result;
        }


        /// <summary>
        ///   Loads the report from its file, prints it and optionally saves it as PDF
        /// </summary>
        /// <param name="report">report model</param>
        /// <param name="parameters">run parameters</param>
        /// <returns>print result with any errors collected</returns>
        public PrintResult PrintDocument(Report report, RunParameters parameters)
        {
            logger.Trace("Operation Print with 2 parameters");
            PrintResult result = new PrintResult();
            // This method creates the document and owns it, closing it in the finally block.
            ReportDocument rm = new ReportDocument();
            string outputPathPDF = string.Empty;

            try
            {
                string textresult = string.Empty;

                // The report file bytes are read as UTF-8 text and given to rm.Load. Test fills
                // these bytes with the ASCII bytes of a report path, so the decoded text is the
                // file to load.
                textresult = System.Text.Encoding.UTF8.GetString(report.ReportFile);
                logger.Trace("ReportName from Report model: " + report.ReportName);
                logger.Trace("ReportFile from Report File: " + report.ReportFile?.ToString());
                logger.Trace("Blobdata: " + textresult);

                int noOfCopies = (parameters.NoOfCopies == 0 ? 1 : parameters.NoOfCopies);
                logger.Trace("Number of copies: " + noOfCopies.ToString());

                var isSaveAsPdfSet = driverSettings.Where(c => c.ParameterName == "SaveAsPdf").FirstOrDefault();
                bool saveAsPdf = false;


                // Unlike the other overload, this one checks for a missing SaveAsPdf entry and
                // leaves PDF export off. That is the case in Test, whose settings hold only
                // PrintToFile.
                if ((bool)(isSaveAsPdfSet != null && (isSaveAsPdfSet.Value.ToString() == "1")))
                {
                    saveAsPdf = true;
                    outputPathPDF = GetOutPutPathPDF();
                }


                // Loading happens after the PDF path is resolved. A load failure skips both
                // printing and export and is recorded as error 3.
                rm.Load(textresult);

                for (int i = 0; i < noOfCopies; ++i)
                {
                    try
                    {

                        logger.Trace($"Use Report Manager to print a document.");

                        // The report text is passed where the other overload passes an empty
                        // printer code. The return value only decides whether success is logged,
                        // and a false result adds no error.
                        if (ReportManager.PrintReportDocument(rm, parameters, textresult, parameters.StartFrom + i))
                        {

                            logger.Trace($"Print succeeded.");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message is stored unchanged, without the quote replacement done in
                        // the other overload.
                        result.AddError(1, ex.Message);
                        logger.Error("Error Spotted. Message = " + ex.Message);
                        if (ex.InnerException != null)
                        {
                            logger.Error("InnerEx: " + ex.InnerException.Message);
                        }
                    }
                }

                try
                {
                    if (saveAsPdf)
                    {
                        // The file name is ReportName followed directly by RequestId and Counter;
                        // for example, "Label", 12 and 3 give "Label12_3.pdf". This overload does
                        // not set OutputFilePdf on the result.
                        string reportName = string.Format("{0}_{1}", parameters.RequestId, parameters.Counter);
                        string fileName = Path.Combine(outputPathPDF, report.ReportName+ reportName + ".pdf");

                        logger.Trace("Save as Pdf ? Yes. Loc: " + fileName);
                        rm.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, fileName);

                    }
                    else
                    {
                        logger.Trace("Save as Pdf ? No");
                    }
                }
                catch (System.Exception ex)
                {
                    result.AddError(2, ex.Message);
                    logger.Error("Error Spotted. Message = " + ex.Message + Environment.NewLine);
                }


            }
            catch (System.Exception e)
            {

                result.AddError(3, e.Message);
                logger.Error("Error spotted. Message: " + e.Message + Environment.NewLine);
            }
            finally
            {
                if (rm != null)
                {
                    try
                    {
                        // The cleanup matches the other overload: it waits, closes and disposes
                        // the document, and only logs any failure.
                        Thread.Sleep(800);
                        rm.Close();
                        rm.Dispose();
                    }
                    catch (System.Exception e)
                    {
                        logger.Error("Error spotted finally. Message: " + e.Message + Environment.NewLine);
                    }
                }
            }

            return result;
        }



        /// <summary>
        ///   method is called by SAP B1 Form during initialization (it's very important to implement proper test)
        /// </summary>
        /// <returns></returns>
        public PrintResult Test(string printercode, string reportpath)
        {
            logger.Trace("Operation Test");
            // Replaces the driver settings with a single PrintToFile entry, so SaveAsPdf is absent
            // and the test run does no PDF export. The settings stay replaced after the test.
            DriverSettings = new List<IDriverProperty>();
            DriverSettings.Add(new DriverProperty()
            {
                ParameterCode = "PrintToFile",
                ParameterName = "PrintToFile",
                Description = "Print report to file",
                Value = "True",
                ValueType = typeof(bool),
            });

            // Sample values for the test run; only PrinterCode comes from the caller.
            RunParameters parameters = new RunParameters();
            parameters.StringPar1 = "StringPar1";
            parameters.StringPar2 = "StringPar2";
            parameters.IntPar1 = 22;
            parameters.IntPar2 = 11;
            parameters.DatePar1 = DateTime.Today;
            parameters.PrinterCode = printercode;

            // The report path is stored as the file bytes, which PrintDocument decodes back into
            // the path to load.
            Report report = new Report("CrystalTest", System.Text.Encoding.ASCII.GetBytes(reportpath));

            // Goes through the dpList overload, which copies the list again before printing.
            return Print(report, parameters, DriverSettings);
        }


        public PrintResult Print(Report report, RunParameters parameters, List<KeyValuePair<string, string>> repParameters,
                                        string connection, IList<IDriverProperty> dpList)
        {
            // Like the three-argument dpList overload, this keeps dpList as the instance's
            // settings before the document is built from the connection string.
            this.DriverSettings = new List<IDriverProperty>(dpList);
            return this.Print(report, parameters, repParameters, connection);
        }


        #endregion

        #region  CRUDMETHODS


        public string GetTestString()
        {
            return "OK";
        }

        public bool GetFile(string ReportCode, string FileName, SAPbobsCOM.CompanyService companyService)
        {
            // Delegates to BlobManager.GetFile and returns its result unchanged.
            return BlobManager.GetFile(ReportCode, FileName, companyService);

        }

        #endregion
    }
}
