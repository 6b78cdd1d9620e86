/*
 * Supplies the SQL text the add-on runs against an SAP HANA database: reads of its own user
 * tables, of user and employee records, and of the stored add and update queries for a transaction
 * type. Identifiers are double-quoted as HANA requires. String parameters go through Escape before
 * being formatted into single-quoted literals.
 */
using CylaLia.LabelPrinting.LabelPrintingAddon.Handlers;
using System;

namespace CylaLia.LabelPrinting.LabelPrintingAddon.Queries
{
    public class HANAQueries : IQueries
    {
        public HANAQueries() { }
    /// <summary>
    /// Reads every row of the trigger table; the caller decides which columns to use.
    /// </summary>
    public String GetTriggerQuery { get { return "SELECT * FROM \"@CT_LP_ETRG\""; } }
    public String GetTransactionTypesQuery { get { return "SELECT * FROM \"@CT_LP_TSTS\""; } }
    public string GetUserQuery(string usercode) { return String.Format("SELECT \"USERID\", \"USER_CODE\", \"U_NAME\" FROM OUSR WHERE \"USER_CODE\" = '{0}'", Escape(usercode)); }

    /// <summary>
    /// userid is an int, so formatting it into the text needs no escaping.
    /// </summary>
    public string GetEmployee(int userid){ return string.Format(@"SELECT CAST(CASE WHEN o1.""empID"" = o1.""userId"" THEN o1.""empID"" ELSE o1.""empID"" END AS int) as Result FROM OHEM o1 JOIN OUSR o2 ON o1.""userId"" = o2.""USERID"" WHERE o1.""userId"" = '{0}'",userid);}
    /// <summary>
    /// Returns the stored add-query text for one transaction type, not the label rows themselves.
    /// </summary>
    public String GetAddQuery(string transactiontype) { return String.Format("SELECT \"U_AddQuery\" FROM \"@CT_LP_RQRY\" WHERE \"U_TransactionType\" = '{0}'", Escape(transactiontype)); }
    public String GetUpdateQuery(string transactiontype) { return String.Format("SELECT \"U_UpdateQuery\" FROM \"@CT_LP_RQRY\" WHERE \"U_TransactionType\" = '{0}'", Escape(transactiontype)); }
    public String GetUserSettingsName(string usercode) { return String.Format("SELECT \"DfltsGroup\" FROM OUSR WHERE \"USER_CODE\" = '{0}'", Escape(usercode)); }
    /// <summary>
    /// Rows with an empty U_UserPrinter are excluded, so "no printer set" comes back as no row.
    /// </summary>
    public String GetUserPrinterFromSettings(string usersettings) { return String.Format("SELECT \"U_UserPrinter\" FROM OUDG WHERE \"Code\" = '{0}' AND \"U_UserPrinter\" <> ''", Escape(usersettings)); }
        
        [Obsolete]
    public String GetEmployeePritner(string userid) { return String.Format("SELECT \"U_Printer\" FROM OHEM WHERE \"UserId\" = {0}", userid); }
    public String GetWebAddress() { return "SELECT \"U_PrintingServer\" FROM \"@CT_LP_CONF\""; }

    /// <summary>
    /// Doubles single quotes, so ab'c becomes ab''c inside the literal. A null stays null, which
    /// String.Format writes as an empty string, giving ''.
    /// </summary>
    private static string Escape(string value) { return value == null ? null : value.Replace("'", "''"); }

}
}
