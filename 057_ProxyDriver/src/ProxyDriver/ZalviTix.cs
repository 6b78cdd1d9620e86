/*
 * Hands each print job to a LabelsConnector opened on the address held in the CTServiceLayer
 * setting. Each Print path connects, cuts the report's file path down to the part after the
 * Reports folder, serializes the report and run parameters to XML and sends them with the printer
 * code. The overloads taking driver properties first replace DriverSettings, which stays on the
 * instance. The overloads with query parameters also send each parameter and an encrypted
 * connection string. Failures to connect or send come back as errors in the PrintResult.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CylaLia.LabelPrinting.Drivers;
using CylaLia.LabelsService.LabelsClientAPI;
using NLog;
using CylaLia.License.Client;
using System.Text;

namespace ProxyDriver
{

    /// <summary>
    /// Gateway driver that forwards print jobs to the label service
    /// </summary>
    public class ZalviTix : IDriver
    {

        /// <summary>
        /// Report Location Name
        /// </summary>
        public string TestReportFile { get; set; }

        /// <summary>
        /// Driver short name
        /// </summary>
        public string ShortDriverName { get; set; }

        /// <summary>
        /// Driver Long name
        /// </summary>
        public string DriverName { get; set; }

        /// <summary>
        ///Driver File name
        /// </summary>
        public string DriverFileName { get; set; }

        /// <summary>
        /// Driver List parameters, which can be set.
        /// </summary>
        public List<IDriverProperty> DriverSettings { get; set; }

        /// <summary>
        /// NLog Trace Log
        /// </summary>
        protected NLog.Logger logger = NLog.LogManager.GetLogger("ProxyLogger");


        /// <summary>
        /// Gateway Driver Constructor
        /// </summary>
        public ZalviTix()
        {

            logger.Trace("Initializing Gateway Printer");
            ShortDriverName = "CT Gateway";
            DriverName = "ZalviTix";
            // Starts with two settings, both valued "None". The Print methods read only
            // CTServiceLayer, as the service address, and take the printer from
            // RunParameters.PrinterCode rather than from PrinterName.
            DriverSettings = new List<IDriverProperty>
            {

                new DriverProperty
                {
                    ParameterName = "CTServiceLayer",
                    Description = "CylaLia ServiceLayer address",
                    ValueType = typeof (String),
                    Value = "None"    ,
                    ItemSourceType = typeof(String)               
                },
               
                new DriverProperty
                {
                    ParameterName = "PrinterName",
                    Description = "Printer Name",
                    ValueType = typeof (String),
                    Value = "None"    ,
                    ItemSourceType = typeof(List<KeyValuePair<String, String>>)               
                }
            };
        }


        /// <summary>
        /// Serializes with the runtime type of the report, so members of a derived report class are
        /// written too; a null report throws.
        /// </summary>
        public static string DataReportSerialize(Report report)
        {
            // Serialize the report to XML and return the contents.
            using (var stringWriter = new StringWriter())
            {
                var x = new XmlSerializer(report.GetType());
                x.Serialize(stringWriter, report);
                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// Same as DataReportSerialize, applied to the run parameters.
        /// </summary>
        public static string DataRunParametersSerialize(RunParameters parameters)
        {
            // Serialize the run parameters to XML and return the contents.
            using (var stringWriter = new StringWriter())
            {
                var x = new XmlSerializer(parameters.GetType());
                x.Serialize(stringWriter, parameters);
                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// Print Method
        /// </summary>
        /// <param name="report">Report object</param>
        /// <param name="parameters">Print parameters</param>
        /// <returns>PrintResult OK status</returns>
        public PrintResult Print(Report report, RunParameters parameters)
        {
  
            var rstatus = new PrintResult();

            // First throws InvalidOperationException when no CTServiceLayer setting exists. This
            // is outside any try block, so the exception reaches the caller instead of becoming a
            // PrintResult error.
            var p= DriverSettings.Where(x=> x.ParameterName == "CTServiceLayer").First();
            var clnt = new LabelsConnector(p.Value);
            
            try
            {
                 // A failed connect is only logged; the IsConnected check below decides whether
                 // the job goes on.
                 clnt.Connect();
            }
            catch (Exception e)
            {
                logger.Error("Label gateway Connect Error. " + e.Message);
            }

            if (!clnt.IsConnected)
            {
                // Code 100 marks a connection failure, distinct from code 0, which is used for
                // errors during the print itself.
                rstatus.AddError(100, $"Not connected to HUB[{clnt.Address}]");
                return rstatus;
            }
            
            // Print
            try
            {
                // ReportFile holds the path as UTF-8 bytes.
                string reportFile = System.Text.Encoding.UTF8.GetString(report.ReportFile);
                logger.Trace("Report file " + reportFile);
                string reportsFolder = "\\Reports\\";
                int posRep = reportFile.IndexOf(reportsFolder);
                logger.Trace("posRep=" + posRep.ToString());

                // Keeps only what follows the first \Reports\ in the path, so
                // C:\Data\Reports\Labels\box.rpt becomes Labels\box.rpt. IndexOf compares
                // case-sensitively, so \reports\ does not match. A path without the folder gives a
                // posRep of -1 and is sent unchanged.
                var reportFileRelativePath = posRep >= 0 ? reportFile.Substring(posRep + reportsFolder.Length) : reportFile;
                logger.Trace("reportFileRelativePath=" + reportFileRelativePath);

                // This overwrites the caller's Report object, so after the call its ReportFile
                // holds the shortened path.
                report.ReportFile = System.Text.Encoding.UTF8.GetBytes(reportFileRelativePath);

                var rp = DataReportSerialize(report);
                var pa = DataRunParametersSerialize(parameters);
                // The serialized report and the serialized parameters each go as a one-item list.
                clnt.Print(parameters.PrinterCode, new List<string>{rp}, new List<string>{pa});
                clnt.Disconnect();
                logger.Trace("Print Gateway succeeded.");
                return rstatus.OK;
            }
            catch (Exception ex)
            {
                logger.Error("Error while executing the print method. Message = " + ex.Message);
                rstatus.AddError(0, ex.Message);
                return rstatus;
            }
        }
       

        /// <summary>
        /// Print method with additional Driver Properties
        /// </summary>
        /// <param name="report">Report object</param>
        /// <param name="parameters">Print Parameters</param>
        /// <param name="dp">List of Driver Settings</param>
        /// <returns>PrintResult OK status</returns>
        public PrintResult Print(Report report, RunParameters parameters, IList<IDriverProperty> dp)
        {
            // Copies dp into a new list, so later changes to the caller's list do not affect this
            // driver. The replacement stays on the instance and is used by later calls that pass
            // no properties.
            DriverSettings = new List<IDriverProperty>(dp);

            return Print(report, parameters);
        }

        /// <summary>
        /// Test Print method
        /// </summary>
        /// <param name="printercode">Printer Code</param>
        /// <param name="reportpath">Report path</param>
        /// <returns>PrintResult OK status</returns>
        public PrintResult Test(string printercode, string reportpath)
        {
            // Neither argument is used and no service is contacted; the method only logs and
            // reports success.
            logger.Trace("Executing Test Print Method");
            var rstatus = new PrintResult();

            try
            {
                logger.Trace("Test Print succeeded");
                return rstatus.OK;
            }
            catch (Exception ex)
            {
                logger.Error("Error while executing the test print method. Message = " + ex.Message);
              
                rstatus.AddError(0, ex.Message);
                return rstatus;
            }
        }

        /// <summary>
        /// Prin Method with SQL parameters
        /// </summary>
        /// <param name="report">Report object</param>
        /// <param name="parameters">Print Parameters</param>
        /// <param name="repParameters">SQL Query Parameters</param>
        /// <returns>PrintResult OK status</returns>
        public PrintResult Print(Report report, RunParameters parameters, List<KeyValuePair<string, string>> repParameters, string connection)
        {

            logger.Trace($"Print Report Enter");
            var rstatus = new PrintResult();

            var p = DriverSettings.Where(x => x.ParameterName == "CTServiceLayer").First();
            var clnt = new LabelsConnector(p.Value);

            try
            {
                clnt.Connect();
            }
            catch (Exception e)
            {
                logger.Error("Label gateway Connect Error. " + e.Message);
            }

            if (!clnt.IsConnected)
            {
                rstatus.AddError(100, $"Not connected to HUB[{clnt.Address}]");
                return rstatus;
            }

            // Print
            try
            {
                string reportFile = System.Text.Encoding.UTF8.GetString(report.ReportFile);
                logger.Trace($"Report name [{reportFile}]");
                string reportsFolder = "\\Reports\\";
                int posRep = reportFile.IndexOf(reportsFolder);
                logger.Trace("posRep=" + posRep.ToString());

                var reportFileRelativePath = posRep >= 0 ? reportFile.Substring(posRep + reportsFolder.Length) : reportFile;
                logger.Trace("reportFileRelativePath=" + reportFileRelativePath);

                report.ReportFile = System.Text.Encoding.UTF8.GetBytes(reportFileRelativePath);
 
                var rp = DataReportSerialize(report);
                var pa = DataRunParametersSerialize(parameters);

                // The list sent to the service is ordered: the serialized report first, then each
                // query parameter as key=value in the given order, then the encrypted connection
                // string last. With one parameter ("Id", "42") the list holds three items.
                var strParams = new List<string>();
                strParams.Add(rp);
                // A null repParameters throws here and is returned as a code 0 error by the catch
                // below.
                foreach (var pair in repParameters) {
                    strParams.Add(string.Format("{0}={1}", pair.Key, pair.Value));
                }
                // Encrypts through CryptorEngine with MD5 key hashing; a null connection throws
                // there and is likewise returned as a code 0 error.
                strParams.Add(CryptorEngine.Encrypt(connection, "<connection-encryption-key>",true));
              
                clnt.Print(parameters.PrinterCode, strParams, new List<string> { pa});
                clnt.Disconnect();
                logger.Trace("Print Gateway succeeded.");
                return rstatus.OK;
            }
            catch (Exception ex)
            {
                logger.Error("Error while executing the print method. Message = " + ex.Message);
                rstatus.AddError(0, ex.Message);
                return rstatus;
            }
        
        }

        /// <summary>
        /// Print Method with additional Driver Properties and SQL parameters
        /// </summary>
        /// <param name="report">Report object</param>
        /// <param name="parameters">Print Parameters</param>
        /// <param name="repParameters">SQL Query Parameters</param>
        /// <param name="dp">Driver Properties</param>
        /// <returns>PrintResult OK status</returns>
        public PrintResult Print(Report report, RunParameters parameters, List<KeyValuePair<string, string>> repParameters, string connection, IList<IDriverProperty> dp)
        {
            // Replaces DriverSettings as the three-argument Print does, then delegates to the
            // query-parameter overload.
            DriverSettings = new List<IDriverProperty>(dp);

            return Print(report, parameters, repParameters, connection);
        }

    }
}
    
	
namespace ProxyDriver
{
    /// <summary>
    /// Values are set explicitly, so each name keeps its number if members are reordered;
    /// PrintAttribute stores one of these.
    /// </summary>
    public enum Communication
    {
        USB = 0,
        TCP = 1,
        COM = 2
    }
}
