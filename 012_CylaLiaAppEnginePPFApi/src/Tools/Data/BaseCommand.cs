using CylaLia.Core2.Connection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace CylaLia.AppEngine.PPF.Api.Tools.Data
{
    /// <summary>
    /// Wraps a provider command so the same code runs on SAP HANA or SQL Server (the shape of BT360's
    /// Common/Data/BaseCommands.cs); HanaBaseCommand and SqlBaseCommand set _command and give the
    /// provider's parameters, multi-value parameter string, reader and data set fill.
    /// </summary>
    public abstract class BaseCommand : IDbCommand
    {
        protected DbCommand _command;
        protected DatabaseType _connectionType;

        public void Prepare()
        {
            throw new NotImplementedException();
        }

        public IDbTransaction Transaction { get => _command.Transaction; set => ((IDbCommand)_command).Transaction = value; }

        public string CommandText
        {
            get => _command.CommandText;
            set => _command.CommandText = value;
        }

        public int CommandTimeout
        {
            get => _command.CommandTimeout;
            set => _command.CommandTimeout = value;
        }

        public CommandType CommandType
        {
            get => _command.CommandType;
            set => _command.CommandType = value;
        }

        public IDataParameterCollection Parameters => _command.Parameters;

        public UpdateRowSource UpdatedRowSource
        {
            get => _command.UpdatedRowSource;
            set => _command.UpdatedRowSource = value;
        }

        public DbConnection DbConnection => _command.Connection;

        public DbCommand DbCommand => _command;

        public IDbConnection Connection
        {
            get => _command.Connection;
            set => _command.Connection = (DbConnection)value;
        }

        public void Cancel()
        {
            _command.Cancel();
        }

        public IDbDataParameter CreateParameter()
        {
            return _command.CreateParameter();
        }

        public int ExecuteNonQuery()
        {
            return _command.ExecuteNonQuery();
        }

        IDataReader IDbCommand.ExecuteReader()
        {
            return this.ExecuteReader();
        }

        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            return _command.ExecuteReader(behavior);
        }

        public object ExecuteScalar()
        {
            return _command.ExecuteScalar();
        }

        public abstract DbDataReader ExecuteReader();

        public abstract void AddParameter(string ParameterName, DbType type, object value, ParameterDirection ParameterDirection);

        public abstract void AddParameter(string ParameterName, DbType type, int size, object value, ParameterDirection ParameterDirection);

        /// <summary>
        /// The codes as one string of quoted values, separated by commas, in the form the provider's
        /// procedure call takes; "" for none.
        /// </summary>
        public abstract string GetMultiparamCommandParamString(List<string> codes);

        public abstract void FillDataSet(ref DataSet dataSet);

        public void Dispose()
        {
            _command.Dispose();
        }
    }
}
