/*
 * Wraps a SqlCommand behind BaseCommand, the SQL Server counterpart of the Hana wrapper. The
 * constructors set up the command, the connection type and the connection. Both AddParameter
 * overloads prefix names with "@" and convert the shared DbType through ToSqlDbType before adding
 * the parameter. The reader and data-set methods run the wrapped command itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace CylaLia.AppEngine.PPF.Api.Tools.Data
{
    public class SqlBaseCommand : BaseCommand
    {
        /// <summary>
        /// Chains to the connection-only constructor so the command exists before its text is set.
        /// </summary>
        public SqlBaseCommand(string cmdText, DbConnection connection) : this(connection)
        {
            _command.CommandText = cmdText;
        }

        public SqlBaseCommand(DbConnection connection)
        {
            _command = new SqlCommand();
            _connectionType = CylaLia.Core2.Connection.DatabaseType.SQL;
            _command.Connection = connection;
        }

        /// <summary>
        /// ToSqlDbType runs before Parameters.Add, so an unsupported type throws and no parameter
        /// is added.
        /// </summary>
        public override void AddParameter(string parameterName, DbType dbType, object value, ParameterDirection direction)
        {
            SqlParameter param = new SqlParameter();
            param.ParameterName = "@" + parameterName;
            param.SqlDbType = ToSqlDbType(dbType);
            param.Value = value;
            param.Direction = direction;

            (_command as SqlCommand).Parameters.Add(param);
        }

        /// <summary>
        /// Null or empty lists give an empty string, and blank codes are skipped. Each code is
        /// wrapped in single quotes and embedded quotes are doubled. For example, ["A", "B'C"]
        /// gives 'A','B''C'.
        /// </summary>
        public override string GetMultiparamCommandParamString(List<string> codes)
        {
            StringBuilder paramCodeString = new StringBuilder();
            bool first = true;
            if ((codes != null) && (codes.Count() > 0))
            {
                foreach (string itemCode in codes)
                {
                    if (!string.IsNullOrWhiteSpace(itemCode))
                    {
                        if (!first)
                        {
                            paramCodeString.Append(",");
                        }
                        paramCodeString.Append("'" + itemCode.Replace("'", "''") + "'");
                        first = false;
                    }
                }
            }
            return paramCodeString.ToString();
        }

        /// <summary>
        /// Both AlphaNum and VarChar become VarChar, and Double becomes Float. Every type not
        /// listed throws NotImplementedException.
        /// </summary>
        private SqlDbType ToSqlDbType(DbType dbType)
        {
            switch (dbType)
            {
                case DbType.AlphaNum: return SqlDbType.VarChar;
                case DbType.NVarChar: return SqlDbType.NVarChar;
                case DbType.VarChar: return SqlDbType.VarChar;
                case DbType.BigInt: return SqlDbType.BigInt;
                case DbType.Date: return SqlDbType.Date;
                case DbType.Integer: return SqlDbType.Int;
                case DbType.Decimal: return SqlDbType.Decimal;
                case DbType.Double: return SqlDbType.Float;
                case DbType.Time: return SqlDbType.Time;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Size is the only difference from the other overload.
        /// </summary>
        public override void AddParameter(string parameterName, DbType dbType, int size, object value, ParameterDirection direction)
        {
            SqlParameter param = new SqlParameter();
            param.ParameterName = "@" + parameterName;
            param.SqlDbType = ToSqlDbType(dbType);
            param.Value = value;
            param.Size = size;
            param.Direction = direction;
            (_command as SqlCommand).Parameters.Add(param);
        }

        public override DbDataReader ExecuteReader()
        {
            // SqlCommand needs its connection open here, otherwise it throws
            // InvalidOperationException.
            return (_command as SqlCommand).ExecuteReader();
        }

        public override void FillDataSet(ref DataSet dataSet)
        {
            // The adapter wraps this command, so its text, connection and parameters all apply,
            // and Fill adds tables to the caller's set.
            new SqlDataAdapter(_command as SqlCommand).Fill(dataSet);
        }
    }
}
