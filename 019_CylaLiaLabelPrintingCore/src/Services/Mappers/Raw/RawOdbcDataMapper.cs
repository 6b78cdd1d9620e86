/*
 * Implements the mapper for ODBC, emitting SQL with double-quoted identifiers, TOP, UCASE, CALL
 * and SET SCHEMA and running it on a HanaDbConnection or another BaseDbConnection. Each execute
 * method connects lazily, switches schema, joins the connection's current transaction and
 * optionally traces the SQL text. SelectEntityQuery turns DbParameters into equality, IN, NOT IN
 * and BETWEEN conditions, joins them with AND and adds ORDER BY. Literal formatting (quoting,
 * dates, hex byte arrays) has to match what the base class builds, because base Add, Update and
 * Delete call these overrides.
 */
using CylaLia.LabelPrinting.Core.Services.Connections;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using CylaLia.LabelPrinting.Core.Database;
using System.Linq;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Tools;
using NLog;
using System.Globalization;

namespace CylaLia.LabelPrinting.Core.Services.Mappers.Raw
{
    public class RawOdbcDataMapper : RawDataMapper
    {

        /// <summary>
        /// Stored only by the string constructor for Clone; it stays null when the mapper is built
        /// from an IConnection.
        /// </summary>
        protected string connstringcopy;
        /// <summary>
        /// Static and shared by all instances; it counts schema-switch failures in the reader path.
        /// </summary>
        public static int licznik = 0;
        private static Logger logger = LogManager.GetCurrentClassLogger();
        private RawOdbcDataMapper()
        {

        }
        public RawOdbcDataMapper(string connString)
        {
            connstringcopy = connString;
            // Every mapper built from a string opens its own new HanaDbConnection.
            this.Connection = new HanaDbConnection(connString);
        }
        public RawOdbcDataMapper(IConnection connection)
        {
            // A plain cast: an IConnection that is not a BaseDbConnection throws
            // InvalidCastException.
            this.Connection = (BaseDbConnection)connection;
        }
        #region Overrides
        public override bool CheckMoustache(BaseColumns bc)
        {
            // Decides quoting in base Update and Delete: e.g. an int key is written as Id = 5, but
            // a string key as Code = 'A'.
            if (bc.Property.PropertyType == typeof(string) || bc.Property.PropertyType == typeof(DateTime) || bc.Property.PropertyType == typeof(bool) || bc.Property.PropertyType == typeof(Byte[]))
                return true;
            else
                return false;
        }

        public override string SelectEntityQuery(string tablename, IList<BaseColumns> columns, TargetDbType targetType, IParameterList iparameters)
        {
            // Non-SQL targets prefix the table with '@', and both are then upper-cased, e.g.
            // "orders" becomes "@ORDERS".
            tablename = (targetType == TargetDbType.SQL) ? tablename : string.Format("@{0}", tablename);
            tablename = tablename.ToUpperInvariant();
            // Needs the concrete DbParameters type; any other IParameterList fails the cast.
            DbParameters parameters = (DbParameters)iparameters;
            string mainQuery = string.Empty;
            string conditionalQuery = string.Empty;
            var columnList = columns.Select(s => string.Format(@"""{0}""", s.ColumnName)).ToList();


            // Only when the database name is exactly "NORRAZO" are selected columns and parameter
            // names upper-cased; otherwise they stay as given.
            bool isNorraZo = iparameters.DatabaseName == "NORRAZO";
            string columnames = (isNorraZo) ? string.Join(",", columnList).ToUpper(CultureInfo.InvariantCulture)
                                                         : string.Join(",", columnList);
            mainQuery = FormatSelectQuery(parameters.RecordCount, columnames, tablename, "dbo", parameters.DatabaseName);
            conditionalQuery = string.Empty;


            if (parameters.arethereanyparameters)
            {
                conditionalQuery = " WHERE ";
                foreach (BaseParameters pa in parameters.BaseParameters)
                {
                    if (pa == null || pa.Name == null)
                        continue;
                    else if (pa.ParameterType == typeof(string))
                    {
                        // Both sides are upper-cased, UCASE on the column and ToUpperInvariant on
                        // the value, so the comparison ignores case; single quotes in the value
                        // are doubled.
                        conditionalQuery += string.Format(@"UCASE(""{0}"") = N'{1}' AND ", (isNorraZo) ? pa.Name.ToUpper(CultureInfo.InvariantCulture) : pa.Name, pa.Value.ToString().Replace("'", "''").ToUpperInvariant());

                    }
                    else if (pa.ParameterType == typeof(DateTime))
                    {
                        DateTime val = (DateTime)pa.Value;

                        // Builds yyyyMMdd and compares it with the column cast to date, so time of
                        // day is ignored; e.g. month 3, day 7 gives the suffix 0307.
                        string datetimeAsStr = $"{val.Year}{val.Month.ToString("00")}{val.Day.ToString("00")}";

                        conditionalQuery += $@" cast(""{(isNorraZo ? pa.Name.ToUpper(CultureInfo.InvariantCulture) : pa.Name)}"" as date) = N'{datetimeAsStr}' AND ";

                    }
                    else
                    {
                        // Other types are written unquoted with invariant culture, e.g. 2.5 stays
                        // 2.5.
                        conditionalQuery += string.Format(@"""{0}"" = {1} AND ", (isNorraZo) ? pa.Name.ToUpper(CultureInfo.InvariantCulture) : pa.Name, Convert.ToString(pa.Value, CultureInfo.InvariantCulture).Replace("'", "''"));
                    }

                }
                foreach (InParameters pa in parameters.InParameters)
                {

                    if (pa.ParameterType == typeof(string))
                    {
                        // Puts one quote before and one after the output of ModifiedJoin to form
                        // the IN list for strings; non-strings use NoModifiedJoin as is.
                        conditionalQuery += string.Format(@"""{0}"" in ({1}) AND ", (isNorraZo) ? pa.Name.ToUpper(CultureInfo.InvariantCulture) : pa.Name, "'" + pa.ModifiedJoin() + "'");
                    }
                    else
                    {
                        conditionalQuery += string.Format(@"""{0}"" in ({1}) AND ", (isNorraZo) ? pa.Name.ToUpper(CultureInfo.InvariantCulture) : pa.Name, pa.NoModifiedJoin());
                    }

                }
                foreach (InParameters pa in parameters.NotInParameters)
                {

                    if (pa.ParameterType == typeof(string))
                    {
                        conditionalQuery += string.Format(@"""{0}"" not in ({1}) AND ", (isNorraZo) ? pa.Name.ToUpper(CultureInfo.InvariantCulture) : pa.Name, "'" + pa.ModifiedJoin() + "'");
                    }
                    else
                    {
                        conditionalQuery += string.Format(@"""{0}"" not in ({1}) AND ", (isNorraZo) ? pa.Name.ToUpper(CultureInfo.InvariantCulture) : pa.Name, pa.NoModifiedJoin());
                    }

                }
                foreach (BetweenParameters pa in parameters.BetweenParameters)
                {

                    if (pa.ParameterType == typeof(string))
                    {
                        // String ranges include both ends; a null bound becomes an empty literal
                        // ''.
                        conditionalQuery += string.Format(@"(""{0}"" >= '{1}' AND ""{0}"" <= '{2}') AND ", (isNorraZo) ? pa.Name.ToUpper(CultureInfo.InvariantCulture) : pa.Name, pa.GetFirst().Value?.ToString().Replace("'", "''"), pa.GetSecond().Value?.ToString().Replace("'", "''"));
                    }
                    else if (pa.ParameterType == typeof(DateTime))
                    {
                        DateTime from = (DateTime)pa.GetFirst().Value;
                        DateTime to = (DateTime)pa.GetSecond().Value;

                        string fromAsStr = $"{from.Year}{from.Month.ToString("00")}{from.Day.ToString("00")}";
                        string toAsStr = $"{to.Year}{to.Month.ToString("00")}{to.Day.ToString("00")}";


                        // Both bounds are compared as yyyyMMdd against the column cast to date, so
                        // whole days from the first through the last are included.
                        conditionalQuery += $@"(cast(""{(isNorraZo ? pa.Name.ToUpper(CultureInfo.InvariantCulture) : pa.Name)}"" as date) >= '{fromAsStr}' AND cast(""{(isNorraZo ? pa.Name.ToUpper(CultureInfo.InvariantCulture) : pa.Name)}"" as date) <= '{toAsStr}') AND ";

                    }
                    else
                    {
                        // Numeric bounds are formatted with invariant culture so decimals keep
                        // '.'.
                        conditionalQuery += string.Format(CultureInfo.InvariantCulture, @"(""{0}"" >= {1} AND ""{0}"" <= {2}) AND ", (isNorraZo) ? pa.Name.ToUpper(CultureInfo.InvariantCulture) : pa.Name, pa.GetFirst().Value, pa.GetSecond().Value);
                    }

                }

                // Every condition ends in " AND ". Removing 3 characters starting 4 from the end
                // deletes the final "AND" and leaves the trailing spaces, e.g. "X = 1 AND "
                // becomes "X = 1  ".
                conditionalQuery = conditionalQuery.Remove(conditionalQuery.Length - 4, 3);
            }
            string Query = mainQuery + conditionalQuery;


            // OrderBy entries are joined with commas and written verbatim. Without them, a
            // positive RecordCount adds ORDER BY 1 DESC, so TOP takes the rows highest in the
            // first selected column.
            if (parameters.OrderBy.Count > 0)
            {
                var store = string.Join(",", parameters.OrderBy);
                Query += string.Format(@" ORDER BY " + store);

            }
            else if (parameters.RecordCount > 0)
                Query += string.Format(@" ORDER BY 1 DESC");
            return Query;
        }

        public override string SelectProcedureQuery(string tablename, IList<BaseColumns> columns, TargetDbType targetType, IParameterList parameters)
        {
            // The parameter list ends with a comma, so the final ? always takes the last argument
            // slot, e.g. 'A' and 5 give CALL "DB"."P"('A',5,?).
            string procedure = @"CALL ""{0}"".""{1}""({2}?)";
            string paramList = string.Empty;

            // Arguments follow BaseParameters order; any parameter named ReportStatus, in any
            // case, is left out.
            foreach (BaseParameters pa in parameters.BaseParameters.Where(k => !(k.Name.Equals("ReportStatus", StringComparison.CurrentCultureIgnoreCase))))
            {
                if (pa.ParameterType == typeof(string) || pa.ParameterType == typeof(DateTime))
                    paramList += "'" + (pa.Value is DateTime date ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : pa.Value?.ToString().Replace("'", "''")) + "',";
                else
                    paramList += pa.Value + ",";

            }
            string resultProcedure = string.Format(procedure, parameters.DatabaseName, tablename, paramList);
            return resultProcedure;
        }
        public override string FormatSelectQuery(int recordcount, string columns, string tablename, string schema, string dbname)
        {
            // A positive recordcount adds TOP n; the table name is upper-cased in every form, and
            // dbname acts as the schema qualifier.
            if (recordcount > 0)
                return string.Format(@"SELECT TOP {0} {1} FROM ""{2}"".""{3}""", recordcount, columns, dbname, tablename.ToUpperInvariant());
            else
                return string.Format(@"SELECT {0} FROM ""{1}"".""{2}""", columns, dbname, tablename.ToUpperInvariant());
        }

        public override string FormatAddQuery(string dbname, string tablename, string schema, string columnames, string values)
        {
            return string.Format(@"INSERT INTO ""{0}"".""{1}"" ({2}) VALUES ({3})", dbname, tablename.ToUpperInvariant(), columnames, values);
        }

        public override string FormatUpdateQuery(string dbname, string tablename, string schema, string columnames, string values)
        {
            return string.Format(@"UPDATE ""{0}"".""{1}"" SET {2} WHERE {3}", dbname, tablename.ToUpperInvariant(), columnames, values);
        }

        public override string FormatDeleteQuery(string dbname, string tablename, string schema, string values)
        {
            return string.Format(@"DELETE FROM ""{0}"".""{1}"" WHERE {2}", dbname, tablename.ToUpperInvariant(), values);
        }

        /// <summary>
        /// The caller owns the returned reader; base SelectCommand callers dispose it through
        /// using.
        /// </summary>
        public override IDataReader ExecuteCustomReader(string schema, string query)
        {
            if (!this.Connection.IsConnected())
                this.Connection.Connect();
            // Retries once with a reconnect if switching schema fails; the boolean result is not
            // checked, so the query runs either way.
            setSchemaWithAutoReconnectWhenError(schema);
            using (OdbcCommand cmd = (OdbcCommand)(OdbcCommand)Connection.CreateCommand())
            {
                cmd.Transaction = (OdbcTransaction)Connection.Transaction;
                // The SQL text is traced only when the factory's Show_sql flag is on.
                if (SingletonBaseClass<CoreFactory>.Instance.Show_sql)
                {
                    logger.Trace($"RAWExecuteCustomReader on [{schema}] [{query}]");
                }
                cmd.CommandText = query;
                return cmd.ExecuteReader();
            }
        }
        /// <summary>
        /// Switches schema only for a non-empty name and does not retry a failed switch the way the
        /// reader path does.
        /// </summary>
        public override void ExecuteCustom(string schema, string query)
        {
            if (!this.Connection.IsConnected())
                this.Connection.Connect();
            if (!string.IsNullOrEmpty(schema))
                SetSchema(schema);
            using (OdbcCommand cmd = (OdbcCommand)Connection.CreateCommand())
            {
                cmd.Transaction = (OdbcTransaction)Connection.Transaction;
                if (SingletonBaseClass<CoreFactory>.Instance.Show_sql)
                {
                    logger.Trace($"RAWExecuteCustom on [{schema}] [{query}]");
                }
                cmd.CommandText = query;
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Returns the first column of the first row, with the same connect and schema steps as
        /// ExecuteCustom.
        /// </summary>
        public override object ExecuteScalar(string schema, string query)
        {
            if (!this.Connection.IsConnected())
                this.Connection.Connect();
            if (!string.IsNullOrEmpty(schema))
                SetSchema(schema);
            using (OdbcCommand cmd = (OdbcCommand)Connection.CreateCommand())
            {
                cmd.Transaction = (OdbcTransaction)Connection.Transaction;
                if (SingletonBaseClass<CoreFactory>.Instance.Show_sql)
                {
                    logger.Trace($"RAWExecuteScalar on [{schema}] [{query}]");
                }
                cmd.CommandText = query;
                return cmd.ExecuteScalar();
            }

        }

        /// <summary>
        /// On failure it increments licznik, disconnects, reconnects and sets the schema once more.
        /// It returns false only if that second attempt throws.
        /// </summary>
        private bool setSchemaWithAutoReconnectWhenError(string schema)
        {
            try
            {
                SetSchema(schema);
                return true;
            }
            catch
            {
                licznik++;
                try
                {
                    this.Connection.Disconnect();
                    this.Connection.Connect();
                    SetSchema(schema);

                }
                catch
                {
                    return false;
                }

                return true;
            }

        }
        private void SetSchema(string schema)
        {

            using (IDbCommand cmddb = Connection.CreateCommand())
            {

                cmddb.Transaction = Connection.Transaction;
                // Quoting the schema keeps its exact case in the SET SCHEMA statement.
                cmddb.CommandText = string.Format(@"SET SCHEMA ""{0}"" ", schema);
                cmddb.ExecuteNonQuery();
            }

        }

        #endregion
        public override object GetLatestId()
        {
            // HANA
            var selectCommand = "SELECT  current_identity_value()  from dummy";

            // Runs in the "NORRAZO" schema and replaces the base @@Identity query.
            return ExecuteScalar("NORRAZO", selectCommand);
        }
        #region Cloning
        public override object Clone()
        {
            // The clone opens its own connection from the stored string instead of sharing this
            // one.
            return new RawOdbcDataMapper(connstringcopy);
        }
        #endregion
        public override void Dispose()
        {
            // Also disposes a connection that was passed in through the IConnection constructor.
            Connection.Dispose();
        }
        public override void AssignAConnection(IConnection connection)
        {
            // Requires HanaDbConnection specifically, unlike the constructor, which accepts any
            // BaseDbConnection.
            this.Connection = (HanaDbConnection)connection;
        }
        public override string FormatByteArrayQuery(byte[] b)
        {
            // Null gives NULL, an empty array gives '', and otherwise hex digits without
            // separators in quotes, e.g. {0x0A, 0xFF} gives '0AFF'.
            if (b == null)
                return "NULL";
            else if (b.Length == 0)
                return "''";
            else
                return $"'{BitConverter.ToString(b).Replace("-", string.Empty)}'";
        }
    }


}
