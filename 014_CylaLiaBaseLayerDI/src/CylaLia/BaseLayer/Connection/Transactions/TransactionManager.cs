/*
 * Maps each database, resolved from a caller token through one pluggable invoker, to a single
 * shared transaction context, creating contexts on first use. Every public transaction call
 * (check, start, end, one-off execution) first resolves the context and then delegates to it. An
 * invoker must be set through SetTransactionIvoker before any of these calls, because context
 * lookup dereferences Invoker.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using NLog;

namespace CylaLia.BaseLayer.Connection.Transactions
{
    public static class TransactionManager
    {
        #region Fields

        #region Loggers

        private static readonly Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        private static readonly Logger _connectionLog = NLog.LogManager.GetLogger("Connection");

        #endregion

        private static object syncRoot = new object();

        #endregion

        #region Properties        

        private static ITransactionInvoker _invoker;

        /// <summary>
        /// Passed to each context when it is created, so changing it affects only contexts created
        /// afterwards.
        /// </summary>
        public static TimeSpan DefaultCancelationTime = TimeSpan.FromMinutes(5);

        /// <summary>
        /// Keyed by the DBInfo the invoker returns, so tokens that resolve to equal DBInfo values
        /// share one context.
        /// </summary>
        internal static ConcurrentDictionary<DBInfo, TransactiionContext> TransactionsData { get; }

        internal static ITransactionInvoker Invoker
        {
            get => _invoker;
            private set => _invoker = value;
        }

        #endregion



        #region Events

        /// <summary>
        /// Raised with the new context as sender and the database name as argument.
        /// </summary>
        public static event EventHandler<string> TransactionContextCreated;

        #endregion

        #region Static Constructor        

        /// <summary>
        /// TransactionsData is getter-only, so it can only be assigned here; the other assignments
        /// repeat the field initializers.
        /// </summary>
        static TransactionManager()
        {
            _logger = LogManager.GetCurrentClassLogger();
            _connectionLog = LogManager.GetLogger("Connection");
            syncRoot = new object();
            DefaultCancelationTime = TimeSpan.FromMinutes(5);
            TransactionsData = new ConcurrentDictionary<DBInfo, TransactiionContext>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The first invoker set is kept; later calls only log and leave it in place.
        /// </summary>
        public static void SetTransactionIvoker(ITransactionInvoker invoker)
        {
            if (Invoker is null)
            {
                Invoker = invoker;
            }
            else
            {
                _logger.Info($"Invoker is not setted by {invoker.GetType().FullName} already applied by {Invoker.GetType().FullName} instance");
            }
        }

        public static bool InTransaction(string token) => GetTransactionContext(token).InTransaction(token);

        public static void StartTransaction(string token) => GetTransactionContext(token).StartTransaction(token);

        public static void EndTransaction(StopTransactionType type, string token) => GetTransactionContext(token).EndTransaction(type, token);

        public static T SingleExecutionWithoutTransaction<T>(Func<T> action, string token) => GetTransactionContext(token).SingleExecutionWithoutTransaction(action, token);

        public static void SingleExecutionWithoutTransaction(Action action, string token) => GetTransactionContext(token).SingleExecutionWithoutTransaction(action, token);

        public static TransactiionContext GetTransactionContext(string token)
        {
            var dbInfo = Invoker.GetDatabaseInfo(token);
            TransactiionContext transactiionContext;
            // Two threads can both pass this check and build a context; TryAdd lets only one be
            // stored.
            if (!TransactionsData.ContainsKey(dbInfo))
            {
                transactiionContext = new TransactiionContext(DefaultCancelationTime);
                if (!TransactionsData.TryAdd(dbInfo, transactiionContext))
                {
                    // The losing thread takes the context the other thread stored, so both callers
                    // use the same instance.
                    if (!TransactionsData.TryGetValue(dbInfo, out transactiionContext))
                    {
                        throw new Exception($"Transaction Manager cannot get TransactionContext for token {token}");
                    }
                }
                else
                {
                    // Fires only for the thread whose context was actually stored, so each stored
                    // context raises the event once.
                    TransactionContextCreated?.Invoke(transactiionContext, dbInfo.Database);
                }
            }
            else
            {
                if (!TransactionsData.TryGetValue(dbInfo, out transactiionContext))
                {
                    throw new Exception($"Transaction Manager cannot get TransactionContext for token {token}");
                }
            }
            return transactiionContext;
        }

        #endregion
    }
}
