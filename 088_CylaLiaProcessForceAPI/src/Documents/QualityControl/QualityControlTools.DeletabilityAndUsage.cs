using System;
using System.Globalization;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Documents.QualityControl
{
	/// <summary>
	/// Contains allocation of static methods specified for QualityControl.
	/// </summary>
	internal partial class QualityControlTools
	{
		/// <summary>
		/// Returns the <c>DocEntry</c> of table <c>OSRI</c>.
		/// </summary>
		/// <param name="token">Token of the session.</param>
		/// <param name="itemCode">
		/// <para>
		/// Contains the serial's item code.
		/// </para>
		/// <para>
		/// The specified serial can be referred to multiple items.
		/// </para>
		/// <para>
		/// You should specifically determine which item code shold this serial refer to.
		/// </para>
		/// </param>
		/// <param name="sysNumber">Serial's number.
		/// </param>
		/// <returns>
		/// <c>DocEntry</c> of the serial.
		/// </returns>
		public static int GetSerialAbsEntryCode(string token, string itemCode, int sysNumber)
		{
			// An empty item code or a non-positive number never reaches the database and returns
			// 0.
			if (string.IsNullOrEmpty(itemCode) || sysNumber <= 0)
				return 0;

			return ItemUtils.GetSerialAbsEntryCode(token, itemCode, sysNumber);
		}

		/// <summary>
		/// Gets the value of checking whether a cordial's object can be deleted.
		/// </summary>
		/// <param name="token">Token of the session.</param>
		/// <param name="objType">Object type of the object specified for checking.</param>
		/// <param name="value">
		/// Value of specific row that contains the <c>Code</c> or <c>Name</c> along with the object type specified.
		/// </param>
		/// <returns><c>true</c> the object can be deleted else <c>false</c>.</returns>
		public static bool GetDeletability(string token, ObjectTypes objType, object value)
		{
			try
			{
				using (CTRecordset rsFormula = QueryManager.CreateRecordset(token))
				{
					// The count query comes from GetDeletabilitySqlQuery and takes the value as
					// {0}. A record counts as deletable only when the first column is exactly 0.
					rsFormula.DoQuery(string.Format(GetDeletabilitySqlQuery(objType), EscapeSqlValue(objType, value)));

					// No row, a nonzero count or any exception all give false, so deletion is
					// refused by default.
					if (rsFormula.RecordCount == 0)
						return false;

					if ((int)rsFormula.Fields.Item(0).Value == 0)
						return true;
				}
			}
			catch (Exception ex)
			{
				CylaLia.Core.Exceptions.ExceptionHandler.RegisterError(ex.Message, true, ex);
			}

			return false;
		}

		/// <summary>
		/// Gets count of object used in the specific UDO.
		/// </summary>
		/// <param name="token">Token of the session.</param>
		/// <param name="objType">Object type of the object specified for checking.</param>
		/// <param name="value">
		/// Value of specific row that contains the <c>Code</c> or <c>Name</c> along with the object type specified.
		/// </param>
		/// <returns>Amount of usages of the object.</returns>
		public static int GetUsedCount(string token, ObjectTypes objType, object value)
		{
			try
			{
				using (CTRecordset rsFormula = QueryManager.CreateRecordset(token))
				{
					// Every branch of the query returns one row with a total, because each COUNT
					// yields a row even when it finds nothing.
					rsFormula.DoQuery(string.Format(GetUsedCountSqlQuery(objType), EscapeSqlValue(objType, value)));

					return (int)rsFormula.Fields.Item(0).Value;
				}
			}
			catch (Exception ex)
			{
				CylaLia.Core.Exceptions.ExceptionHandler.RegisterError(ex.Message, true, ex);
			}

			// An exception is registered and reported as 0, the same result as an unused record.
			return 0;
		}

		/// <summary>
		/// QualityControlTest needs a number because its query puts {0} unquoted in one branch; a
		/// non-numeric value throws here, and the calling method's catch handles it.
		/// </summary>
		private static object EscapeSqlValue(ObjectTypes objType, object value)
		{
			if (objType == ObjectTypes.QualityControlTest && value != null)
				return Convert.ToInt64(value, CultureInfo.InvariantCulture);

			return EscapeSqlValue(value);
		}

		/// <summary>
		/// Doubling single quotes keeps a string value inside its N'...' literal, so O'Brien
		/// becomes O''Brien. Values that are not strings pass through unchanged.
		/// </summary>
		private static object EscapeSqlValue(object value)
		{
			string text = value as string;
			return text != null ? text.Replace("'", "''") : value;
		}

		private static string GetUsedCountSqlQuery(ObjectTypes objType)
		{
			// Each database type has its own dialect: brackets and N'' on SQL Server,
			// case-sensitive quoted identifiers and n'' on HANA. Keep both lists in the same order
			// and with the same tables.
			if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.SQL)
			{
				switch (objType)
				{
					case ObjectTypes.Defect:
						// The usages are summed across tables, for example 2 rows in QCT4 and 3 in
						// NTR1 give 5.
						return "SELECT SUM(Quantity) FROM ( SELECT COUNT(DocEntry) [Quantity] FROM [@CT_PF_QCT4] WHERE U_DefCode = N'{0}' UNION ALL SELECT COUNT(DocEntry) FROM [@CT_PF_NTR1] WHERE U_DefCode = N'{0}' ) [T0]";
					case ObjectTypes.Reason:
						return "SELECT SUM(Quantity) FROM ( SELECT COUNT(DocEntry) [Quantity] FROM [@CT_PF_QCT1] WHERE U_RsnCode = N'{0}' UNION ALL SELECT COUNT(DocEntry) FROM [@CT_PF_QCT8] WHERE U_RsnCode = N'{0}' ) [T0]";
					case ObjectTypes.ReasonNcmr:
						return "SELECT COUNT(DocEntry) FROM [@CT_PF_NTR2] WHERE U_NcmrRsnCode = N'{0}'";
					case ObjectTypes.TestProperty:
						return "SELECT SUM(Quantity) FROM ( SELECT COUNT(Code) [Quantity] FROM [@CT_PF_TCL2] WHERE U_PrpCode = N'{0}' UNION ALL SELECT COUNT(Code) FROM [@CT_PF_TPT1] WHERE U_PrpCode = N'{0}' UNION ALL SELECT COUNT(DocEntry) FROM [@CT_PF_QCT1] WHERE U_PrpCode = N'{0}' ) [T0]";
					case ObjectTypes.TestProtocol:
						return "SELECT COUNT(DocEntry) FROM [@CT_PF_OQCT] WHERE U_TestProtocolNo = N'{0}'";
					case ObjectTypes.TestProtocolTemplate:
						return "SELECT COUNT(Code) FROM [@CT_PF_OTCL] WHERE U_TemplateCode = N'{0}'";
					case ObjectTypes.QualityControlTest:
						// {0} is used both unquoted and quoted, which only works because the value
						// was converted to Int64 before formatting.
						return "SELECT SUM(Quantity) FROM ( SELECT COUNT(DocEntry) [Quantity] FROM [@CT_PF_ONTR] WHERE U_QcTestNo = {0} UNION ALL SELECT COUNT(DocEntry) FROM [@CT_PF_OCPL] WHERE U_QcTest = N'{0}' ) [T0]";
					default:
						// This exception is caught by the public callers, so an unsupported type
						// is reported as 0 or false.
						throw new Exception("UDO object is not supported.");
				}
			}
			else if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana)
			{
				switch (objType)
				{
					case ObjectTypes.Defect:
						return "SELECT SUM(\"Quantity\") FROM (SELECT COUNT(\"DocEntry\") AS \"Quantity\" FROM \"@CT_PF_QCT4\" WHERE \"U_DefCode\" = n'{0}' UNION ALL SELECT COUNT(\"DocEntry\") FROM \"@CT_PF_NTR1\" WHERE \"U_DefCode\" = n'{0}') AS T0";
					case ObjectTypes.Reason:
						return "SELECT SUM(\"Quantity\") FROM (SELECT COUNT(\"DocEntry\") AS \"Quantity\" FROM \"@CT_PF_QCT1\" WHERE \"U_RsnCode\" = n'{0}' UNION ALL SELECT COUNT(\"DocEntry\") FROM \"@CT_PF_QCT8\" WHERE \"U_RsnCode\" = n'{0}') AS T0";
					case ObjectTypes.ReasonNcmr:
						return "SELECT COUNT(\"DocEntry\") FROM \"@CT_PF_NTR2\" WHERE \"U_NcmrRsnCode\" = n'{0}'";
					case ObjectTypes.TestProperty:
						return "SELECT SUM(\"Quantity\") FROM (SELECT COUNT(\"Code\") AS \"Quantity\" FROM \"@CT_PF_TCL2\" WHERE \"U_PrpCode\" = n'{0}' UNION ALL SELECT COUNT(\"Code\") FROM \"@CT_PF_TPT1\" WHERE \"U_PrpCode\" = n'{0}' UNION ALL SELECT COUNT(\"DocEntry\") FROM \"@CT_PF_QCT1\" WHERE \"U_PrpCode\" = n'{0}') AS T0";
					case ObjectTypes.TestProtocol:
						return "SELECT COUNT(\"DocEntry\") FROM \"@CT_PF_OQCT\" WHERE \"U_TestProtocolNo\" = n'{0}'";
					case ObjectTypes.TestProtocolTemplate:
						return "SELECT COUNT(\"Code\") FROM \"@CT_PF_OTCL\" WHERE \"U_TemplateCode\" = n'{0}'";
					case ObjectTypes.QualityControlTest:
						return "SELECT SUM(\"Quantity\") FROM (SELECT COUNT(\"DocEntry\") AS \"Quantity\" FROM \"@CT_PF_ONTR\" WHERE \"U_QcTestNo\" = {0} UNION ALL SELECT COUNT(\"DocEntry\") FROM \"@CT_PF_OCPL\" WHERE \"U_QcTest\" = n'{0}') AS T0";
					default:
						throw new Exception("UDO object is not supported.");
				}
			}
			else
				throw new Exception("Database connection type is not supported.");
		}
	}
}
