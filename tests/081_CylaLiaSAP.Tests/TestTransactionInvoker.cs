using System.Collections.Concurrent;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP.Tests
{
    /// <summary>
    /// The host program's part (CylaLia.Core2's TransactionInvoker in the suite): tells 014's
    /// TransactionManager which company a connection token belongs to.
    /// </summary>
    internal sealed class TestTransactionInvoker : ITransactionInvoker
    {
        /// <summary>
        /// The map is keyed by connection token. It is concurrent because transactions are also
        /// started from other threads.
        /// </summary>
        internal static readonly ConcurrentDictionary<string, Company> Companies = new ConcurrentDictionary<string, Company>();

        /// <summary>
        /// The static constructor runs before the type's first use, such as Register, so the
        /// invoker is in place before any token is looked up.
        /// </summary>
        static TestTransactionInvoker()
        {
            TransactionManager.SetTransactionIvoker(new TestTransactionInvoker());
        }

        internal static void Register(string token, Company company)
        {
            // The indexer replaces the company of a token already present instead of throwing.
            Companies[token] = company;
        }

        /// <summary>
        /// A token never registered throws KeyNotFoundException.
        /// </summary>
        public void StartTransaction(string token) => Companies[token].StartTransaction();

        /// <summary>
        /// Every type other than Rollback commits.
        /// </summary>
        public void EndTransaction(StopTransactionType type, string token) =>
            Companies[token].EndTransaction(type == StopTransactionType.Rollback ? BoWfTransOpt.wf_RollBack : BoWfTransOpt.wf_Commit);

        public bool InTransaction(string token) => Companies[token].InTransaction;

        public DBInfo GetDatabaseInfo(string token) => new DBInfo(Companies[token].Server, Companies[token].CompanyDB);
    }
}
