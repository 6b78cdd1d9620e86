/*
 * Decides whether a document event should trigger label printing and, if it should, sends the
 * resulting print requests. Send first calls IsActionTriggered, which matches the object type and
 * action against trigger rows and the current user's employee and department. Only on a match does
 * GetRequests load a stored SQL query, insert the document key and turn the result rows into
 * requests. Each request is then sent with the printing client and user printer, both looked up
 * from the global settings by token.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.PrintLabels.Data;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.PrintLabels
{
    [Log("detailed")]
    class PrintRequestResolver
    {
        public Logger logger;
        private string Token;
        private LabelsGlobalSettings globalSettings;
        private PrintingWebClient printingClient;
        private string objType;
        private string docEntry;
        private ActionEnum action;

        internal CylaLia.LabelPrinting.WebApiClient.PrintingClient PrintingClient => LabelsGlobalSettings.getInstance(Token).PrintingClient;

        public PrintRequestResolver(string token, LabelsGlobalSettings globalSettings, PrintingWebClient printingClient)
        {
            logger = LogManager.GetCurrentClassLogger();
            this.globalSettings = globalSettings;
            this.printingClient = printingClient;
        }

        public PrintRequestResolver(string token, string objType, string docEntry, ActionEnum action)
        {
            logger = LogManager.GetCurrentClassLogger();
            this.Token = token;
            this.objType = objType;
            this.docEntry = docEntry;
            this.action = action;

        }

        /// <summary>
        /// This is looked up again from the token-keyed settings on every access, so each
        /// comparison in IsActionTriggered does a new lookup.
        /// </summary>
        private UserPrinter user => LabelsGlobalSettings.getInstance(Token).GetUserPrinter(Token);

        private bool IsActionTriggered()
        {
            //ObjCode
            //U_Employee
            //U_EmployeeDepartment

            QueryManager qm = new QueryManager();
            // Rows are sorted by employee, then by department descending, so the first row that
            // matches in the loop below decides the result.
            qm.CommandText = @"SELECT t1.""U_Employee"",t1.""U_EmployeeDepartment"",t1.""U_PF"" FROM ""@CT_LP_TSTS"" t0
							   inner join ""@CT_LP_ETRG"" t1 on t0.""U_Name"" = t1.""U_ObjectType""
							   where t0.""U_Name"" = @ObjCode and t1.""U_PF"" = @Action
							   order by  t1.""U_Employee"",t1.""U_EmployeeDepartment"" desc";
            qm.AddParameter("ObjCode", objType.ToUpper());
            qm.AddParameter("Action", action.ToString());
            using (var rs = qm.Execute(Token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    var empl = rs.Fields.Item("U_Employee").Value;
                    string type = rs.Fields.Item("U_PF").Value;
                    var empDepart = rs.Fields.Item("U_EmployeeDepartment").Value;

                    // A row with -666 in both columns matches any user. A row with -666 as
                    // employee and a department id matches only users of that department.
                    // Otherwise the row must hold the user's employee id.
                    if ((empl == -666) && (empDepart == -666))
                        return CheckActionType(type);

                    if (empl == -666 && empDepart == user.EmployeeDepartmentId)
                        return CheckActionType(type);

                    if (empl == user.EmployeeId)
                        return CheckActionType(type);

                    // The cursor moves on only when no rule matched, because a match returns
                    // before this line.
                    rs.MoveNext();
                }
                // With no rows, or no row that fits the current user, nothing is printed.
                return false;
            }
        }
        private bool CheckActionType(string type)
        {
            // Actions other than Add and OnChange never trigger printing.
            switch (action)
            {
                case ActionEnum.Add:
                    return type.Equals("add", StringComparison.InvariantCultureIgnoreCase);
                case ActionEnum.OnChange:
                    return type.Equals("OnChange", StringComparison.InvariantCultureIgnoreCase);
                default: return false;
            }
        }
        public List<RequestData> GetRequests()
        {
            string getupdate = string.Empty;
            try
            {
                // Add reads U_AddQuery and any other action reads U_UpdateQuery, from the row
                // whose transaction type equals the upper-cased object type. If this load fails,
                // the error is logged and rethrown to the caller.
                getupdate = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_LP_RQRY", action == ActionEnum.Add ? "U_AddQuery" : "U_UpdateQuery", "U_TransactionType", objType.ToUpper());
                try
                {
                    QueryManager qm = new QueryManager();
                    // Single quotes in docEntry are doubled before the placeholder is replaced, so
                    // 1'2 becomes 1''2.
                    qm.CommandText = getupdate.Replace(@"@list_of_cols_val_tab_del", docEntry?.Replace("'", "''"));

                    using (var rs = qm.Execute(Token))
                    {
                        return RequestData.CreateRequests(rs);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from running the stored query are only logged, and the method then
                    // returns an empty list.
                    logger.Log(NLog.LogLevel.Error, "Error during GetUpdateQuery " + ex.Message + ", SQL:" + getupdate, ex);
                }
            }
            catch (Exception e)
            {
                logger.Error("Error during GetUpdateQuery " + e.Message + ", SQL:" + getupdate);
                throw;
            }
            return new List<RequestData>();
        }
        internal void Send()
        {
            // No requests are queried unless a trigger row matches this user and action.
            if (IsActionTriggered())
            {
                var requests = GetRequests();
                foreach (var item in requests)
                {
                    item.Send(PrintingClient, user);
                }
            }
        }
    }
}
