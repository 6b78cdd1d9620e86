/*
 * Decides whether a document event should print labels, and if so builds and sends the print
 * requests. A caller creates the resolver with a token, object type, document key and action, then
 * calls Send. Send first checks the trigger table through IsActionTriggered. When the check
 * passes, GetRequests loads a stored SQL text for the object type, runs it against the document
 * key and turns the rows into RequestData items. Each item is then sent through the PrintingClient
 * for the current user's printer.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.PrintLabels.Data;
using NLog;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using CylaLia.LabelPrinting.WebApiData;
using CylaLia.LabelPrinting.WebApiClient;

namespace CylaLia.ProcessForce.API.PrintLabels
{
    class PrintRequestResolver
    {
        /// <summary>
        /// Looked up on each access from the settings instance for Token, so it reflects whatever
        /// that instance currently holds.
        /// </summary>
        internal PrintingClient PrintingClient { get { return LabelsGlobalSettings.getInstance(Token).PrintingClient; } }
        public Logger logger = NLog.LogManager.GetCurrentClassLogger();

        string Token;
        PrintingWebClient printingClient;
        LabelsGlobalSettings globalSettings;
        /// <summary>
        /// Keeps only the settings and web client; Token, objType, docEntry and action are left
        /// unset here, and the trigger and request methods read them.
        /// </summary>
        public PrintRequestResolver(string token , LabelsGlobalSettings globalSettings, PrintingWebClient printingClient)
        {
            this.globalSettings = globalSettings;
            this.printingClient = printingClient;
        }

        string objType;
        string docEntry;
        ActionEnum action;
        /// <summary>
        /// Supplies every value that IsActionTriggered, GetRequests and Send read.
        /// </summary>
        public PrintRequestResolver(string token, string objType, string docEntry, ActionEnum action)
        {
            this.Token = token;
            this.objType = objType;
            this.docEntry = docEntry;
            this.action = action;
        }

        /// <summary>
        /// Resolved anew on every read, so the trigger loop may fetch it repeatedly for the same
        /// row.
        /// </summary>
        private UserPrinter user
        {
            get
            {
                return LabelsGlobalSettings.getInstance(Token).GetUserPrinter( Token );
            }
        }
        /// <summary>
        /// Joins the object type to its trigger rows for this action and lets the first matching
        /// row decide; with no match, or no rows, it returns false.
        /// </summary>
        bool IsActionTriggered()
        {
            var queryManager = new QueryManager
            {
                CommandText = $@"SELECT t1.""U_Employee"",t1.""U_EmployeeDepartment"",t1.""U_PF"" FROM ""@CT_LP_TSTS"" t0
							   inner join ""@CT_LP_ETRG"" t1 on t0.""U_Name"" = t1.""U_ObjectType""
							   where t0.""U_Name"" = @ObjCode and t1.""U_PF"" = @Action
							   order by  t1.""U_Employee"",t1.""U_EmployeeDepartment"" desc"
            };
            queryManager.AddParameter("ObjCode", objType.ToUpper());
            queryManager.AddParameter("Action", action.ToString());
            using (var recordset = queryManager.Execute(Token))
            {
                for (int i = 0; i < recordset.RecordCount; i++)
                {
                    dynamic empID = recordset.Fields.Item("U_Employee").Value;
                    string pfValue = recordset.Fields.Item("U_PF").Value;

                    dynamic empDepID = recordset.Fields.Item("U_EmployeeDepartment").Value;

                    // A row with -666 in both columns applies to every user. A row with -666 in
                    // the employee column applies to the user's department. Otherwise the row
                    // applies only when its employee equals the user's EmployeeId. For example, a
                    // user in department 3 matches a row (-666, 3).
                    if(empID == -666 && empDepID == -666)
                    {
                        return CheckActionType(pfValue);
                    }

                    if (empID == -666 && empDepID == user.EmployeeDepartmentId)
                    {
                        return CheckActionType(pfValue);
                    }

                    if (empID == user.EmployeeId)
                    {
                        return CheckActionType(pfValue);
                    }

                    // Only reached when the row did not match, because each match returns at once.
                    recordset.MoveNext();
                }
                return false;
            }
        }

        /// <summary>
        /// The SQL already filters U_PF by action.ToString(), so this mainly repeats that test
        /// without regard to case. Actions other than Add and OnChange always yield false.
        /// </summary>
        bool CheckActionType( string type)
        {
            switch (action)
            {
                case ActionEnum.Add:
                    return type.Equals($"add", StringComparison.InvariantCultureIgnoreCase);
                case ActionEnum.OnChange:
                    return type.Equals($"OnChange", StringComparison.InvariantCultureIgnoreCase);
            }
            return false;
        }
        public List<RequestData> GetRequests()
        {
            string dbQuery = "";
            try
            {
                // Chooses the add or update query column by action, keyed on the upper-cased
                // object type; a failure here is logged and rethrown.
                dbQuery = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_LP_RQRY", action == ActionEnum.Add ? "U_AddQuery" : "U_UpdateQuery", "U_TransactionType", objType.ToUpper());
                try
                {
                    // Single quotes in docEntry are doubled before it replaces the placeholder. A
                    // null docEntry removes the placeholder, and a null query text throws here and
                    // ends in the empty list.
                    using (var recordset = new QueryManager() { CommandText = dbQuery.Replace("@list_of_cols_val_tab_del", docEntry?.Replace("'", "''")) }.Execute(Token))
                    {
                        return RequestData.CreateRequests(recordset);
                    }
                }
                catch (Exception e)
                {
                    // Failures while running the stored query are swallowed after logging, so
                    // callers get an empty list instead of an exception.
                    logger.Log(NLog.LogLevel.Error, $"Error during GetUpdateQuery {e.Message}, SQL:{dbQuery}", e);
                }
            }
            catch (Exception e)
            {
                logger.Error($"Error during GetUpdateQuery {e.Message}, SQL:{dbQuery}");
                throw;
            }

            return new List<RequestData>();
        }
        [Obsolete]
        internal void Send()
        {
            if (IsActionTriggered())
            {
                foreach (var request in GetRequests())
                {
                    request.Send(PrintingClient, user);
                }
            }
        }

        /// <summary>
        /// Same flow as the obsolete overload, but passes the label employee, printer, requester
        /// and token on to each request.
        /// </summary>
        internal void Send(int labelEmplID, string labelPrinter, string labelRequester, string token)
        {
            if (IsActionTriggered())
            {
                foreach (var request in GetRequests())
                {
                    request.Send(PrintingClient, user, labelEmplID , labelPrinter , labelRequester , token);
                }
            }
        }
    }
}
