/*
 * Abstract ADO.NET connection wrapper that keeps the underlying connection and the transaction in
 * progress, leaving opening, closing, schema, transactions and disposal to subclasses.
 */
using System.Data;
using CylaLia.LabelPrinting.Core.Services.Mappers;

namespace CylaLia.LabelPrinting.Core.Services.Connections
{
    public abstract class BaseDbConnection : IConnection
    {
        public IDbTransaction Transaction { get; protected set; }
        protected IDbConnection Connection { get; set; }

        public abstract bool Connect();

        public abstract bool Disconnect();

        public abstract void SetSchema(string companyDb);

        public abstract void StartTransaction();

        public abstract void CommitTransaction();

        public abstract void Rollback();

        public abstract bool IsConnected();

        public abstract bool InTransaction();
        public abstract object Clone();

        /// <summary>
        /// Commands come from the wrapped connection and are not tied to Transaction; callers
        /// assign command.Transaction themselves.
        /// </summary>
        public IDbCommand CreateCommand()
        {
            return Connection.CreateCommand();
        }

        public abstract void Dispose();

        public abstract IDataMapper CreateMaper();
    }
}
