/*
 * Resolves the SAP user, employee and department behind a connection token and looks up the
 * printer configured for that user. The token constructor reads company details from the
 * connection holder, runs two single-value queries for the employee and department ids, and then
 * calls SetPrinterNameInSAP, so construction throws when no printer is configured. The printer is
 * looked up first on the employee record and then on the user's default group. PrinterNameInSAP
 * repeats this lookup on every read. The five-argument constructor only copies its values and runs
 * no query.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.Core2.PrintLabels
{
    public class UserPrinter : IUserPrinter
    {
        private string _token;
        public string Token
        {
            get
            {
                return _token;
            }
            internal set
            {
                _token = value;
            }
        }
        public UserPrinter(string token)
        {
            this.Token = token;
            CompanyName = CylaLia.Core2.Connection.ConnectionHolder.GetCompany(token).CompanyDB;
            UserName = CylaLia.Core2.Connection.ConnectionHolder.GetCompany(token).UserName;
            UserId = CylaLia.Core2.Connection.ConnectionHolder.GetCompany(token).UserSignature;
            // Both ids come from single-column lookups keyed by the user signature: empID from
            // OHEM where userId matches, and Department from OUSR where USERID matches.
            EmployeeId = CylaLia.Core2.DI.Database.QueryManager.ExecuteSimpleQuery<int>(this.Token, "OHEM", "empID", "userId", UserId);
            EmployeeDepartmentId = CylaLia.Core2.DI.Database.QueryManager.ExecuteSimpleQuery<int>(this.Token, "OUSR", "Department", "USERID", UserId);
            // The return value is discarded; a missing printer throws here, so no instance is
            // created this way without one.
            SetPrinterNameInSAP();
        }
        /// <summary>
        /// Token is not assigned here, so later printer lookups pass a null token to the query
        /// layer.
        /// </summary>
        public UserPrinter(string userName,int userId,string companyName,int employeeId, int employeeDepartmentId)
        {
            UserName = userName;
            UserId = userId;
            CompanyName = companyName;
            EmployeeId = employeeId;
            EmployeeDepartmentId = employeeDepartmentId;

        }
        public string UserName { get; private set; }
        public int UserId { get; private set; }
        public string CompanyName { get; private set; }
        public int EmployeeId { get; private set; }
        public int EmployeeDepartmentId { get; private set; }
        public string PrinterNameInSAP { get 
            {
                return SetPrinterNameInSAP();
            } }
        public string SetPrinterNameInSAP()
        {
            // The employee-level printer in OHEM.U_Printer takes precedence; a null or empty value
            // moves on to the group fallback.
            string  user = CylaLia.Core2.DI.Database.QueryManager.ExecuteSimpleQuery<string>(this.Token, "OHEM", "U_Printer", "empID", EmployeeId);
            if (string.IsNullOrEmpty(user))
            {
                // Group fallback takes the first column (U_UserPrinter) of the user's default group row;
                // an empty result leads to the exception below.
                try
                {
                    CylaLia.Core2.DI.Database.QueryManager query = new CylaLia.Core2.DI.Database.QueryManager();
                    query.CommandText = string.Format(@"SELECT T1.""U_UserPrinter"", T0.""DfltsGroup"" FROM ""OUDG"" T1 
                                    INNER JOIN ""OUSR"" T0 ON T0.""DfltsGroup"" = T1.""Code"" WHERE T0.""USERID"" = {0} ", UserId);
                    // The using block disposes the recordset even when reading the field throws.
                    using (CylaLia.Core2.DI.Database.CTRecordset rs = query.Execute(this.Token))
                    {
                        if (rs.RecordCount != 0)
                            user = rs.Fields.Item(0).Value;
                    }
                }
                catch (Exception)
                { }
                // Reached when the group query throws or after it has run.
                if (string.IsNullOrEmpty(user))
                {
                    throw new Exception("Printer must be set in SAP");
                }
            }
            return user;
        }
    }
}
