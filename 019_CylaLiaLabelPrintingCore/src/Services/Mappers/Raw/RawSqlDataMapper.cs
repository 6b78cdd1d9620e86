/*
 * Builds SQL Server statements as plain text and runs them on the mapper's Connection. Values are
 * written into the text instead of being bound: strings, dates and bools become quoted literals
 * with single quotes doubled, byte arrays become hex literals, and other values use their
 * ToString. The select, insert, update and delete statements start with USE [db]; so they run in
 * that database whatever the connection's default. Each Execute method creates a command on the
 * shared Connection, attaches its current transaction and traces the text first when Show_sql is
 * on.
 */
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;
using CylaLia.LabelPrinting.Core.Services.Connections;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using NLog;

namespace CylaLia.LabelPrinting.Core.Services.Mappers.Raw
{
    public class RawSqlDataMapper : RawDataMapper
    {
        /// <summary>
        /// Kept only so Clone can open a new connection. It stays null when the mapper is built
        /// from an existing IConnection.
        /// </summary>
        protected string connstringcopy;
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        private RawSqlDataMapper()
        {
        }
        public RawSqlDataMapper(string connString)
        {
            this.connstringcopy = connString;
            this.Connection = new SqlDbConnection(connString);
        }
        public RawSqlDataMapper(IConnection connection)
        {
            this.Connection = (BaseDbConnection)connection;
        }
        /// <summary>
        /// True for string, DateTime and bool properties, the same types SelectEntityQuery writes
        /// as quoted literals.
        /// </summary>
        public override bool CheckMoustache(BaseColumns bc)
        {
            if (bc.Property.PropertyType == typeof(string) || bc.Property.PropertyType == typeof(DateTime) || bc.Property.PropertyType == typeof(bool))
                return true;
            else
                return false;
        }
        public override string SelectEntityQuery(string tablename, IList<BaseColumns> columns, TargetDbType targetType, IParameterList iparameters)
        {
            tablename = (targetType == TargetDbType.SQL ? tablename : string.Format(@"@{0}", (object)tablename));
            DbParameters parameters = (DbParameters)iparameters;
            string query = string.Empty;
            string query2 = string.Empty;
            // Each column name is uppercased and double-quoted, so RequestId becomes "REQUESTID".
            List<string> list = columns.Select(s => string.Format(@"""{0}""", (object)s.ColumnName.ToUpper(CultureInfo.InvariantCulture))).ToList();
            string formatColummns = string.Join(",", list);
            query = FormatSelectQuery(parameters.RecordCount, formatColummns, tablename, "dbo", parameters.DatabaseName);
            query2 = string.Empty;
            // Parameters with a null Value are left out entirely rather than tested with IS NULL.
            // If every value is null, the query has no WHERE.
            int num = parameters.BaseParameters.Where(c => c.Value != null).Count();
            if (num > 0)
            {
                query2 = " WHERE ";
                foreach (BaseParameters parameter in parameters.BaseParameters)
                {
                    if (parameter.Value == null)
                        continue;
                    if (parameter.ParameterType == typeof(string) || parameter.ParameterType == typeof(DateTime) || parameter.ParameterType == typeof(bool))
                    {
                        // Example: Name O'Neil gives Name = N'O''Neil' AND, while numbers are
                        // written bare, so Id 42 gives Id = 42 AND.
                        query2 += string.Format("{0} = N'{1}' AND ", parameter.Name, parameter.Value.ToString().Replace("'", "''"));
                    }
                    else
                    {
                        query2 += string.Format("{0} = {1} AND ", parameter.Name, parameter.Value.ToString().Replace("'", "''"));
                    }
                }
                // Drops the trailing AND and keeps the spaces around it.
                query2 = query2.Remove(query2.Length - 4, 3);
            }
            string query3 = query + query2;
            // An explicit OrderBy wins. Otherwise a TOP query is ordered by its first column
            // descending.
            if (parameters.OrderBy.Count > 0)
            {
                query3 += string.Format(string.Format(" ORDER BY {0}", (object)string.Join(",", (IEnumerable<string>)parameters.OrderBy)));
            }
            else if (parameters.RecordCount > 0) query3 += string.Format(" ORDER BY 1 DESC");
            return query3;
        }


        public override string SelectProcedureQuery(string tablename, IList<BaseColumns> columns, TargetDbType targetType, IParameterList parameters)
        {
            string format = "EXEC {0} {1}";
            // A parameter named ReportStatus, in any case, is never passed. The rest go in list
            // order as positional arguments, so that order must match the procedure's signature.
            List<BaseParameters> filteredParameters = parameters.BaseParameters.Where(k => !k.Name.Equals("ReportStatus", StringComparison.CurrentCultureIgnoreCase)).ToList();
            // Strings and dates go through QuoteProcedureValue, and a null of any other type
            // becomes NULL. Example: 3, a null int and abc give EXEC proc 3,NULL,'abc'.
            IEnumerable<string> values = filteredParameters.Select(item=> item.ParameterType == typeof(string) || item.ParameterType == typeof(DateTime)? QuoteProcedureValue(item.Value) : (item.Value == null ? "NULL" : item.Value.ToString()));
            string joinedValues = string.Join(",",values);
            string procedureQuery= String.Format(format, tablename, joinedValues);
            return procedureQuery;
        }

        /// <summary>
        /// Strips one pair of enclosing single quotes, doubles the remaining ones and wraps the
        /// result. So 'abc' and abc both give 'abc', it's gives 'it''s', and null gives ''.
        /// </summary>
        internal static string QuoteProcedureValue(object value)
        {
            string text = value == null ? string.Empty : value.ToString();
            if (text.Length >= 2 && text[0] == '\'' && text[text.Length - 1] == '\'')
                text = text.Substring(1, text.Length - 2);
            return "'" + text.Replace("'", "''") + "'";
        }
        /// <summary>
        /// Example: recordcount 10 gives USE [db]; SELECT TOP 10 cols FROM [T], and zero or less
        /// drops the TOP. The table name is not schema-qualified.
        /// </summary>
        public override string FormatSelectQuery(int recordcount, string columns, string tablename, string schema, string dbname)
        {
            {
                if (recordcount > 0)
                    return string.Format("USE [{0}]; SELECT TOP {1} {2} FROM [{3}]", (object)dbname, (object)recordcount, (object)columns, (object)tablename);
                else
                    return string.Format("USE [{0}]; SELECT {1} FROM [{2}]", (object)dbname, (object)columns, (object)tablename);
            }
        }

        /// <summary>
        /// The column list and values arrive already formatted and are inserted verbatim.
        /// </summary>
        public override string FormatAddQuery(string dbname, string tablename, string schema, string columnames, string values)
        {
            return string.Format("USE [{0}]; INSERT INTO [{1}] ({2}) VALUES ({3})", (object)dbname, (object)tablename, (object)columnames, (object)values);
        }
        /// <summary>
        /// columnames is placed verbatim as the SET list and values as the WHERE condition.
        /// </summary>
        public override string FormatUpdateQuery(string dbname, string tablename, string schema, string columnames, string values)
        {
            return string.Format("USE [{0}]; UPDATE [{1}] SET {2} WHERE {3}", (object)dbname, (object)tablename, (object)columnames, (object)values);
        }

        public override string FormatDeleteQuery(string dbname, string tablename, string schema, string values)
        {
            return string.Format("USE [{0}]; DELETE FROM [{1}] WHERE {2}", (object)dbname, (object)tablename, (object)values);
        }
        /// <summary>
        /// The command is disposed on return, but the reader stays open and the caller must dispose
        /// it. While the reader is open, the connection cannot run another command unless multiple
        /// active result sets are enabled.
        /// </summary>
        public override IDataReader ExecuteCustomReader(string schema, string query)
        {
            using (SqlCommand sqlCommand = (SqlCommand)this.Connection.CreateCommand())
            {
                sqlCommand.Transaction = (SqlTransaction)this.Connection.Transaction;
                if (CoreFactory.Instance.Show_sql) { logger.Trace(string.Format("ExecuteCustomReader on [{0}] [{1}]", (object)schema, (object)query)); }
                sqlCommand.CommandText = query;
                return sqlCommand.ExecuteReader();
            }
        }
        public override void ExecuteCustom(string schema, string query)
        {
            using (SqlCommand sqlCommand = (SqlCommand)this.Connection.CreateCommand())

            {
                sqlCommand.Transaction = (SqlTransaction)this.Connection.Transaction;
                if (CoreFactory.Instance.Show_sql) { logger.Trace(string.Format("ExecuteCustom on [{0}] [{1}]", (object)schema, (object)query)); }
                sqlCommand.CommandText = query;
                sqlCommand.ExecuteNonQuery();
            }
        } 

        public override object ExecuteScalar(string schema, string query)
        {
            using (SqlCommand sqlCommand = (SqlCommand)this.Connection.CreateCommand())
            {
                sqlCommand.Transaction = (SqlTransaction)this.Connection.Transaction;
                if (CoreFactory.Instance.Show_sql) { logger.Trace(string.Format("ExecuteScalar on [{0}] [{1}]", (object)schema, (object)query)); }
                sqlCommand.CommandText = query;
                return sqlCommand.ExecuteScalar();
            }
        }
        /// <summary>
        /// The clone opens its own connection from the saved string and shares no transaction with
        /// this mapper.
        /// </summary>
        public override object Clone()
        {
            return (object)new RawSqlDataMapper(this.connstringcopy);
        }

        public override void Dispose()
        {
            this.Connection.Dispose();
        }

        public override void AssignAConnection(IConnection connection)
        {
            this.Connection = (SqlDbConnection)connection;
        }

        /// <summary>
        /// Example: bytes 0x01 and 0xAB give 0x01AB. An empty array gives an empty VARBINARY(MAX),
        /// and null gives NULL.
        /// </summary>
        public override string FormatByteArrayQuery(byte[] b)
        {
            if (b == null)
                return "NULL";
            if (b.Length == 0)
                return "CONVERT(VARBINARY(MAX), '')";
            return $"0x{BitConverter.ToString(b).Replace("-", string.Empty)}";
        }
    }
}
