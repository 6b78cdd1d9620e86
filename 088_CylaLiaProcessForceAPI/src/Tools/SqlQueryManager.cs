/*
 * Builds SQL text and helper tables for the database layer. The three table-creation methods turn
 * a list of column tuples into a column list, name the table with a fresh GUID, run a CREATE TABLE
 * through QueryManager and return the name that later queries must use. Column and table text
 * depend on ConnectionHolder.DbType: on Hana the table is local temporary and gets no collation,
 * while elsewhere varchar columns get COLLATE DATABASE_DEFAULT. The other helpers build
 * comma-separated fragments for select lists and IN clauses, and guard a single-value lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;

using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.Tools
{
    class SqlQueryManager
    {
        public const string COMA = ",";

        internal static string CreateTempTable(string token, DbConnection connection, List<Tuple<string, string, Type>> tableDefinition)
        {
            string tempTableName = string.Empty;

            StringBuilder columnDefinition = new StringBuilder();

            var count = tableDefinition.Count;

            for (int i = 0; i < tableDefinition.Count; i++)
            {
                var tableCol = tableDefinition[i];

                // Each column becomes its quoted name, its type text, an optional collation and a
                // trailing comma except on the last line. For example, ("Code", "nvarchar(50)") on
                // a non-Hana database gives "Code" nvarchar(50) COLLATE DATABASE_DEFAULT followed
                // by a comma.
                columnDefinition.AppendLine(string.Format(@"""{0}"" {1} {2} {3}", tableCol.Item1, tableCol.Item2, isVarChar(tableCol.Item2), isComa(i, count)));
            }

            tempTableName = Guid.NewGuid().ToString();

            // Hana gets the local temporary modifier. Other databases get no modifier, so the
            // name's # prefix is all that sets the table apart.
            string isTemp = ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana ? "local temporary" : "";
            string commandText = string.Format(@"create {0} table ""#{1}""
(
    {2}
)", isTemp, tempTableName, columnDefinition);

            using (var q = new QueryManager())
            {
                q.SetConnection(connection);
                q.CommandText = commandText;

                // The result is disposed at once, because only the table's creation matters here.
                using (var rs = q.Execute(token))
                { }
            }

            // The returned name carries the # but not the double quotes. Callers must quote it
            // themselves, since a GUID contains hyphens.
            return string.Format("#{0}", tempTableName);
        }

        /// <summary>
        /// Same as the overload above, except that the CREATE also runs on the given transaction.
        /// </summary>
        internal static string CreateTempTable(string token, DbConnection connection, List<Tuple<string, string, Type>> tableDefinition, DbTransaction transaction)
        {
            string tempTableName = string.Empty;

            StringBuilder columnDefinition = new StringBuilder();

            var count = tableDefinition.Count;

            for (int i = 0; i < tableDefinition.Count; i++)
            {
                var tableCol = tableDefinition[i];

                columnDefinition.AppendLine(string.Format(@"""{0}"" {1} {2} {3}", tableCol.Item1, tableCol.Item2, isVarChar(tableCol.Item2), isComa(i, count)));
            }

            tempTableName = Guid.NewGuid().ToString();

            string isTemp = ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana ? "local temporary" : "";
            string commandText = string.Format(@"create {0} table ""#{1}""
(
    {2}
)", isTemp, tempTableName, columnDefinition);

            using (var q = new QueryManager())
            {
                q.SetConnection(connection);
                q.SetTransaction(transaction);
                q.CommandText = commandText;

                using (var rs = q.Execute(token))
                { }
            }

            return string.Format("#{0}", tempTableName);
        }

        /// <summary>
        /// Creates an ordinary table named prefix plus GUID, with no # and no temporary modifier.
        /// Only the transaction is set on the query, not a connection. The name is returned
        /// unquoted.
        /// </summary>
        internal static string CreateTable(string token, string prefix, List<Tuple<string, string, Type>> tableDefinition, DbTransaction transaction)
        {
            string tempTableName = string.Empty;

            StringBuilder columnDefinition = new StringBuilder();

            var count = tableDefinition.Count;

            for (int i = 0; i < tableDefinition.Count; i++)
            {
                var tableCol = tableDefinition[i];

                columnDefinition.AppendLine(string.Format(@"""{0}"" {1} {2} {3}", tableCol.Item1, tableCol.Item2, isVarChar(tableCol.Item2), isComa(i, count)));
            }

            tempTableName = string.Format("{0}{1}", prefix, Guid.NewGuid());

            string commandText = string.Format(@"create table ""{0}""
(
    {1}
)", tempTableName, columnDefinition);

            using (var q = new QueryManager())
            {
                q.SetTransaction(transaction);
                q.CommandText = commandText;

                using (var rs = q.Execute(token))
                { }
            }

            return tempTableName;
        }

        /// <summary>
        /// The match is a case-insensitive substring test, so nvarchar(100) and VARCHAR(MAX) both
        /// get the collation clause, but only outside Hana.
        /// </summary>
        private static string isVarChar(string item2)
        {
            if (ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana)
                return "";

            if (item2.ToLower().Contains("varchar"))
                return "COLLATE DATABASE_DEFAULT";

            return "";
        }

        /// <summary>
        /// For count 3, indexes 0 and 1 get a comma and index 2 gets none, which keeps the column
        /// list valid.
        /// </summary>
        private static string isComa(int i, int count)
        {
            if (i + 1 != count)
                return COMA;

            return string.Empty;
        }

        /// <summary>
        /// If any argument is null or empty, this returns an empty string without querying.
        /// Otherwise it hands every value to QueryManager.ExecuteSimpleQuery.
        /// </summary>
        internal static string GetValue(string Token, string tableName, string columnName, string compareColumn, string compareValue)
        {
            if (string.IsNullOrEmpty(tableName) || string.IsNullOrEmpty(columnName) || string.IsNullOrEmpty(compareColumn) || string.IsNullOrEmpty(compareValue))
                return string.Empty;

            var value = QueryManager.ExecuteSimpleQuery<string>(Token, tableName, columnName, compareColumn, compareValue);

            return value;
        }

        /// <summary>
        /// Unlike the IN helpers, this keeps the leading comma so the result can follow existing
        /// columns. The alias is prepended verbatim, so it must include its own separator:
        /// ["A","B"] with "t." gives ",t.A,t.B".
        /// </summary>
        public static string GenerateSqlSelectStatment(IEnumerable<string> list, string alias)
        {
            StringBuilder values = new StringBuilder();

            foreach (string item in list)
            {
                values.AppendFormat(",{0}{1}", alias, item);
            }

            if (values.Length == 0)
                return string.Empty;

            var returnValue = values.ToString();

            return returnValue;
        }

        public static string GenerateSqlInStatment(IEnumerable<string> list)
        {
            StringBuilder values = new StringBuilder();

            foreach (string item in list)
            {
                // Each item becomes a Unicode literal with its single quotes doubled, so O'Neil
                // gives N'O''Neil'. A null item gives N''.
                values.AppendFormat(",N'{0}'", item?.Replace("'", "''"));
            }

            if (values.Length == 0)
                return string.Empty;

            // Drops the leading comma. An empty list returns an empty string, which callers must
            // handle before building IN ().
            var returnValue = values.Remove(0, 1).ToString();

            return returnValue;
        }

        /// <summary>
        /// Integers need no quoting: [1,2,3] gives "1,2,3", and an empty list gives an empty
        /// string.
        /// </summary>
        public static string GenerateSqlInStatment(IEnumerable<int> list)
        {
            StringBuilder values = new StringBuilder();

            foreach (int item in list)
            {
                values.AppendFormat(",{0}", item);
            }

            if (values.Length == 0)
                return string.Empty;

            var returnValue = values.Remove(0, 1).ToString();

            return returnValue;
        }
    }
}
