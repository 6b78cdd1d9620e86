/*
 * SqlClient version of BaseDbConnection that matches HanaDbConnection, except that it switches
 * schema with SET SCHEMA and on Dispose closes the connection of a pending transaction. Opening
 * and ending transactions follow the same rules: Connect returns true or throws, and commit or
 * rollback disposes and clears Transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CylaLia.LabelPrinting.Core.Services.Mappers;
using CylaLia.LabelPrinting.Core.Services.Mappers.Raw;

namespace CylaLia.LabelPrinting.Core.Services.Connections
{
    public class SqlDbConnection : BaseDbConnection
    {
        private string dbConnString;

        public string DbConnString { get => dbConnString; private set => dbConnString = value; }

        /// <summary>
        /// The SqlConnection stays closed until Connect.
        /// </summary>
        public SqlDbConnection(string connString)
        {
            this.dbConnString = connString;
            Connection = new SqlConnection(connString);
        }

        public override bool Connect()
        {
            Connection.Open();
            return true;
        }

        public override bool Disconnect()
        {
            Connection.Close();
            return true;
        }

        /// <summary>
        /// Double quotes inside the name are doubled, so a"b becomes "a""b".
        /// </summary>
        public override void SetSchema(string companyDb)
        {
            using (var command = Connection.CreateCommand())
            {
                command.CommandText = $"SET SCHEMA \"{companyDb?.Replace("\"", "\"\"")}\" ";
                command.ExecuteNonQuery();
            }
        }

        public override void StartTransaction()
        {
            Transaction = Connection.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// Requires StartTransaction first; a null Transaction throws NullReferenceException.
        /// </summary>
        public override void CommitTransaction()
        {
            Transaction.Commit();
            Transaction.Dispose();
            Transaction = null;
        }

        public override void Rollback()
        {
            Transaction.Rollback();
            Transaction.Dispose();
            Transaction = null;
        }

        /// <summary>
        /// The state is compared as an int against Open, Executing and Fetching, which gives the
        /// same answer as HanaDbConnection.
        /// </summary>
        public override bool IsConnected()
        {
            var enums = new List<int>();
            enums.Add((int)ConnectionState.Open);
            enums.Add((int)ConnectionState.Executing);
            enums.Add((int)ConnectionState.Fetching);
            return enums.Contains((int)Connection.State);
        }

        public override bool InTransaction()
        {
            // True while a started transaction is still bound to its connection, whether idle or
            // running a command.
            if (Transaction == null)
                return false;
            return Transaction.Connection != null;
        }

        /// <summary>
        /// Returns an unopened connection on the same string.
        /// </summary>
        public override object Clone()
        {
            return new SqlDbConnection(this.DbConnString);
        }

        /// <summary>
        /// A pending transaction is ended here, and the connection is always disposed.
        /// </summary>
        public override void Dispose()
        {
            // Transaction.Connection is the connection that began it, so this closes and disposes
            // the wrapped connection before the final Dispose runs on it again. Transaction is not
            // set to null here.
            if (Transaction != null)
            {
                Transaction.Connection.Close();
                Transaction.Connection.Dispose();
                Transaction.Dispose();
            }
            Connection?.Dispose();
        }

        public override IDataMapper CreateMaper()
        {
            return new RawSqlDataMapper(this);
        }
    }
}
