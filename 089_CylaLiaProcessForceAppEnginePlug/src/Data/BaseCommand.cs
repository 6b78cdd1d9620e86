/*
 * Wraps an ADO.NET DbCommand that a subclass must create and store in Command, forwarding its
 * properties and its execute, cancel and dispose calls to it. The constructor ignores its
 * arguments, so the subclass constructor must set the command, its text and its connection itself.
 * Until then, every member that touches Command throws NullReferenceException.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Data
{
    using System;
    using System.Data;
    using System.Data.Common;

    public abstract class BaseCommand : IDisposable
    {
        public abstract DbDataReader ExecuteReader();

        protected BaseCommand(string cmdText, DbConnection connection)
        {
        }

        public void Prepare()
        {
            throw new NotImplementedException();
        }
        public string CommandText { get => Command.CommandText; set => Command.CommandText = value; }
        public int CommandTimeout { get => Command.CommandTimeout; set => Command.CommandTimeout = value; }
        public CommandType CommandType { get => Command.CommandType; set => Command.CommandType = value; }
        public UpdateRowSource UpdatedRowSource { get => Command.UpdatedRowSource; set => Command.UpdatedRowSource = value; }
        public DbConnection DbConnection => Command.Connection;
        public DbCommand DbCommand => Command;
        public bool DesignTimeVisible { get => Command.DesignTimeVisible; set => Command.DesignTimeVisible = value; }
        /// <summary>
        /// Assigned only by subclasses; all the forwarding members above and below read it.
        /// </summary>
        protected DbCommand Command;

        public void Cancel()
        {
            Command.Cancel();
        }

        public int ExecuteNonQuery()
        {
            return Command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return Command.ExecuteScalar();
        }

        public void Dispose()
        {
            // Disposes the command only; the connection is not disposed here.
            Command.Dispose();
        }

        public abstract void AddParameter(string parameterName, DbType dbType, object value, ParameterDirection direction);

        public abstract void AddParameter(string parameterName, DbType dbType, int size, object value, ParameterDirection direction);

        public abstract void FillDataSet(ref DataSet dataSet);
    }
}
