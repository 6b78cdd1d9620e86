/*
 * Wraps a provider command so the same calling code can run against either SQL Server or SAP HANA.
 * The constructor picks the provider once from the connection's runtime type and records it in
 * _connectionType. Each later call that needs a provider-specific type (reader, parameter or data
 * adapter) branches on that field and casts _command back to SqlCommand or HanaCommand. Callers
 * build the command, add parameters by bare name, then execute it or fill a DataSet, and dispose
 * it when done.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Sap.Data.Hana;
using CylaLia.Core2.Connection;


namespace CylaLia.AppEngine.BT360Plugin.Common.Data
{
    public class Command : IDisposable
    {
        private DbCommand _command;
        /// <summary>
        /// Set only in the constructor; the casts in ExecuteReader, AddParameter and FillDataSet
        /// rely on it matching the real type of _command.
        /// </summary>
        private DatabaseType _connectionType;

        public Command(string cmdText,DbConnection connection)
        {
            // Any connection that is not a SqlConnection, including null, gets a HanaCommand.
            if (connection is SqlConnection)
            {
                _command = new SqlCommand();
                _connectionType = DatabaseType.SQL;
            }
            else
            {
                _command = new HanaCommand();
                _connectionType = DatabaseType.Hana;
            }
            _command.CommandText = cmdText;
            _command.Connection = connection;
        }

        public string CommandText
        {
            get
            {
                return _command.CommandText;
            }
            set
            {
                _command.CommandText = value;
            }
        }

        public int CommandTimeout
        {
            get
            {
                return _command.CommandTimeout;
            }
            set
            {
                _command.CommandTimeout = value;
            }
        }

        public CommandType CommandType
        {
            get
            {
                return _command.CommandType;
            }
            set
            {
                _command.CommandType = value;
            }
        }

        public UpdateRowSource UpdatedRowSource
        {
            get
            {
                return _command.UpdatedRowSource;
            }
            set
            {
                _command.UpdatedRowSource = value;
            }
        }

        public DbConnection DbConnection
        {
            get
            {
                return _command.Connection;
            }
        }

        /// <summary>
        /// Gives callers the underlying provider command for members not wrapped here.
        /// </summary>
        public DbCommand DbCommand
        {
            get
            {
                return _command;
            }
        }

        public bool DesignTimeVisible
        {
            get
            {
                return _command.DesignTimeVisible;
            }
            set
            {
                _command.DesignTimeVisible=value;
            }
        }

        public void Cancel()
        {
            _command.Cancel();
        }

        public int ExecuteNonQuery()
        {
            return _command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return _command.ExecuteScalar();
        }
        /// <summary>
        /// Calls the provider's own ExecuteReader through the cast rather than the base DbCommand
        /// method.
        /// </summary>
        public DbDataReader ExecuteReader()
        {
            if ( _connectionType== DatabaseType.Hana)
                return (_command as HanaCommand).ExecuteReader();
            return (_command as SqlCommand).ExecuteReader();
        }

        public void AddParameter(string parameterName,DbType dbType,object value,ParameterDirection direction)
        {
            if(_connectionType==DatabaseType.Hana)
            {
                var param = new HanaParameter();
                param.ParameterName=":"+parameterName;
                param.Direction=direction;
                param.Value=value;
                (_command as HanaCommand).Parameters.Add(param);
            }
            else
            {
                var param = new SqlParameter();
                param.ParameterName="@"+parameterName;
                param.SqlDbType=ToSqlDbType(dbType);
                param.Direction=direction;
                param.Value=value;
                (_command as SqlCommand).Parameters.Add(param);
            }
        }
        /// <summary>
        /// Same as the overload above, plus Size, which caps the length of string values; here the
        /// HANA parameter is also typed, through ToHanaDbType.
        /// </summary>
        public void AddParameter(string parameterName,DbType dbType,int size, object value,ParameterDirection direction)
        {
            if(_connectionType==DatabaseType.Hana)
            {
                var param = new HanaParameter();
                param.ParameterName=":"+parameterName;
                param.HanaDbType=ToHanaDbType(dbType);
                param.Direction=direction;
                param.Value=value;
                param.Size=size;
                (_command as HanaCommand).Parameters.Add(param);
            }
            else
            {
                var param = new SqlParameter();
                param.ParameterName="@"+parameterName;
                param.SqlDbType=ToSqlDbType(dbType);
                param.Direction=direction;
                param.Value=value;
                param.Size=size;
                (_command as SqlCommand).Parameters.Add(param);
            }
        }

        /// <summary>
        /// DbDataAdapter.Fill opens a closed connection for the call and closes it again, adding
        /// the result tables to the caller's DataSet in place.
        /// </summary>
        public void FillDataSet(ref DataSet dataSet)
        {
            DbDataAdapter adapter =null;
            if(_connectionType==DatabaseType.Hana)
            {
                adapter=new HanaDataAdapter(_command as HanaCommand);
            }
            else{
                adapter = new SqlDataAdapter(_command as SqlCommand);
            }
            adapter.Fill(dataSet);
        }
        /// <summary>
        /// Disposes only the command; the connection was passed in by the caller and remains the
        /// caller's to close.
        /// </summary>
        public void Dispose()
        {
            _command.Dispose();
        }

        /// <summary>
        /// AlphaNum and VarChar both map to VarChar, and Double maps to Float, SQL Server's 8-byte
        /// floating type. Any other member throws NotImplementedException, so either AddParameter
        /// overload fails on SQL Server for it.
        /// </summary>
        private SqlDbType ToSqlDbType(DbType dbType)
        {
            switch(dbType)
            {
                case DbType.AlphaNum:
                    return SqlDbType.VarChar;
                case DbType.NVarChar:
                    return SqlDbType.NVarChar;
                case DbType.VarChar:
                    return SqlDbType.VarChar;
                case DbType.BigInt:
                    return SqlDbType.BigInt;
                case DbType.Date:
                    return SqlDbType.Date;
                case DbType.Integer:
                    return SqlDbType.Int;
                case DbType.Decimal:
                    return SqlDbType.Decimal;
                case DbType.Double:
                    return SqlDbType.Float;
                case DbType.Time:
                    return SqlDbType.Time;
                default:
                    throw new NotImplementedException();
            }
        }
        /// <summary>
        /// Converts by numeric value alone, so a DbType member becomes whichever HanaDbType member
        /// shares its underlying number; nothing is checked or rejected.
        /// </summary>
        private HanaDbType ToHanaDbType(DbType dbType)
        {
            var hanaType = (HanaDbType)dbType;
            return hanaType;
        }
    }
}
