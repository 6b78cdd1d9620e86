/*
 * Wraps a provider DbCommand behind IDbCommand so plugin code can build and run queries the same
 * way on HANA or SQL databases. CommandFactory picks HanaBaseCommand or SqlBaseCommand from the
 * process-wide ConnectionHolder.DbType, and each subclass creates its inner command from the given
 * connection. Most members then forward to that inner command. AddParameter adds the '@' prefix
 * and turns the plugin's own DbType into System.Data.DbType. FillDataSet runs the command through
 * a data adapter from the connection's provider factory.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.Core2.Connection;
using NLog;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace CylaLia.AppEngine.BT360Plugin.Common.Data
{
    public abstract class BaseCommand : IDbCommand
    {
        /// <summary>
        /// The provider command that the members forward to; subclass constructors set it, and only
        /// FillDataSet checks it for null.
        /// </summary>
        protected DbCommand _command;
        /// <summary>
        /// Set to Hana or SQL by the subclass constructor.
        /// </summary>
        protected DatabaseType _connectionType;
        private ILogger _logger;
        /// <summary>
        /// CommandFactory calls this only when a logger is passed in, so the field can stay null.
        /// </summary>
        public void setLogger(ILogger logger)
        {
            _logger = logger;
        }
        public void Prepare()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Writes through the IDbCommand cast because the inner command's own Transaction property
        /// is typed as DbTransaction, while this one takes an IDbTransaction.
        /// </summary>
        public IDbTransaction Transaction { get => _command.Transaction; set => ((IDbCommand)_command).Transaction = value; }

        public string CommandText
        {
            get => _command.CommandText;
            set
            {
                _command.CommandText = value;
            }
        }

        public int CommandTimeout
        {
            get => _command.CommandTimeout;
            set
            {
                _command.CommandTimeout = value;
            }
        }

        public CommandType CommandType
        {
            get => _command.CommandType;
            set
            {
                _command.CommandType = value;
            }
        }

        public IDataParameterCollection Parameters { get; }

        public UpdateRowSource UpdatedRowSource
        {
            get => _command.UpdatedRowSource;
            set { _command.UpdatedRowSource = value; }
        }

        /// <summary>
        /// Gives callers the inner connection and command when they need the provider types
        /// directly.
        /// </summary>
        public DbConnection DbConnection { get { return _command.Connection; } }

        public DbCommand DbCommand { get { return _command; } }

        public bool DesignTimeVisible
        {
            get => _command.DesignTimeVisible;
            set
            {
                _command.DesignTimeVisible = value;
            }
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

        /// <summary>
        /// Explicit IDbCommand implementation; this.ExecuteReader() binds to the public
        /// parameterless overload that returns DbDataReader, not back to this method, so there is
        /// no recursion.
        /// </summary>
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

        public IDbConnection Connection { get; set; }

        public DbDataReader ExecuteReader()
        {
            return _command.ExecuteReader();
        }

        public void AddParameter(string parameterName, DbType dbType, object value, ParameterDirection direction)
        {
            DbParameter parameter = _command.CreateParameter();

            parameter.ParameterName = "@" + parameterName;
            parameter.DbType = ToDbType(dbType);
            parameter.Value = value;
            parameter.Direction = direction;
            _command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Same as the overload above, but also sets Size, such as a length limit on a string
        /// parameter.
        /// </summary>
        public void AddParameter(string parameterName, DbType dbType, int size, object value, ParameterDirection direction)
        {
            DbParameter parameter = _command.CreateParameter();

            parameter.ParameterName = "@" + parameterName;
            parameter.DbType = ToDbType(dbType);
            parameter.Value = value;
            parameter.Direction = direction;
            parameter.Size = size;
            _command.Parameters.Add(parameter);
        }

        public void FillDataSet(ref DataSet dataSet)
        {
            if (_command == null)
                throw new AppEngineException("Command is null on FillDataSet");

            // The factory is found from the type of the command's connection, so it matches
            // whichever provider created that connection.
            var provider = DbProviderFactories.GetFactory(_command.Connection);
            // Builds one comma-joined text row for each registered provider factory; the rows are
            // only enumerated when the error message below is built.
            var providers = DbProviderFactories.GetFactoryClasses().Select().Select(p => string.Join(",", p.ItemArray));

            if (provider == null)
                throw new AppEngineException($"Provider is null for connection: {_command.Connection.Database}. For DB type: {_command.CommandType.ToString()}. Available Providers: {string.Join(";", providers)}");

            var adapter = provider.CreateDataAdapter();
            if (adapter == null)
                throw new AppEngineException("Data Adapter is null in FillDataSet");

            // The adapter runs this command as its select; Fill opens the connection itself if it
            // is closed and closes it again afterwards.
            adapter.SelectCommand = _command;
            adapter.Fill(dataSet);
        }

        /// <summary>
        /// Maps the plugin's DbType onto System.Data.DbType. AlphaNum, NVarChar and VarChar all
        /// become String, and any value without a case, such as TableType, falls through to the
        /// throw.
        /// </summary>
        private System.Data.DbType ToDbType(DbType dbType)
        {
            switch (dbType)
            {
                case DbType.AlphaNum:
                case DbType.NVarChar:
                case DbType.VarChar: return System.Data.DbType.String;
                case DbType.BigInt: return System.Data.DbType.Int64;
                case DbType.Date: return System.Data.DbType.Date;
                case DbType.Integer: return System.Data.DbType.Int32;
                case DbType.Decimal: return System.Data.DbType.Decimal;
                case DbType.Double: return System.Data.DbType.Double;
                case DbType.Time: return System.Data.DbType.Time;
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Disposes only the inner command; the connection is left as it is for whoever created it.
        /// </summary>
        public void Dispose()
        {
            _command.Dispose();
        }
    }

    /// <summary>
    /// Chooses the command class from the static ConnectionHolder.DbType, not from the connection
    /// passed in: Hana gives HanaBaseCommand, and every other type gives SqlBaseCommand.
    /// </summary>
    public class CommandFactory
    {
        public static BaseCommand CreateCommand(string cmdText, DbConnection connection, ILogger logger = null) 
        { 
            BaseCommand command = null;
            if (ConnectionHolder.DbType == DatabaseType.Hana)
            {
                command = new HanaBaseCommand(cmdText, connection);
            }
            else
            {
                command = new SqlBaseCommand(cmdText, connection);
            }
            if (logger != null)
            {
                command.setLogger(logger);
            }
            return command;
        }
        
        /// <summary>
        /// Builds a command with no text and no logger; CommandText must be set before it is run.
        /// </summary>
        public static BaseCommand CreateCommand(DbConnection connection) 
        {
            if (ConnectionHolder.DbType == DatabaseType.Hana)
            {
                return new HanaBaseCommand(connection);
            }

            return new SqlBaseCommand(connection);
        }
    }

    /// <summary>
    /// Inside this namespace these names shadow System.Data.DbType, which is why ToDbType names the
    /// framework type in full. Members without a value count up from the one before, so BigInt is
    /// 2, Decimal 7, Double 8 and Integer 9.
    /// </summary>
    public enum DbType
    {
        AlphaNum = 1,
        BigInt,
        Date = 6,
        Decimal,
        Double,
        Integer,
        NVarChar = 11,
        VarChar = 22,
        Time = 18,
        TableType =23
    }
    public class HanaBaseCommand : BaseCommand
    {
         /// <summary>
         /// Chains to the connection constructor first, so the inner command exists before its text
         /// is set.
         /// </summary>
         public HanaBaseCommand(string cmdText, DbConnection connection) : this(connection) 
         {
             _command.CommandText = cmdText; 
         }
        /// <summary>
        /// Creates the inner command from the connection and marks it as HANA.
        /// </summary>
        public HanaBaseCommand(DbConnection connection) 
        {
            _command = connection.CreateCommand();
            _connectionType = DatabaseType.Hana;
            _command.Connection = connection;
        }
    }
    public class SqlBaseCommand : BaseCommand
    {
        /// <summary>
        /// Chains to the connection constructor first, so the inner command exists before its text
        /// is set.
        /// </summary>
        public SqlBaseCommand(string cmdText, DbConnection connection) : this(connection) 
        { 
            _command.CommandText = cmdText; 
        }
        /// <summary>
        /// Creates the inner command from the connection and marks it as SQL.
        /// </summary>
        public SqlBaseCommand(DbConnection connection) 
        {
            _command = connection.CreateCommand();
            _connectionType = DatabaseType.SQL;
            _command.Connection = connection;
        }
    }
}
