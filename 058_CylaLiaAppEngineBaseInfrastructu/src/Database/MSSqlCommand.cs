/*
 * Implements BaseCommand for SQL Server. It creates a SqlCommand, prefixes parameter names with @,
 * maps the engine DbType to SqlDbType through an explicit switch, and fills data sets through a
 * SqlDataAdapter.
 */
using CylaLia.AppEngine.Base.Infrastructure.Database;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace CylaLia.AppEngine.Base.Infrastructure.Database
{
    public class MsSqlCommand : BaseCommand
    {
        public MsSqlCommand(string cmdText, DbConnection connection) : base(cmdText, connection)
        {
            Command = new SqlCommand();
            Command.CommandText = cmdText;
            Command.Connection = connection;
        }

        public override void AddParameter(string parameterName, DbType dbType, object value, ParameterDirection direction)
        {
            SqlParameter parameter = new SqlParameter();

            parameter.ParameterName = "@" + parameterName;

            // The mapping runs before the parameter is added, so an unmapped type throws and
            // leaves the command's parameters unchanged.
            parameter.SqlDbType = ToSqlDbType(dbType);

            parameter.Direction = direction;

            parameter.Value = value;

            (Command as SqlCommand).Parameters.Add(parameter);
        }

        public override void AddParameter(string parameterName, DbType dbType, int size, object value, ParameterDirection direction)
        {
            SqlParameter parameter = new SqlParameter();

            parameter.ParameterName = "@" + parameterName;

            parameter.SqlDbType = ToSqlDbType(dbType);

            parameter.Direction = direction;

            parameter.Value = value;
            // For variable-length types Size sets the parameter's maximum length.
            parameter.Size = size;

            (Command as SqlCommand).Parameters.Add(parameter);
        }

        public override void FillDataSet(ref DataSet dataSet)
        {
            SqlDataAdapter adapter = new SqlDataAdapter(Command as SqlCommand);
            adapter.Fill(dataSet);
        }

        public override DbDataReader ExecuteReader()
        {
            return (Command as SqlCommand).ExecuteReader();
        }

        /// <summary>
        /// Maps each engine type except TableType, which falls to default and throws
        /// NotImplementedException.
        /// </summary>
        SqlDbType ToSqlDbType(DbType dbType)
        {
            switch (dbType)
            {
                // AlphaNum shares VarChar's mapping, so it is sent as non-Unicode text.
                case CylaLia.AppEngine.Base.Infrastructure.Database.DbType.AlphaNum:
                    {
                        return SqlDbType.VarChar;
                    }
                case CylaLia.AppEngine.Base.Infrastructure.Database.DbType.NVarChar:
                    {
                        return SqlDbType.NVarChar;
                    }
                case CylaLia.AppEngine.Base.Infrastructure.Database.DbType.VarChar:
                    {
                        return SqlDbType.VarChar;
                    }
                case CylaLia.AppEngine.Base.Infrastructure.Database.DbType.BigInt:
                    {
                        return SqlDbType.BigInt;
                    }
                case CylaLia.AppEngine.Base.Infrastructure.Database.DbType.Date:
                    {
                        return SqlDbType.Date;
                    }
                case CylaLia.AppEngine.Base.Infrastructure.Database.DbType.Integer:
                    {
                        return SqlDbType.Int;
                    }
                case CylaLia.AppEngine.Base.Infrastructure.Database.DbType.Decimal:
                    {
                        return SqlDbType.Decimal;
                    }
                case CylaLia.AppEngine.Base.Infrastructure.Database.DbType.Double:
                    {
                        // SQL Server float with default precision is an 8-byte double, which
                        // matches Double.
                        return SqlDbType.Float;
                    }
                case CylaLia.AppEngine.Base.Infrastructure.Database.DbType.Time:
                    {
                        return SqlDbType.Time;
                    }
                default:
                    {
                        throw new NotImplementedException();
                    }
            }
        }
    }
}
