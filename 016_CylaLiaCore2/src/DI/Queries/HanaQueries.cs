/*
 * Installs HANA functions, procedures and views through calls to the CT_PF_INSTALL procedure. Each
 * install opens a recordset from the token, drops any same-named object found in the current
 * schema, then runs CREATE with the caller's text. The three install methods follow one pattern
 * and differ only in the DROP keyword. IsScriptExists runs its lookup on the caller's recordset,
 * and CleanMemory runs in finally even when a query throws. For the "SqlServer" type nothing is
 * run.
 */
using System;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Queries;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Queries
{
    /// <summary>
    /// PostSharp's logging aspect wraps the methods of this class.
    /// </summary>
    [Log()]
    public class HanaQueries : BaseQueries, IQueries
    {
        /// <summary>
        /// ViewCommand must be the text that follows CREATE, for example FUNCTION "F"() ...;
        /// commandName is only used to find and drop the old object.
        /// </summary>
        public void InstallSpecificFunction(string Token, string commandName, string ViewCommand, string dbType)
        {
            // Any dbType other than the exact, case-sensitive "SqlServer" takes the HANA path.
            if (dbType == "SqlServer")
            {
            }
            else
            {
                CTRecordset rs = new SAPRecordset(Token);
                try
                {
                    
                    string sqlcmd = string.Empty;
                    if (IsScriptExists(rs, commandName))
                    {
                        // The DROP text sits inside a single-quoted argument, so the name is
                        // escaped both for the identifier quotes and for that literal.
                        sqlcmd = string.Format(@" call CT_PF_INSTALL( 'Drop function ""{0}"" ')", EscapeIdentifier(commandName), Environment.NewLine);
                        rs.DoQuery(sqlcmd);
                    }
                    // Doubling apostrophes keeps the whole CREATE statement inside one SQL string
                    // literal: it's becomes it''s.
                    sqlcmd = string.Format(@" call CT_PF_INSTALL( 'CREATE {0}
')", ViewCommand.Replace("'", "''"));
                    rs.DoQuery(sqlcmd);
                }
                finally
                {
                    rs.CleanMemory();
                }
            }
        }
        public void InstallSpecificProcedure(string Token, string commandName, string ViewCommand, string dbType)
        {
            if (dbType == "SqlServer")
            {
            }
            else
            {
                CTRecordset rs = new SAPRecordset(Token);
                try
                {
                    string sqlcmd = string.Empty;
                    if (IsScriptExists(rs, commandName))
                    {
                        // Dropping first lets a reinstall replace a procedure that already exists,
                        // in the same order as the function install.
                        sqlcmd = string.Format(@" call CT_PF_INSTALL( 'Drop PROCEDURE ""{0}"" ')", EscapeIdentifier(commandName), Environment.NewLine);
                        rs.DoQuery(sqlcmd);
                    }
                    sqlcmd = string.Format(@" call CT_PF_INSTALL( 'CREATE {0}
')", ViewCommand.Replace("'","''"));
                    rs.DoQuery(sqlcmd);
                }
                finally
                {
                    rs.CleanMemory();
                }
            }
        }

        public void InstallSpecificView(string Token, string commandName, string ViewCommand, string dbType)
        {
            if (dbType == "SqlServer")
            {
            }
            else
            {
                CTRecordset rs = new SAPRecordset(Token);
                try
                {
                    string sqlcmd = string.Empty;
                    if (IsScriptExists(rs, commandName))
                    {
                        sqlcmd = string.Format(@"call CT_PF_INSTALL( 'Drop VIEW ""{0}"" ')", EscapeIdentifier(commandName), Environment.NewLine);
                        rs.DoQuery(sqlcmd);
                    }
                    sqlcmd = string.Format(@"call CT_PF_INSTALL( 'CREATE {0}
                ')", ViewCommand.Replace("'", "''"));//just in case that View command needs apostrophes
                    rs.DoQuery(sqlcmd);
                }
                finally
                {
                    rs.CleanMemory();
                }
            }
        }
        /// <summary>
        /// Matches any catalog object with that name in the current schema, whatever its type, and
        /// compares names in upper case, so myView finds MYVIEW.
        /// </summary>
        private bool IsScriptExists(CTRecordset rs, string entry)
        {
            try
            {
                // Apostrophes in the name are doubled so it stays inside the N'...' literal; a
                // null entry gives an empty literal.
                string command = string.Format(@"SELECT ""OBJECT_NAME"" FROM ""OBJECTS"" WHERE ""SCHEMA_NAME"" = CURRENT_SCHEMA AND UPPER(""OBJECT_NAME"") = UPPER(N'{0}')", entry?.Replace("'", "''"));
                rs.DoQuery(command);
                // Any returned row counts as an existing object.
                if (rs.RecordCount == 0)
                    return false;
                else
                    return true;
            }
            finally
            {
                
            }
        }

        private static string EscapeIdentifier(string name)
        {
            // Double quotes are doubled first and apostrophes second, so a"b'c becomes a""b''c;
            // null input returns null.
            return name?.Replace("\"", "\"\"").Replace("'", "''");
        }
    }
}
