/*
 * Holds a user's identity and finds the SAP printer name to use for them. The parameterless
 * constructor takes the company and user name from BaseModel.Configuration, queries OUSR for the
 * numeric USERID that matches that user code, and takes the employee id from BaseModel. Reading
 * PrinterNameInSAP runs the lookup again on every access. It first tries the employee's own
 * printer in OHEM, then the printer of the user's defaults group, and throws if neither gives a
 * name.
 */
using CylaLia.PDC.Data.Model;
using CylaLia.WebAPI.Model.Printer.Interface;
using System;

namespace CylaLia.WebAPI.Model.Printer
{
    public class UserPrinter : IUserPrinter
    {
        #region Public Properties

        public string UserName { get; private set; }

        public int UserId { get; private set; }

        public string CompanyName { get; private set; }

        public int EmployeeId { get; private set; }

        public int EmployeeDepartmentId { get; private set; }
        /// <summary>
        /// The value is not cached, so each read sends one or two queries to the database.
        /// </summary>
        public string PrinterNameInSAP
        {
            get
            {
                return SetPrinterNameInSAP();
            }
        }
        #endregion Public Properties

        #region Public Constructors

        public UserPrinter()
        {
            CompanyName = BaseModel.Configuration.DatabaseName;
            UserName = BaseModel.Configuration.UserName;
            // Each single quote in the user name is doubled so that the name stays inside the
            // quoted SQL literal. The USERID from the first result row is then parsed as an int.
            UserId = int.Parse(BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"USERID\" FROM \"OUSR\" WHERE \"USER_CODE\" = '{ BaseModel.Configuration.UserName?.Replace("'", "''") }'").Result.First.USERID.Value);
            EmployeeId = BaseModel.EmployeeID;
        }

        /// <summary>
        /// Takes every identity value as given, with no database lookup. This is the only
        /// constructor that sets EmployeeDepartmentId.
        /// </summary>
        public UserPrinter(string userName, int userId, string companyName, int employeeId, int employeeDepartmentId)
        {
            UserName = userName;
            UserId = userId;
            CompanyName = companyName;
            EmployeeId = employeeId;
            EmployeeDepartmentId = employeeDepartmentId;
        }

        #endregion Public Constructors

        #region Private Methods
        /// <summary>
        /// The employee's own printer takes priority. For example, if OHEM has a U_Printer value
        /// for the employee, the defaults-group query is never run.
        /// </summary>
        private string SetPrinterNameInSAP()
        {
            string printerName = "";
            dynamic dynamic = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(string.Format(
                                                                                        @"SELECT
                                                                                            ""U_Printer"" 
                                                                                        FROM 
                                                                                            ""OHEM"" 
                                                                                        WHERE 
                                                                                            ""empID"" = {0}",
                                                                                            this.EmployeeId)).Result;
            // If several rows come back, the last one wins. If no rows come back, printerName
            // stays empty and the fallback runs.
            foreach (var item in dynamic)
            {
                printerName = item.U_Printer.Value;
            }
            // A null or empty U_Printer counts as no printer, so the defaults group linked through
            // OUSR.DfltsGroup is tried next.
            if (string.IsNullOrEmpty(printerName))
            {
                dynamic = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(string.Format(
                                                                                        @"SELECT 
                                                                                            T1.""U_UserPrinter"", T0.""DfltsGroup"" 
                                                                                        FROM 
                                                                                            ""OUDG"" T1 
                                                                                        INNER JOIN 
                                                                                            ""OUSR"" T0 
                                                                                        ON 
                                                                                            T0.""DfltsGroup"" = T1.""Code"" AND T0.""USERID"" = {0} ",
                                                                                            this.UserId)).Result;
                foreach (var item in dynamic)
                {
                    printerName = item.U_UserPrinter.Value;
                }
                if (string.IsNullOrEmpty(printerName))
                {
                    // The lookup fails rather than returning an empty name when no printer is set
                    // at either the employee or the group level.
                    throw new Exception("Printer must be set in SAP");
                }
            }
            return printerName;
        }
        #endregion Private Methods
    }
}
