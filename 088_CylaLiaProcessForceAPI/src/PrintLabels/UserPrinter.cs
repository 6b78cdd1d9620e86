using System;
using CylaLia.Core;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.PrintLabels
{
    public class UserPrinter : IUserPrinter
    {
        private string _token;
        public string Token
        {
            get { return _token; }
            internal set { _token = value; }
        }
        public string UserName { get; private set; } = null;
        public int UserId { get; private set; } = 0;
        public string CompanyName { get; private set; } = null;
        public int EmployeeId { get; private set; } = 0;
        public int EmployeeDepartmentId { get; private set; } = 0;
        public string PrinterNameInSAP
        {
            // Runs the SAP lookup again on every read; the printer name is not cached.
            get { return SetPrinterNameInSAP(); }
        }
        /// <summary>
        /// Summary description for UserPrinter.
        /// Helper class used for set/get printer name in SAP for current user.
        /// </summary>
        public UserPrinter(string token)
        {
            Token = token;

            CompanyName = ConnectionHolder.GetCompany(token).CompanyDB;
            UserName = ConnectionHolder.GetCompany(token).UserName;
            UserId = ConnectionHolder.GetCompany(token).UserSignature;

            EmployeeId = QueryManager.ExecuteSimpleQuery<int>(Token, "OHEM", "empID", "userId", UserId);
            EmployeeDepartmentId = QueryManager.ExecuteSimpleQuery<int>(Token, "OUSR", "Department", "USERID", UserId);

            // Runs the lookup once so that a missing printer throws during construction.
            SetPrinterNameInSAP();
        }

        /// <summary>
        /// Token is left unset and no SAP queries run here.
        /// </summary>
        public UserPrinter(string userName, int userId, string companyName, int employeeId, int employeeDepartmentId)
        {
            UserName = userName;
            UserId = userId;
            CompanyName = companyName;
            EmployeeId = employeeId;
            EmployeeDepartmentId = employeeDepartmentId;
        }

        /// <summary>
        /// Set printer for user based on ERPUsers priority - user's default employee settings or Employee's user group's default settings
        /// </summary>
        public string SetPrinterNameInSAP()
        {
            // The employee's own printer takes priority over the user group default.
            string printerName = QueryManager.ExecuteSimpleQuery<string>(Token, "OHEM", "U_Printer", "empID", EmployeeId);
            if (string.IsNullOrEmpty(printerName))
            {
                try
                {
                    QueryManager query = new QueryManager
                    {
                        CommandText = string.Format(@"SELECT T1.""U_UserPrinter"", T0.""DfltsGroup"" FROM ""OUDG"" T1 
                                    INNER JOIN ""OUSR"" T0 ON T0.""DfltsGroup"" = T1.""Code"" WHERE T0.""USERID"" = {0} ", UserId)
                    };
                    using (var result = query.Execute(Token))
                    {
                        if (result.RecordCount != 0)
                        {
                            // Takes U_UserPrinter from the user's default group row.
                            printerName = (string)result.Fields.Item(0).Value;
                        }
                        // No group row or no printer on it leads to the exception below.
                    }
                }
                catch (Exception) { }
                if (string.IsNullOrEmpty(printerName))
                    throw new Exception("Printer must be set in SAP");
            }
            return printerName;
        }
    }
}
