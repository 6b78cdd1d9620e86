/*
 * Installs HANA functions, procedures and views by dropping any object of the same name in the
 * current schema and then creating it from the given DDL text, both sent as a CT_PF_INSTALL call.
 * Each install method returns at once when dbType is "SqlServer", opens an SAPRecordset from the
 * token, checks for the object with IsScriptExists on that same recordset, and frees it in
 * finally. Single quotes are doubled so the text survives inside the call's quoted argument.
 */
using System;
using CylaLia.Core.DI.Database;
namespace CylaLia.Core.DI.Queries
{
    public class HanaQueries: BaseQueries, IQueries
    {
        public void InstallSpecificFunction(string Token, string commandName, string ViewCommand, string dbType)
        {
            // The match is exact and case-sensitive, so any other value, null included, goes on to
            // install.
            if (dbType == "SqlServer")
                return;

            var correctRs = new SAPRecordset(Token);
            try
            {
                var sql = string.Empty;

                // The existence check matches the name alone, case-insensitively, whatever the
                // object's type.
                if (IsScriptExists(correctRs, commandName))
                {
                    sql = string.Format(" call CT_PF_INSTALL( 'Drop function \"{0}\" ')",
                        commandName.Replace("'", "''"), System.Environment.NewLine);
                    correctRs.DoQuery(sql);
                }

                // ViewCommand holds the text after CREATE, for example VIEW "V1" AS SELECT 'a'
                // FROM DUMMY, which is sent as 'CREATE VIEW "V1" AS SELECT ''a'' FROM DUMMY'
                // followed by a line break.
                var withQuotesRemoved = string.Format(" call CT_PF_INSTALL( 'CREATE {0}\r\n')",
                    ViewCommand.Replace("'", "''"));
                correctRs.DoQuery(withQuotesRemoved);
            }
            finally
            {
                correctRs.CleanMemory();
            }
        }

        public void InstallSpecificProcedure(string Token, string commandName, string ViewCommand, string dbType)
        {
            if (dbType == "SqlServer")
                return;

            var correctRs = new SAPRecordset(Token);
            try
            {
                var sql = string.Empty;

                if (IsScriptExists(correctRs, commandName))
                {
                    sql = string.Format(" call CT_PF_INSTALL( 'Drop PROCEDURE \"{0}\" ')",
                        commandName.Replace("'", "''"), System.Environment.NewLine);
                    correctRs.DoQuery(sql);
                }

                var withQuotesRemoved = string.Format(" call CT_PF_INSTALL( 'CREATE {0}\r\n')",
                    ViewCommand.Replace("'", "''"));
                correctRs.DoQuery(withQuotesRemoved);
            }
            finally
            {
                correctRs.CleanMemory();
            }
        }

        public void InstallSpecificView(string Token, string commandName, string ViewCommand, string dbType)
        {
            if (dbType == "SqlServer")
                return;

            var correctRs = new SAPRecordset(Token);
            try
            {
                var sql = string.Empty;

                if (IsScriptExists(correctRs, commandName))
                {
                    sql = string.Format(@"call CT_PF_INSTALL( 'Drop VIEW ""{0}"" ')",
                        commandName.Replace("'", "''"), System.Environment.NewLine);
                    correctRs.DoQuery(sql);
                }

                // The verbatim string spans two lines, so the line break and indentation before
                // the closing quote become part of the SQL text.
                var withQuotesRemoved = string.Format(@"call CT_PF_INSTALL( 'CREATE {0}
                ')", ViewCommand.Replace("'", "''"));
                correctRs.DoQuery(withQuotesRemoved);
            }
            finally
            {
                correctRs.CleanMemory();
            }
        }
        private bool IsScriptExists(CTRecordset rs, string entry )
        {
            try
            {
                // A null entry formats as an empty string, so the comparison is against N''.
                string IsExistingQuery = string.Format(
                    "SELECT \"OBJECT_NAME\" FROM \"OBJECTS\" WHERE \"SCHEMA_NAME\" = CURRENT_SCHEMA AND UPPER(\"OBJECT_NAME\") = UPPER(N'{0}')",
                    entry == null ? null : entry.Replace("'", "''"));
                rs.DoQuery(IsExistingQuery);
                // Any returned row counts as existing.
                if (rs.RecordCount == 0) //View does not exist
                    return false;
                return true;

            }
            finally
            {
            }           
        }
    }
}
