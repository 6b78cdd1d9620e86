/*
 * Fetches a report template stored as a base64 blob in the Template field of the RDOC table,
 * writes it to a file, loads it as a Crystal ReportDocument, and then rebinds its database logons
 * and fills its parameters. GetReportDocument runs GetFile before Load, so the file is written
 * before the engine opens it. SetConnection walks the main report's tables and each subreport,
 * passing every table to SetTableConnectionInfo, which takes its server name from
 * GetTableConnectionInfo. SetConnection, SetTableConnectionInfo and GetFile log their exceptions
 * through the shared static logger instead of rethrowing them.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace CrystalDriver
{
	public class BlobManager
	{
		/// <summary>
		/// Public and static so other classes can write to the same named logger.
		/// </summary>
		public static Logger logger = LogManager.GetLogger("CrystalLogger");
		/// <summary>
		/// Logs every parameter field's name and type, then sets each key/value pair by parameter
		/// name. A pair that fails is logged and the remaining pairs are still applied.
		/// </summary>
		public static void SetParameters(ReportDocument report, List<KeyValuePair<string, string>> parameters)
		{
			logger.Info($"report.ParameterFields.Count: [{report.ParameterFields.Count}]");
			// The listing has its own try so that a failure while reading parameter metadata does
			// not stop the values from being set.
			try
			{
                for (int i = 0; i < report.ParameterFields.Count; i++)
                {
					logger.Info($"Parameter [{i}] name=[{report.ParameterFields[i].Name}], type=[{report.ParameterFields[i].ReportParameterType.ToString()}]");

				}
			}
			catch (Exception e)
			{
				logger.Error($"Error while print report parameters: [{e.Message}]");
			}


			parameters.ForEach(e =>
			{
				try
				{
					report.SetParameterValue(e.Key, e.Value);
				}
				catch (Exception)
				{
					logger.Error($"Error while set parameter: [{e.Key}] with value [{e.Value}]");
				}
			});
		}

		public static void SetConnection(ReportDocument report, string databaseName, string serverName, string userName, string password, bool isODBC)
		{
            try
            {
				// Only carries the credentials. SetTableConnectionInfo copies these fields into a
				// new CRQE logon for each table.
				ConnectionInfo connectionInfo = new ConnectionInfo
				{
					Type = ConnectionInfoType.SQL,
					ServerName = serverName,
					UserID = userName,
					Password = password,
					DatabaseName = databaseName,
					IntegratedSecurity = false
				};

				logger.Error("SetConnection Enter");
				foreach (Table table in report.Database.Tables)
				{
					// Tables whose Name and Location are both "Command" are left with their
					// existing logon.
					if (!(table.Name == "Command" && table.Location == "Command"))
					{
						SetTableConnectionInfo(table, connectionInfo, isODBC);
					}
				}
				// Recurses into every subreport object with the same credentials, so nested
				// subreports are reached as well.
				foreach (ReportObject reportObject in (ReadOnlyCollectionBase)report.ReportDefinition.ReportObjects)
				{
					if (reportObject.Kind != ReportObjectKind.SubreportObject)
						continue;
					SubreportObject subreportObject = (SubreportObject)reportObject;

					logger.Error("OpenSubreport " + subreportObject.SubreportName);
					ReportDocument subReportDocument = report.OpenSubreport(subreportObject.SubreportName);
					logger.Error("SetConnection Enter subReportDocument "+ subReportDocument.Database);
					SetConnection(subReportDocument, databaseName, serverName, userName, password, isODBC);
				}
			}
            catch (Exception ecx)
            {

				// The try wraps both loops, so the first exception stops binding for the remaining
				// tables and subreports.
				logger.Error("Error while SetConnection:"+ ecx.Message);
			}
		}

		/// <summary>
		/// Type is the DocCode looked up in RDOC. filename is passed by ref but is not reassigned
		/// here.
		/// </summary>
		public static ReportDocument GetReportDocument(string Type, ref string filename, SAPbobsCOM.CompanyService companyService)
		{
			GetFile(Type, filename, companyService);

			ReportDocument report = new ReportDocument();
			report.Load(filename);
			return report;
		}

		/// <summary>
		/// Returns false on any failure. An existing FileName is overwritten with the fetched
		/// template.
		/// </summary>
		public static bool GetFile(string ReportCode, string FileName, SAPbobsCOM.CompanyService companyService)
		{
			try
			{
				SAPbobsCOM.CompanyService oCompService = companyService;
				SAPbobsCOM.BlobParams oBlobParams = oCompService.GetDataInterface(SAPbobsCOM.CompanyServiceDataInterfaces.csdiBlobParams);
				oBlobParams.Table = "RDOC";
				oBlobParams.Field = "Template";
				// The key segment selects the row whose DocCode equals ReportCode.
				SAPbobsCOM.BlobTableKeySegment oKeySegment = oBlobParams.BlobTableKeySegments.Add();
				oKeySegment.Name = "DocCode";
				oKeySegment.Value = ReportCode;

				SAPbobsCOM.Blob blob = oCompService.GetDataInterface(SAPbobsCOM.CompanyServiceDataInterfaces.csdiBlob);
				blob = oCompService.GetBlob(oBlobParams);

				// Content holds base64 text. The decoded bytes are written to disk unchanged.
				byte[] byteArray = System.Convert.FromBase64String(blob.Content);

				FileStream fileStream = new FileStream(FileName, FileMode.Create, FileAccess.Write);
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
		/// The new logon is applied to every table; TestConnectivity is only logged before and
		/// after.
		/// </summary>
		private static void SetTableConnectionInfo(Table table, ConnectionInfo ci, bool isODBC)
		{
			try
			{
				// For ODBC this returns a full driver connection string, which is then placed in
				// ServerName.
				var c = GetTableConnectionInfo(ci.ServerName, ci.DatabaseName, isODBC);

				TableLogOnInfo logonInfo = new TableLogOnInfo();
				logonInfo.ConnectionInfo = new ConnectionInfo();
				logonInfo.ConnectionInfo.Type = ConnectionInfoType.CRQE;
				logonInfo.ConnectionInfo.Password = ci.Password;
				logonInfo.ConnectionInfo.ServerName = c;
				logonInfo.ConnectionInfo.DatabaseName = ci.DatabaseName;
				logonInfo.ConnectionInfo.UserID = ci.UserID;
				logonInfo.ConnectionInfo.IntegratedSecurity = false;


				var oldLogonInfo= table.LogOnInfo;

				// Tested before the new logon is applied, so the log shows the connectivity state
				// before and after.
				var isCorrectConnection = table.TestConnectivity();
				try
				{
					logger.Info( $"BEFORE ApplyLogOnInfo Name=[{table.Name}],Location=[{table.Location}],TestConnectivity() = [{isCorrectConnection}]");
				}
				catch (Exception ex)
				{
					logger.Error($"ERROR ApplyLogOnInfo Name=[{table.Name}],Location=[{table.Location}],TestConnectivity() = [{table.TestConnectivity()}]" + ex.Message);

				}

				{
					table.ApplyLogOnInfo(logonInfo);

					try
					{
						logger.Info($"AFTER ApplyLogOnInfo Name=[{table.Name}],Location=[{table.Location}],TestConnectivity() = [{table.TestConnectivity()}]");
					}
					catch (Exception ex)
					{
						logger.Error($"ERROR ApplyLogOnInfo Name=[{table.Name}],Location=[{table.Location}],TestConnectivity() = [{table.TestConnectivity()}]" + ex.Message);
					}
				}
			}
			catch (Exception ex)
			{
				// A failure here, including one thrown by TestConnectivity, is logged and only
				// affects this table.
				logger.Error("Error while SetTableConnectionInfo:" + ex.Message);
			}
        }
        /// <summary>
        /// Example: isODBC true in a 64-bit process with serverName "srv1" and databaseName "DB1"
        /// gives DRIVER={B1CRHPROXY};SERVERNODE=srv1;DATABASE=DB1, because the doubled braces
        /// produce single braces. With isODBC false the result is just "srv1".
        /// </summary>
        public static string GetTableConnectionInfo(string serverName , string databaseName, bool isODBC)
        {
			var c = string.Empty;
			if (isODBC)
			{
				if (Environment.Is64BitProcess)
					c = $"DRIVER={{B1CRHPROXY}};SERVERNODE={serverName};DATABASE={databaseName}";
				else
					c = $"DRIVER={{B1CRHPROXY32}};SERVERNODE={serverName};DATABASE={databaseName}";
			}
			else
			{
				c = serverName;
			}
			return c;
        }
	}
}
