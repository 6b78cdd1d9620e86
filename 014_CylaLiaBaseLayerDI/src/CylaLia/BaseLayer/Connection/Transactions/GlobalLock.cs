/*
 * Coordinates connection setup with transactions through one process-wide reader-writer lock.
 * Initialization takes it exclusively, so it waits for open transactions and blocks new ones,
 * while transactions share it. Each Enter must be paired with its Exit on the same thread, because
 * the lock tracks ownership per thread.
 */
using NLog;
using LogLevel = NLog.LogLevel;
using PostSharp.Patterns.Diagnostics;
using System.Threading;


namespace CylaLia.BaseLayer.Connection.Transactions
{
    [Log()]
    public static class GlobalLock
    {
        /// <summary>
        /// The default no-recursion policy makes a thread that re-enters this lock throw.
        /// </summary>
        private static readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim();
        private static Logger logger = LogManager.GetCurrentClassLogger();
        public static ReaderWriterLockSlim GlobalLockSlim = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);


        /// <summary>
        /// Enters the write lock for connection initialization.
        /// </summary>
        public static void EnterConnectionInitialization()
        {
            _lock.EnterWriteLock();
            logger.Log(LogLevel.Debug, "Global Lock Entered for Connection Initialization");
        }

        /// <summary>
        /// Exits the write lock for connection initialization.
        /// </summary>
        public static void ExitConnectionInitialization()
        {
            // This throws if the calling thread does not hold the write lock.
            _lock.ExitWriteLock();
            logger.Log(LogLevel.Debug, "Global Lock Released for Connection Initialization");
        }

        /// <summary>
        /// Enters the read lock for a transaction.
        /// </summary>
        public static void EnterTransaction()
        {
            logger.Log(LogLevel.Debug, "Global Lock Entered for Transaction");

            // The held check turns a repeated call on the same thread into a no-op instead of a
            // recursion exception, so the first ExitTransaction releases the lock.
            if (!_lock.IsReadLockHeld)
            {
                _lock.EnterReadLock();
                logger.Log(LogLevel.Debug, "Global Lock Read Lock Granted for Transaction");
            }
        }

        /// <summary>
        /// Exits the read lock for a transaction.
        /// </summary>
        public static void ExitTransaction()
        {
            logger.Log(LogLevel.Debug, "Global Lock Exit for Transaction");

            if (_lock.IsReadLockHeld)
            {
                _lock.ExitReadLock();
                logger.Log(LogLevel.Debug, "Global Lock Read Lock Released for Transaction");
            }
        }
    }
}
