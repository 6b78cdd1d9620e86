/*
 * Supplies the same query set for Microsoft SQL Server, using square brackets around user table
 * names such as [@CT_LP_ETRG] instead of HANA's double quotes. String parameters are quote-escaped
 * before being formatted into single-quoted literals. Here the user ID in GetEmployee is written
 * unquoted.
 */
using CylaLia.LabelPrinting.LabelPrintingAddon.Handlers;
using System;

namespace CylaLia.LabelPrinting.LabelPrintingAddon.Queries
{
    public class SQLQueries : IQueries
    {
        public SQLQueries() { }
        /// <summary>
        /// Reads every row of the trigger table; the caller decides which columns to use.
        /// </summary>
        public String GetTriggerQuery { get { return "SELECT * FROM [@CT_LP_ETRG]"; } }
        public String GetTransactionTypesQuery { get { return "SELECT * FROM [@CT_LP_TSTS]"; } }
        public string GetUserQuery(string usercode) { return String.Format("SELECT USERID, USER_CODE, U_NAME FROM OUSR WHERE USER_CODE = '{0}'", Escape(usercode)); }

        public string GetEmployee(int userid)
        {
            // Joins OHEM to OUSR on the user ID and returns the employee ID cast to int in a
            // column named Result.
            return string.Format(@"SELECT CAST(
             CASE 
                  WHEN o1.empID = o1.userId
                     THEN o1.empID
                  ELSE o1.empID
             END AS int) as Result FROM OHEM o1 JOIN OUSR o2 ON o1.userId = o2.USERID
			 WHERE o1.userId = {0}", userid);
        }
        /// <summary>
        /// Returns the stored add-query text for one transaction type, not the label rows
        /// themselves.
        /// </summary>
        public String GetAddQuery(string transactiontype) { return String.Format("SELECT U_AddQuery FROM [@CT_LP_RQRY] WHERE U_TransactionType = '{0}'", Escape(transactiontype)); }
        public String GetUpdateQuery(string transactiontype) { return String.Format("SELECT U_UpdateQuery FROM [@CT_LP_RQRY] WHERE U_TransactionType = '{0}'", Escape(transactiontype)); }
        public String GetUserSettingsName(string usercode) { return String.Format("SELECT DfltsGroup FROM OUSR WHERE USER_CODE = '{0}'", Escape(usercode)); }
        /// <summary>
        /// Rows with an empty U_UserPrinter are excluded, so "no printer set" comes back as no row.
        /// </summary>
        public String GetUserPrinterFromSettings(string usersettings) { return String.Format("SELECT U_UserPrinter FROM OUDG WHERE Code = '{0}' AND U_UserPrinter <> ''", Escape(usersettings)); }
        [Obsolete]
        public String GetEmployeePritner(string userid) { return String.Format("SELECT U_Printer FROM OHEM WHERE UserId = {0}", userid); }
        public String GetWebAddress() { return "SELECT U_PrintingServer FROM [@CT_LP_CONF]"; }
        /// <summary>
        /// This parameterless overload always returns an empty string.
        /// </summary>
        public String GetEmployee() { return string.Empty; }

        /// <summary>
        /// Doubles single quotes, so ab'c becomes ab''c inside the literal. A null stays null and
        /// is formatted as an empty string.
        /// </summary>
        private static string Escape(string value) { return value == null ? null : value.Replace("'", "''"); }


    }
}
