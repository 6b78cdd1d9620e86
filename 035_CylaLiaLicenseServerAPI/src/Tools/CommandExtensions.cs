/*
 * Extension methods that set a text query on a command, execute it and dispose the command, so a
 * call can chain straight off CreateCommand.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Odbc;

namespace CylaLia.LicenseServer.API.Tools
{
    public static class CommandExtensions
    {
        public static IDataReader ExecuteQuery(this IDbCommand command, String query)
        {
            command.CommandText = query;
            command.CommandType = CommandType.Text;
            // The command is disposed after execution. The returned reader stays the caller's to
            // dispose.
            var reader = command.ExecuteReader();
            command.Dispose();
            return reader;
        }
        /// <summary>
        /// The string argument makes this resolve to the extension and not to the command's own
        /// parameterless ExecuteNonQuery.
        /// </summary>
        public static int ExecuteNonQuery(this IDbCommand command, String query)
        {
            command.CommandText = query;
            command.CommandType = CommandType.Text;
            var reader = command.ExecuteNonQuery();
            command.Dispose();
            return reader;
        }

    }
}
