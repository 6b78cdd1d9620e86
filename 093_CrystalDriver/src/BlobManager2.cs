/*
 * Fetches report templates from the RDOC blob store, loads them as ReportDocuments, binds them to
 * a database, and sets their parameters, or exports and prints them. Each loading path reads the
 * QE_DatabaseType attribute of the first data source connection. For "ODBC (RDO)" it sets a driver
 * connection string on that connection and on every table; otherwise it uses the private
 * SetConnection, which recurses into subreports. One GetReportDocument overload hands a parameter
 * list to BlobManager.SetParameters. The other overload and GetReportToTest set only DocKey@. Conf
 * carries the credentials, and TestResult pairs a loaded document with its file path.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NLog;
using SAPbobsCOM;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;

namespace CrystalDriver
{
	public class BlobManager2
	{
		public delegate void OpenReportDelegate(string ReportCode, string FileName);

		/// <summary>
		/// A logger named after this class, separate from BlobManager.logger.
		/// </summary>
		private static Logger logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// False on any error, and an existing file is never overwritten.
		/// </summary>
		public static bool GetFile(string ReportCode, string FileName, CompanyService companyService)
		{
			try
			{
				SAPbobsCOM.CompanyService oCompService = companyService;
				BlobParams oBlobParams = oCompService.GetDataInterface(CompanyServiceDataInterfaces.csdiBlobParams);
				oBlobParams.Table = "RDOC";
				oBlobParams.Field = "Template";
				BlobTableKeySegment oKeySegment = oBlobParams.BlobTableKeySegments.Add();
				oKeySegment.Name = "DocCode";
				oKeySegment.Value = ReportCode;

				SAPbobsCOM.Blob blob = oCompService.GetDataInterface(SAPbobsCOM.CompanyServiceDataInterfaces.csdiBlob);
				blob = oCompService.GetBlob(oBlobParams);

				Byte[] byteArray = Convert.FromBase64String(blob.Content);

				FileStream fileStream = new FileStream(FileName, FileMode.CreateNew, FileAccess.Write);
				fileStream.Write(byteArray, 0, byteArray.Length);
				fileStream.Close();
				fileStream.Dispose();
				return true;
			}
			catch (Exception ex)
			{
				logger.Log(LogLevel.Error, ex.Message, ex);
				return false;
			}
		}
		/// <summary>
		/// Loads a working copy of the template, exports to PDF, prints, then deletes that copy.
		/// Deletion runs only if every earlier step succeeds.
		/// </summary>
		public static void OpenDocumentReport(string Type, string code, Conf conf)
		{
			try
			{
				string template = @"C:\ProgramData\ExampleVendor\Label Printing\Reports\02276965-70a5-4444-b9ba-94cb27291a04.rpt";
				// A new GUID file name gives each call its own copy, because File.Copy without
				// overwrite throws if the destination already exists.
				string filename = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".rpt");
				File.Copy(template, filename);
				// code becomes the DocKey@ value. The file is loaded from the copy and is not
				// fetched from RDOC.
				ReportDocument report = GetReportDocument(Type, code, ref filename, conf);


				var exportFile = @"C:\ProgramData\ExampleVendor\Label Printing\Reports\INV20002.pdf";
				report.ExportToDisk(ExportFormatType.PortableDocFormat, exportFile);

				
                //Specify the printer we want to print to
                PrinterSettings settings = new PrinterSettings();
                settings.PrinterName = "OneNote";

                // The third argument, false, turns off collation. The page settings are left at
                // their defaults.
                report.PrintToPrinter(settings, new PageSettings(), false);
				File.Delete(filename);
			}
			catch (Exception ex)
			{
				// Errors are logged and not rethrown, so the caller gets no signal that export or
				// printing failed.
				logger.Log(LogLevel.Error, ex.Message, ex);
				
			}
		}

		/// <summary>
		/// Loads the file and binds the connection as the other overload does, then applies the
		/// whole parameter list instead of DocKey@ alone.
		/// </summary>
		public static ReportDocument GetReportDocument(ref string filename, Conf conf, List<KeyValuePair<string, string>> repParameters)
		{
			ReportDocument report = new ReportDocument();
			report.Load(filename);
			bool isODBC = false;
			// Only the first data source connection is inspected. Name and value must match
			// exactly, and once isODBC is true no later attribute resets it to false.
			if (report != null && report.DataSourceConnections.Count > 0)
			{
				foreach (NameValuePair2 item in report.DataSourceConnections[0].Attributes.Collection)
				{
					if (item.Name.Equals("QE_DatabaseType") && item.Value.Equals("ODBC (RDO)"))
					{ 
						isODBC = true;
					}
				}
			}


			if (!isODBC)
			{
				SetConnection(report, conf.Company, conf.SQLServer, conf.SQLUserName, conf.SQLPassword);
			}
			else
			{
				// This builds the same string that BlobManager.GetTableConnectionInfo returns for
				// ODBC.
				var c = string.Empty;
				if (Environment.Is64BitProcess)
					c = $"DRIVER={{B1CRHPROXY}};SERVERNODE={conf.SQLServer};DATABASE={conf.Company}";
				else
					c = $"DRIVER={{B1CRHPROXY32}};SERVERNODE={conf.SQLServer};DATABASE={conf.Company}";

				ConnectionInfo connectionInfo = new ConnectionInfo();
				connectionInfo.ServerName = c;
				connectionInfo.DatabaseName = conf.Company;
				connectionInfo.UserID = conf.SQLUserName;
				connectionInfo.Password = conf.SQLPassword;

				NameValuePairs2 properties = new NameValuePairs2();
				properties.Set("ConnectionString", c);
				// The connection string is set on the data source first, and then each table
				// receives a ConnectionInfo whose ServerName holds that same string.
				report.DataSourceConnections[0].SetLogonProperties(properties);

				// Only the main report's tables are visited in this branch. Subreports are not
				// opened here, unlike in SetConnection.
				foreach (Table table in report.Database.Tables)
				{
					// Starting from the table's existing LogOnInfo keeps its other logon fields.
					// Only ConnectionInfo is replaced, and every table gets the same instance.
					TableLogOnInfo logonInfo = table.LogOnInfo;
					logonInfo.ConnectionInfo = connectionInfo;

					table.ApplyLogOnInfo(logonInfo);
				}
			}

				logger.Trace($"Parameters count: {repParameters.Count}");
			// The pairs are traced one by one before BlobManager.SetParameters applies them.
			repParameters.ForEach(e =>
			{
				try
				{
					logger.Trace($"Set parameters: {e.Key}={e.Value}");
				}
				catch (Exception ex)
				{
					logger.Trace("Niespodziewany błąd:" + ex.Message);
				}
			});
			
            // BlobManager.SetParameters logs each failing pair instead of throwing, so this method
            // returns the report even if some parameters were not set.
            BlobManager.SetParameters(report, repParameters);

			return report;
		}

		/// <summary>
		/// The caller owns the returned document and the template file written under
		/// ApplicationData.
		/// </summary>
		public static TestResult GetReportToTest(CompanyService companyService, string company, string sqlServer, string sqlUseName, string sqlPassword, string reportType="INV20002")
		{

			TestResult result = new TestResult();
			result.doc = new ReportDocument();
			// GetFile opens with FileMode.CreateNew, so a fresh GUID name is needed; if the file
			// already existed, GetFile would return false.
			result.fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Guid.NewGuid().ToString()+".rpt");

            var success = GetFile(reportType, result.fileName, companyService);

            result.doc.Load(result.fileName);
			bool isODBC = false;
			if (result.doc != null && result.doc.DataSourceConnections.Count > 0)
			{
				foreach (NameValuePair2 item in result.doc.DataSourceConnections[0].Attributes.Collection)
				{
					if (item.Name.Equals("QE_DatabaseType") && item.Value.Equals("ODBC (RDO)"))
					{
						isODBC = true;
					}
				}
			}

			// Packs the arguments into a Conf so that the binding code matches GetReportDocument.
			var conf = new Conf { Company = company, SQLPassword = sqlPassword, SQLServer = sqlServer, SQLUserName = sqlUseName };

			if (!isODBC)
			{
				SetConnection(result.doc, conf.Company, conf.SQLServer, conf.SQLUserName, conf.SQLPassword);
			}
			else
			{
				var c = string.Empty;
				if (Environment.Is64BitProcess)
					c = $"DRIVER={{B1CRHPROXY}};SERVERNODE={conf.SQLServer};DATABASE={conf.Company}";
				else
					c = $"DRIVER={{B1CRHPROXY32}};SERVERNODE={conf.SQLServer};DATABASE={conf.Company}";

				ConnectionInfo connectionInfo = new ConnectionInfo();
				connectionInfo.ServerName = c;
				connectionInfo.DatabaseName = conf.Company;
				connectionInfo.UserID = conf.SQLUserName;
				connectionInfo.Password = conf.SQLPassword;

				NameValuePairs2 properties = new NameValuePairs2();
				properties.Set("ConnectionString", c);
				result.doc.DataSourceConnections[0].SetLogonProperties(properties);

				foreach (Table table in result.doc.Database.Tables)
				{
					TableLogOnInfo logonInfo = table.LogOnInfo;
					logonInfo.ConnectionInfo = connectionInfo;

					table.ApplyLogOnInfo(logonInfo);
				}
			}

			// DocKey@ is set to the integer 1 here, while the other overload passes the code
			// string.
			var key = 1;
			// Only the parameter count is checked here, not whether a field named DocKey@ exists.
			if (result.doc.ParameterFields.Count > 0)
			{
				result.doc.SetParameterValue($"DocKey@", key);
			}

			return result;
		}
		/// <summary>
		/// Loads the file at filename as given, binds the connection, and sets DocKey@ to code.
		/// </summary>
		public static ReportDocument GetReportDocument(string Type, string code, ref string filename, Conf conf)
		{
			ReportDocument report = new ReportDocument();
			report.Load(filename);

            bool isODBC = false;
            if (report != null && report.DataSourceConnections.Count > 0)
            {
                foreach (NameValuePair2 item in report.DataSourceConnections[0].Attributes.Collection)
                {
                    if (item.Name.Equals("QE_DatabaseType") && item.Value.Equals("ODBC (RDO)"))
                    {
                        isODBC = true;
                    }
                }
            }

			if (!isODBC)
			{
				SetConnection(report, conf.Company, conf.SQLServer, conf.SQLUserName, conf.SQLPassword);
			}
			else
            {
				var c = string.Empty;
				if (Environment.Is64BitProcess)
					c = $"DRIVER={{B1CRHPROXY}};SERVERNODE={conf.SQLServer};DATABASE={conf.Company}";
				else
					c = $"DRIVER={{B1CRHPROXY32}};SERVERNODE={conf.SQLServer};DATABASE={conf.Company}";

				ConnectionInfo connectionInfo = new ConnectionInfo();
				connectionInfo.ServerName = c;
				connectionInfo.DatabaseName = conf.Company;
				connectionInfo.UserID = conf.SQLUserName;
				connectionInfo.Password = conf.SQLPassword;

                NameValuePairs2 properties = new NameValuePairs2();
				properties.Set("ConnectionString", c);
				report.DataSourceConnections[0].SetLogonProperties(properties);

				foreach (Table table in report.Database.Tables)
                {
					TableLogOnInfo logonInfo = table.LogOnInfo;
					logonInfo.ConnectionInfo = connectionInfo;

					table.ApplyLogOnInfo(logonInfo);
				}
			}

			if (report.ParameterFields.Count > 0)
			{
				report.SetParameterValue("DocKey@", code);
			}

			return report;
		}
		/// <summary>
		/// Applies logon info to every table, as BlobManager.SetConnection does, but exceptions
		/// propagate to the caller.
		/// </summary>
		private static void SetConnection(ReportDocument report, string databaseName, string serverName, string userName, string password)
		{
			ConnectionInfo connectionInfo = new ConnectionInfo();

			connectionInfo.Type = ConnectionInfoType.SQL;

			connectionInfo.ServerName = serverName;
			connectionInfo.UserID = userName;
            connectionInfo.Password = password;
			connectionInfo.DatabaseName = databaseName;
			connectionInfo.IntegratedSecurity = false;

			foreach (Table table in report.Database.Tables)
			{
				// Tables whose Name and Location are both "Command" are skipped, as in
				// BlobManager.SetConnection.
				if (!(table.Name == "Command" && table.Location == "Command"))
				{
					SetTableConnectionInfo(table, connectionInfo);
				}
			}
			// Every subreport is opened and bound recursively with the same credentials.
			foreach (ReportObject reportObject in (ReadOnlyCollectionBase)report.ReportDefinition.ReportObjects)
			{

				if (reportObject.Kind != ReportObjectKind.SubreportObject)
					continue;
				SubreportObject subreportObject = (SubreportObject)reportObject;
				ReportDocument subReportDocument = report.OpenSubreport(subreportObject.SubreportName);
				SetConnection(subReportDocument, databaseName, serverName, userName, password);
			}
		}

		/// <summary>
		/// Copies the credentials into a new CRQE logon and uses ServerName unchanged, with no ODBC
		/// string, no connectivity logging and no exception handling.
		/// </summary>
		private static void SetTableConnectionInfo(Table table, ConnectionInfo ci)
		{

			CrystalDecisions.Shared.TableLogOnInfo logonInfo = new CrystalDecisions.Shared.TableLogOnInfo();
			
			logonInfo.ConnectionInfo = new CrystalDecisions.Shared.ConnectionInfo();
			logonInfo.ConnectionInfo.Type = CrystalDecisions.Shared.ConnectionInfoType.CRQE;
			logonInfo.ConnectionInfo.Password = ci.Password;
			logonInfo.ConnectionInfo.ServerName = ci.ServerName;
			logonInfo.ConnectionInfo.DatabaseName = ci.DatabaseName;
			logonInfo.ConnectionInfo.UserID = ci.UserID;
			table.ApplyLogOnInfo(logonInfo);
			
		}

		/// <summary>
		/// Company serves as both DatabaseName and the DATABASE= value, and SQLServer serves as
		/// both ServerName and SERVERNODE=.
		/// </summary>
		public class Conf
		{
			public string Company;
			public string SQLServer;
			public string SQLUserName;
			public string SQLPassword;
		}

        /// <summary>
        /// fileName is the path from which doc was loaded.
        /// </summary>
        public class TestResult
        {
			public ReportDocument doc;
			public string fileName;
        }
    }
}
