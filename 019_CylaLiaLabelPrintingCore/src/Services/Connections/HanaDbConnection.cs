/*
 * ODBC version of BaseDbConnection that opens and closes an OdbcConnection built from the stored
 * string, switches schema with a USE command, and runs one read-committed transaction at a time.
 * Commit and Rollback dispose and clear Transaction, so InTransaction then turns false and another
 * StartTransaction can follow.
 */
using System.Data;
using System.Data.Odbc;
using CylaLia.LabelPrinting.Core.Services.Mappers;
using CylaLia.LabelPrinting.Core.Services.Mappers.Raw;

namespace CylaLia.LabelPrinting.Core.Services.Connections
{
    public class HanaDbConnection : BaseDbConnection
    {
        private string dbConnString;

        public string DbConnString { get => dbConnString; private set => dbConnString = value; }

        /// <summary>
        /// The connection is created here but stays closed until Connect.
        /// </summary>
        public HanaDbConnection(string connString)
        {
            this.dbConnString = connString;
            Connection = new OdbcConnection(DbConnString);
        }

        /// <summary>
        /// Open throws on failure, so this returns true or throws.
        /// </summary>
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
        /// Double quotes in the name are doubled so it stays one quoted identifier: a"b becomes
        /// "a""b". A null name yields an empty quoted identifier.
        /// </summary>
        public override void SetSchema(string companyDb)
        {
            using (var command = Connection.CreateCommand())
            {
                command.CommandText = $"USE\"{companyDb?.Replace("\"", "\"\"")}\" ";
                command.ExecuteNonQuery();
            }
        }

        public override void StartTransaction()
        {
            Transaction = Connection.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// Requires StartTransaction first; while Transaction is null this throws
        /// NullReferenceException.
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
        /// Open, Executing and Fetching count as connected; Closed, Connecting and Broken do not.
        /// </summary>
        public override bool IsConnected()
        {
            switch (Connection.State)
            {
                case ConnectionState.Open:
                case ConnectionState.Executing:
                case ConnectionState.Fetching:
                    return true;
            }

            return false;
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
        /// Yields an unopened connection on the same string, with no transaction carried over.
        /// </summary>
        public override object Clone()
        {
            return new HanaDbConnection(this.DbConnString);
        }

        /// <summary>
        /// Any pending transaction is released, and the connection is always closed and disposed.
        /// </summary>
        public override void Dispose()
        {
            if (Transaction != null)
            {
                Transaction.Dispose();
                Transaction = null;
            }
            Connection?.Close();
            Connection?.Dispose();
        }

        /// <summary>
        /// The returned mapper is bound to this connection instance.
        /// </summary>
        public override IDataMapper CreateMaper()
        {
            return new RawOdbcDataMapper(this);
        }
    }
}
