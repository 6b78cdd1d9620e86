/*
 * Saves a list of license plates against a base document and builds one inventory register that
 * records every plate line as an incoming movement. A register header gets the base document's
 * entry, type and a generated code. Each plate is then either loaded and updated, or created. Its
 * header fields and lines are written, and batch or serial entries are resolved from the base
 * document's inventory transaction log. A register line is appended for each plate line, the
 * register is added only when createRegister is true, and the company service is disposed in a
 * finally block.
 */
using CylaLia.Base.Extensions;
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.WebAPI.Tools;

using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WebAPI.LicensePlates
{
	public partial class LicensePlateManager
	{
		/// <summary>
		/// An empty list returns before any service is opened or code generated. baseDocEntry and
		/// baseDocType are stored on the register and filter the transaction-log queries.
		/// </summary>
		public static void SaveLpl(WMSConnection conn, List<BusinessItem> licensePlates, int baseDocEntry, int baseDocType, bool createRegister = true)
		{
			if (licensePlates.Count == 0)
			{
				return;
			}

			var codeGenerator = ((OpenNETCF.IoC.ManagedObjectCollection<object>)OpenNETCF.IoC.RootWorkItem.Items).Get<CodeGenerator>("CT_WMS_OIRG");
			var cs = conn.Company.GetCompanyService();
			var ser = cs.GetGeneralService("CT_WMS_OIRG");
			//header
			var par = (GeneralData)ser.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
			var regLines = par.Child("CT_WMS_IRG1");
			// Register (CT_WMS_OIRG) and plate (CT_WMS_OSTU) services come from the same company
			// service, which the finally block disposes.
			var serLpl = cs.GetGeneralService("CT_WMS_OSTU");
			par.SetProperty("U_TrgDocEnt", baseDocEntry);
			par.SetProperty("U_TrgDocType", baseDocType);
			// One code is generated per call, so all plates in the list share a single register.
			var code = codeGenerator.GenerateCode(conn);
			par.SetProperty("Code", code);
			try
			{
				foreach (var lpl in licensePlates)
				{

					GeneralData l = null;
					GeneralDataCollection lines = null;
					lpl["Status"] = "O";
					bool isAdd = false;
					// A header entry named "InDB", when present, decides by its text being "true"
					// in any case. Otherwise existence is looked up by the plate's code. When
					// isAdd is true, the stored record is loaded and updated rather than created.
					if (lpl.Header.Count(p => p.Name.Equals("InDB", StringComparison.InvariantCultureIgnoreCase)) > 0)
					{
						isAdd = lpl["InDB"].ToString().Equals("true", StringComparison.InvariantCultureIgnoreCase);
					}
					else
					{
						isAdd = CylaLia.Base.Extensions.SU.SUExtensions.SUExistsCode(conn, lpl["Code"]);

					}

					if (isAdd)
					{
						var lplPar = (GeneralDataParams)serLpl.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
						// The plate's "Code" is matched against the U_Code column to find the
						// record key. Single quotes in the value are doubled by EscapeSqlValue.
						var lplCode = conn.ExecuteScalar<string>(String.Format("SELECT \"Code\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'{0}'", EscapeSqlValue((object)lpl["Code"])));
						lplPar.SetProperty("Code", lplCode);
						l = serLpl.GetByParams(lplPar);
						l.ToXMLString();
					}
					else
					{
						l = (GeneralData)serLpl.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
					}

					lines = l.Child("CT_WMS_STU1");

					// Only header properties that have a DBField are copied, written under that
					// field name.
					foreach (var p in lpl.BusinessObject.Header)
					{
						if (!String.IsNullOrEmpty(p.DBField))
						{
							l.SetProperty(p.DBField, lpl.Header[p.Name]);
						}
					}
					l.SetProperty("U_Code", lpl["U_Code"]);
					var lastLineId = 1;
					// Only the first child collection becomes plate lines.
					for (int i = 0; i < lpl.Childs[0].Properties.Count; i++)
					{

						var lc = lpl.Childs[0].Properties[i];
						// The management-type key is "ManageType" when an entry has it, otherwise
						// "ManType".
						var prop = lc.Properties.Exists(k => k.Name.EqualsICIC("ManageType")) ? "ManageType" : "ManType";
						GeneralData lp;

						if (isAdd && i < lines.Count)
						{
							lp = lines.Item(i);
						}
						else
						{
							lp = lines.Add();

						}
						lp.SetProperty("U_ItemCode", lc["ItemCode"]);
						lp.SetProperty("U_Quantity", lc["Quantity"]);
						// "BN" maps to "B", with the batch entry found in the base document's
						// transaction log by item code and distribution number.
						if (lc[prop].ToString().Equals("BN", StringComparison.InvariantCultureIgnoreCase))
						{
							lp.SetProperty("U_ManageType", "B");
							var batchAbsEntry = conn.ExecuteScalar<int>(String.Format(@"SELECT DISTINCT T1.""MdAbsEntry"" FROM ""OITL"" T0
INNER JOIN ""ITL1"" T1 ON T0.""LogEntry"" = T1.""LogEntry""
INNER JOIN ""OBTN"" T2 ON T1.""MdAbsEntry"" = T2.""AbsEntry"" -- AND T1.""ItemCode"" = T2.""ItemCode"" AND T1.""SysNumber"" = T2.""SysNumber""
WHERE T0.""DocEntry"" = {0} AND T0.""DocType"" = {1} AND T0.""ItemCode"" = N'{2}' AND T2.""DistNumber"" = N'{3}'", baseDocEntry, baseDocType, EscapeSqlValue((object)lc["ItemCode"]), EscapeSqlValue((object)lc["DistNumber"])));
							lp.SetProperty("U_SnOrBtnAbs", batchAbsEntry);
						}
						else if (lc[prop].ToString().Equals("SN", StringComparison.InvariantCultureIgnoreCase))
						{
							lp.SetProperty("U_ManageType", "S");
							var snAbsEntry = conn.ExecuteScalar<int>(String.Format(@"SELECT DISTINCT T1.""MdAbsEntry"" FROM ""OITL"" T0
INNER JOIN ""ITL1"" T1 ON T0.""LogEntry"" = T1.""LogEntry""
INNER JOIN ""OSRN"" T2 ON T1.""MdAbsEntry"" = T2.""AbsEntry"" -- AND T1.""ItemCode"" = T2.""ItemCode"" AND T1.""SysNumber"" = T2.""SysNumber""
WHERE T0.""DocEntry"" = {0} AND T0.""DocType"" = {1} AND T0.""ItemCode"" = N'{2}' AND T2.""DistNumber"" = N'{3}'", baseDocEntry, baseDocType, EscapeSqlValue((object)lc["ItemCode"]), EscapeSqlValue((object)lc["DistNumber"])));
							lp.SetProperty("U_SnOrBtnAbs", snAbsEntry);
						}
						else
						{
							// Any other type maps to "N" and stores no batch or serial entry.
							lp.SetProperty("U_ManageType", "N");
						}

						//Register
						var regL = regLines.Add();
						regL.SetProperty("U_ItemCode", lc["ItemCode"]);
						regL.SetProperty("U_WhsCode", lpl.Header["WhsCode"]);
						regL.SetProperty("U_LplCode", lpl["Code"]);
						// lastLineId restarts at 1 for each plate, so line ids run 1..n within a
						// plate.
						regL.SetProperty("U_LplLineId", lastLineId);
						regL.SetProperty("U_Quantity", lc["Quantity"]);
						regL.SetProperty("U_Direction", "IN");
						lastLineId++;
					}
					if (isAdd)
					{
						serLpl.Update(l);
					}
					else
					{
						serLpl.Add(l);
					}

					conn.Company.GetLastErrorCode();
					// Checked after each plate, so an error stops the loop with earlier plates
					// already saved.
					if (conn.Company.GetLastErrorCode() > 0)
					{
						throw new Exception(String.Format("License plate saving error with SAP code: {0} and message: {1}", conn.Company.GetLastErrorCode(), conn.Company.GetLastErrorDescription()));
					}

				}
				if (createRegister)
				{
					ser.Add(par);
				}

				if (conn.Company.GetLastErrorCode() > 0)
				{
					throw new Exception(String.Format("Inventory register saving error with SAP code: {0} and message: {1}", conn.Company.GetLastErrorCode(), conn.Company.GetLastErrorDescription()));
				}

			}
			finally
			{
				((IDisposable)cs).Dispose();
			}
		}

		private static string EscapeSqlValue(object value)
		{
			// A null value yields an empty string.
			return value == null ? String.Empty : value.ToString().Replace("'", "''");
		}
	}
}
