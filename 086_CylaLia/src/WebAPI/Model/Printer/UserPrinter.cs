/*
 * Holds one user's company, user and employee identifiers and resolves their printer name from the
 * database on demand. The connection-based constructor copies the user data from the connection's
 * company session and looks up employee and department with two queries. The other constructor
 * takes these values directly but leaves the connection unset, and the printer lookup needs that
 * connection.
 */
using CylaLia.WebAPI.Model.Printer.Interface;
using CylaLia.Connection;
using System;
using System.Linq;

namespace CylaLia.WebAPI.Model.Printer
{
    public class UserPrinter : IUserPrinter
    {
		/// <summary>
		/// Tries the employee's own printer first, then the printer of the user's defaults group,
		/// and throws when both are empty.
		/// </summary>
		private string SetPrinterNameInSAP()
		{
			string query = string.Format("SELECT \"U_Printer\" FROM \"OHEM\" WHERE \"empID\" = {0} ", EmployeeId);
			string printerName = _WMSConnection.ExecuteScalar<string>(query);

			if (string.IsNullOrEmpty(printerName))
			{
				query = string.Format("SELECT T1.\"U_UserPrinter\", T0.\"DfltsGroup\" FROM \"OUDG\" T1 \r\nINNER JOIN \"OUSR\" T0 ON T0.\"DfltsGroup\" = T1.\"Code\" WHERE T0.\"USERID\" = {0} ", UserId);
				printerName = _WMSConnection.ExecuteScalar<string>(query);

				if (string.IsNullOrEmpty(printerName))
				{
					throw new Exception("Printer must be set in SAP");

				}
			}

			return printerName;
		}

		public string UserName { get; private set; }
		public int UserId { get; private set; }
		public string CompanyName { get; private set; }
		public int EmployeeId { get; private set; }
		public int EmployeeDepartmentId { get; private set; }     
		/// <summary>
		/// Nothing is cached, so each read runs the lookup queries again.
		/// </summary>
		public string PrinterNameInSAP
        {
			get
            {
				return SetPrinterNameInSAP();
            }      
        }
		public WMSConnection _WMSConnection { get; private set; }

		public UserPrinter(WMSConnection WMSConnection)
        {
			_WMSConnection = WMSConnection;

			CompanyName = _WMSConnection.Company.CompanyDB;
			UserName = _WMSConnection.Company.UserName;
			UserId = _WMSConnection.Company.UserSignature;
			EmployeeId = _WMSConnection.ExecuteScalar<int>(string.Format(@"SELECT ""empID"" from ""OHEM"" where ""userId"" = '{0}' ", UserId.ToString()));
			EmployeeDepartmentId = _WMSConnection.ExecuteScalar<int>(string.Format(@"SELECT ""Department"" FROM ""OUSR"" WHERE ""USERID"" = '{0}' ", UserId.ToString()));
		}

		/// <summary>
		/// Sets no connection, so PrinterNameInSAP can only be read on instances built by the other
		/// constructor.
		/// </summary>
		public UserPrinter(string userName, int userId, string companyName, int employeeId, int employeeDepartmentId)
        {
			UserName = userName;
			UserId = userId;
			CompanyName = companyName;
			EmployeeId = employeeId;
			EmployeeDepartmentId = employeeDepartmentId;
		}

	}
}
