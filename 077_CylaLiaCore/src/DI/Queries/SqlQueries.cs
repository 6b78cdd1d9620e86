/*
 * Installs T-SQL views, functions and procedures by wrapping a definition in EXEC with CREATE or
 * ALTER, picked by whether sys.objects already has an object of that name. SapHana connections are
 * skipped. The function and procedure entry points reuse the view installer, which uses one
 * recordset for the check and the install.
 */
using System;
using CylaLia.Core.DI.Database;

namespace CylaLia.Core.DI.Queries
{
    public class SqlQueries : BaseQueries, IQueries
    {
        public void InstallSpecificFunction(string Token, string commandName, string ViewCommand, string dbType)
        {
            if (dbType == "SapHana")
            {
                return;
            }

            // Only the CREATE or ALTER prefix is added here, so ViewCommand must start just after
            // that keyword.
            InstallSpecificView(Token, commandName, ViewCommand, dbType);
        }

        public void InstallSpecificProcedure(string Token, string commandName, string ViewCommand, string dbType)
        {
            if (dbType == "SapHana")
            {
                return;
            }

            InstallSpecificView(Token, commandName, ViewCommand, dbType);
        }

        public void InstallSpecificView(string Token, string commandName, string ViewCommand, string dbType)
        {
            if (dbType == "SapHana")
            {
                return;
            }

            var rs = new SAPRecordset(Token);
            try
            {
                var operation = string.Empty;
                if (IsScriptExists(rs, commandName))
                {
                    operation = "ALTER ";
                }
                else
                {
                    operation = "CREATE ";
                }

                // Doubling quotes keeps the definition inside the N'...' literal, so 'x' becomes
                // ''x''.
                var query = "EXEC(N'" + operation + ViewCommand.Replace("'", "''") + "')";
                rs.DoQuery(query);
            }
            finally
            {
                // Runs even when a query throws, so the recordset is released on every path.
                rs.CleanMemory();
            }
        }

        /// <summary>
        /// Matches by name only, ignoring schema and object type, so a table with the same name
        /// still leads to ALTER.
        /// </summary>
        private bool IsScriptExists(CTRecordset rs, string entry)
        {
            try
            {
                var Query = "SELECT name FROM sys.objects WHERE name = N'{0}'";
                rs.DoQuery(string.Format(Query, entry?.Replace("'", "''")));
                if (rs.RecordCount == 0)
                {
                    return false;
                }

                return true;
            }
            finally
            {
            }
        }
    }
}
