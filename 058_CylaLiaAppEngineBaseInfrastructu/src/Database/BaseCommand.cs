/*
 * Wraps a provider DbCommand behind one API so callers can run SQL against either supported
 * database. The shared properties and the Execute, Cancel and Dispose calls all forward to
 * Command. Subclasses must create Command in their own constructor and supply the
 * provider-specific parameter naming, type mapping, reader and data-set filling.
 */
using CylaLia.AppEngine.Base.Infrastructure.Database;
using System;
using System.Data;
using System.Data.Common;

namespace CylaLia.AppEngine.Base.Infrastructure.Database
{
    public abstract class BaseCommand : IDisposable
    {
        /// <summary>
        /// Null until a subclass constructor assigns it, and every member here dereferences it.
        /// </summary>
        protected DbCommand Command;

        public string CommandText
        {
            get
            {
                return Command.CommandText;
            }
            set
            {
                Command.CommandText = value;
            }
        }

        public int CommandTimeout
        {
            get
            {
                return Command.CommandTimeout;
            }
            set
            {
                Command.CommandTimeout = value;
            }
        }

        public CommandType CommandType
        {
            get
            {
                return Command.CommandType;
            }
            set
            {
                Command.CommandType = value;
            }
        }

        public UpdateRowSource UpdatedRowSource
        {
            get
            {
                return Command.UpdatedRowSource;
            }
            set
            {
                Command.UpdatedRowSource = value;
            }
        }

        public DbConnection DbConnection { get { return Command.Connection; } }
        public DbCommand DbCommand { get { return Command; } }

        public bool DesignTimeVisible
        {
            get
            {
                return Command.DesignTimeVisible;
            }
            set
            {
                Command.DesignTimeVisible = value;
            }
        }

        /// <summary>
        /// Ignores both arguments. The subclass constructor body runs after this one and must set
        /// Command.
        /// </summary>
        protected BaseCommand(string cmdText, DbConnection connection)
        {
        }

        public void Cancel()
        {
            this.Command.Cancel();
        }

        public int ExecuteNonQuery()
        {
            return this.Command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return this.Command.ExecuteScalar();
        }

        public abstract DbDataReader ExecuteReader();

        /// <summary>
        /// Disposes only the command; the connection stays open and belongs to the caller.
        /// </summary>
        public void Dispose()
        {
            this.Command.Dispose();
        }

        public abstract void AddParameter(string parameterName, DbType dbType, object value, ParameterDirection direction);

        public abstract void AddParameter(string parameterName, DbType dbType, int size, object value, ParameterDirection direction);

        /// <summary>
        /// Both implementations fill the DataSet passed in and do not replace it.
        /// </summary>
        public abstract void FillDataSet(ref DataSet dataSet);
    }
}
