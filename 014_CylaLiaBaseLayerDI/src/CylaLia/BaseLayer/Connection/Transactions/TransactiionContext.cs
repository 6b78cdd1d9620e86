/*
 * Serialises transactions per context. StartTransaction takes GlobalLock and then this context's
 * write lock, and both stay held until EndTransaction runs on the same thread. While they are
 * held, the active token is recorded under syncRoot. InTransaction checks that record against
 * TransactionManager.Invoker, and when the invoker no longer reports the transaction it clears the
 * record and drops both locks itself. SingleExecutionWithoutTransaction runs one action under the
 * same two locks unless the calling thread already holds them, and each step raises the matching
 * events.
 */
using NLog;
using System;
using System.Threading;
namespace CylaLia.BaseLayer.Connection.Transactions
{
    public sealed class TransactiionContext
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Raised both when the locks are taken and when they are released;
        /// LockGrantedEventArgs.Granted tells which, and handlers run on a pool task rather than
        /// the caller's thread.
        /// </summary>
        public event LockGrantedDelegate LockGranted
        {
            add { lockGranted += value; }
            remove { lockGranted -= value; }
        }

        public event TransactionNotifyDelegate TransactionClosed
        {
            add { transactionClosed += value; }
            remove { transactionClosed -= value; }
        }

        public event TransactionNotifyDelegate BeforeCommitTransaction
        {
            add { beforeCommitTransaction += value; }
            remove { beforeCommitTransaction -= value; }
        }

        /// <summary>
        /// Raised for a rollback, carrying a TransationRollbackException, and also for any
        /// exception thrown inside EndTransaction.
        /// </summary>
        public event TransactionNotifyDelegate NotifyOnFailTransaction
        {
            add { notifyOnFailTransaction += value; }
            remove { notifyOnFailTransaction -= value; }
        }

        public event TransactionNotifyDelegate BeforeTransactionStarted
        {
            add { beforeTransactionStarted += value; }
            remove { beforeTransactionStarted -= value; }
        }

        public event TransactionNotifyDelegate TransactionStarted
        {
            add { transactionStarted += value; }
            remove { transactionStarted -= value; }
        }

        private LockGrantedDelegate lockGranted;
        private TransactionNotifyDelegate transactionClosed;
        private TransactionNotifyDelegate beforeCommitTransaction;
        private TransactionNotifyDelegate notifyOnFailTransaction;
        private TransactionNotifyDelegate beforeTransactionStarted;
        private TransactionNotifyDelegate transactionStarted;
        /// <summary>
        /// Default ReaderWriterLockSlim settings forbid recursion, so a thread already holding the
        /// write lock that calls StartTransaction again gets a LockRecursionException.
        /// IsWriteLockHeld reports only the calling thread's ownership, which makes every check
        /// below thread-specific.
        /// </summary>
        private ReaderWriterLockSlim lockSlim = new ReaderWriterLockSlim();
        /// <summary>
        /// Guards only State and Token so they change as a pair; it is never held while waiting on
        /// the other locks.
        /// </summary>
        private readonly object syncRoot = new object();
        public TimeSpan Cancelation = TimeSpan.FromSeconds(180);

        private void OnTransactonClosedSucced(string token)
        {
            if (transactionClosed != null)
                transactionClosed(token, new TransactionNotifyEventArgs());
        }
        private void OnTransactonClosedFailed(string token, Exception ex)
        {
            if (notifyOnFailTransaction != null)
                notifyOnFailTransaction(token, new TransactionNotifyEventArgs(ex));
        }

        private void OnBeforeTransactionStarted(string token)
        {
            if (beforeTransactionStarted != null)
                beforeTransactionStarted(token, new TransactionNotifyEventArgs());
        }
        private void OnTransactionStarted(string token)
        {
            if (transactionStarted != null)
                transactionStarted(token, new TransactionNotifyEventArgs());
        }
        private void OnBeforeCommitTransaction(string token)
        {
            if (beforeCommitTransaction != null)
                beforeCommitTransaction(token, new TransactionNotifyEventArgs());
        }
        private enum TransState
        {
            Inactive, Active
        }
        private TransState state;
        private string currentToken;

        private TransState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }
        /// <summary>
        /// Null before the first transaction, and an empty string after any transaction has ended.
        /// </summary>
        public string Token
        {
            get { return currentToken; }
            private set { currentToken = value; }
        }

        public TransactiionContext()
        {
            State = TransState.Inactive;
        }
        public TransactiionContext(TimeSpan cancelationTime)
        {
            State = TransState.Inactive;
            Cancelation = cancelationTime;
        }
        internal bool IsLockHeld()
        {
            return lockSlim.IsWriteLockHeld;
        }
        /// <summary>
        /// True only when all three hold: the context is Active, the stored token matches ignoring
        /// case under the current culture ("Tx1" matches "tx1"), and the calling thread owns the
        /// write lock. A call from another thread therefore returns false even during an active
        /// transaction.
        /// </summary>
        internal bool InTransaction(string token)
        {
            logger.Log(LogLevel.Debug, $"In Transation Checked {Token}");
            bool isInTransaction = false;

            lock (syncRoot)
            {
                isInTransaction = State == TransState.Active
                    && string.Equals(Token, token, StringComparison.CurrentCultureIgnoreCase)

                    && lockSlim.IsWriteLockHeld;
            }

            if (isInTransaction)
            {
                // Local state can still say Active after the invoker has ended the transaction, so
                // the invoker is asked too; false means the transaction closed without
                // EndTransaction.
                var transApiState = TransactionManager.Invoker.InTransaction(token);

                if (!transApiState)
                {
                    logger.Log(LogLevel.Debug, $"InTransaction Transaction Closed Without notice {token}");

                    // Cleanup mirrors EndTransaction: the record is cleared, then the write lock
                    // and GlobalLock are released so other threads can start. No close or fail
                    // event is raised here, only the lock-released notification.
                    lock (syncRoot)
                    {
                        State = TransState.Inactive;
                        Token = string.Empty;
                        logger.Log(LogLevel.Debug, $"InTransaction -Context Data Cleared {token}");

                    }
                    if (lockSlim.IsWriteLockHeld)
                    {
                        lockSlim.ExitWriteLock();
                        OnLockReleased(token);
                    }

                    GlobalLock.ExitTransaction();
                    logger.Log(LogLevel.Debug, $"InTransaction  Lock Removed {token}");

                    isInTransaction = transApiState;
                }
            }
            return isInTransaction;
        }

        /// <summary>
        /// Task.Run keeps lock and release paths from waiting on subscribers; as a result ThreadID
        /// is the pool thread's id, and the Company lookup through the invoker also happens inside
        /// the task.
        /// </summary>
        private void NotifyLockGranted(string token, bool granted)
        {
            if (lockGranted != null)
            {
                try
                {

                    System.Threading.Tasks.Task.Run(() =>
                    {

                        var e = new LockGrantedEventArgs
                        {
                            Granted = granted,
                            Token = token,
                            ThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId,
                            Company = TransactionManager.Invoker.GetDatabaseInfo(token).Database
                        };
                        lockGranted(this, e);
                    });
                }
                catch
                {
                }
            }
        }
        private void OnLockGranted(string token)
        {
            NotifyLockGranted(token,true);
        }

        private void OnLockReleased(string token)
        {
            NotifyLockGranted(token, false);
        }

        /// <summary>
        /// Takes GlobalLock first and then this context's write lock, and they are released in the
        /// reverse order. Keep that order the same everywhere so two paths cannot each hold one
        /// lock while waiting for the other. The lock stays held after this method returns.
        /// EndTransaction, or InTransaction finding the transaction gone, releases it. When the
        /// start itself throws, both locks are released before the exception is passed on.
        /// </summary>
        internal void StartTransaction(string token)
        {
            logger.Log(LogLevel.Debug, $"Start Transaction In  {token}");

            GlobalLock.EnterTransaction();

            lockSlim.EnterWriteLock();

            try
            {
                OnLockGranted(token);
                logger.Log(LogLevel.Debug, $"Start Transaction Lock Granted {token}");

                // Handlers run with the locks held but before Token is set, so they still see the
                // previous value. A throwing handler lands in the catch, which undoes both locks.
                OnBeforeTransactionStarted(token);
                lock (syncRoot)
                {
                    State = TransState.Active;
                    Token = token;
                    logger.Log(LogLevel.Debug, $"Start Transaction Context Data Changed{token}");

                }
                TransactionManager.Invoker.StartTransaction(token);
            }
            catch
            {
                lock (syncRoot)
                {
                    State = TransState.Inactive;
                    Token = string.Empty;
                }
                lockSlim.ExitWriteLock();
                GlobalLock.ExitTransaction();
                OnLockReleased(token);
                throw;
            }
            logger.Log(LogLevel.Debug, $"Start Transaction End  {token}");

            // Outside the try, so it is raised only after the invoker start succeeded.
            OnTransactionStarted(token);
        }
        /// <summary>
        /// Must run on the thread that called StartTransaction, because the ownership check is
        /// thread-specific. Otherwise it throws, raises NotifyOnFailTransaction and leaves the
        /// locks alone.
        /// </summary>
        internal void EndTransaction(StopTransactionType stop, string token)
        {
            try
            {
                logger.Log(LogLevel.Debug, $"End Transaction In  {token}");

                if (!lockSlim.IsWriteLockHeld)
                {
                    logger.Log(LogLevel.Debug, $"End Transaction without Lock Granted Unathorized Call of Method  {token}");

                    throw new Exception("Transaction End No Lock Applied");
                }

                // If a BeforeCommitTransaction handler throws, the invoker is never told to end,
                // and the catch and finally release the locks instead.
                if (stop == StopTransactionType.Commit)
                    OnBeforeCommitTransaction(token);

                TransactionManager.Invoker.EndTransaction(stop, token);

                var t = token;
                lock (syncRoot)
                {
                    State = TransState.Inactive;
                    Token = string.Empty;
                    logger.Log(LogLevel.Debug, $"End Transaction Context Data Changed {t}");

                }
                if (lockSlim.IsWriteLockHeld)
                {
                    lockSlim.ExitWriteLock();
                    GlobalLock.ExitTransaction();
                    OnLockReleased(token);
                }
                logger.Log(LogLevel.Debug, $"End Transaction  Lock Removed {t}");

                // Events come after the locks are released, so handlers do not run under them. A
                // StopTransactionType other than Commit or Rollback raises no close event.
                switch (stop)
                {
                    case StopTransactionType.Commit:
                        OnTransactonClosedSucced(t);
                        break;
                    case StopTransactionType.Rollback:
                        OnTransactonClosedFailed(t, new TransationRollbackException());
                        break;
                }
            }
            catch (Exception ex)
            {
                OnTransactonClosedFailed(token, ex);
                throw;
            }
            finally
            {
                // The write lock is still held here only when something after the ownership check
                // threw, for example Invoker.EndTransaction. In that case this clears the record
                // and releases both locks. On the normal path the lock is already gone and this
                // does nothing.
                var t = token;
                if (lockSlim.IsWriteLockHeld)
                {
                    lock (syncRoot)
                    {
                        State = TransState.Inactive;
                        Token = string.Empty;
                        logger.Log(LogLevel.Debug, $"End Transaction Context Data Changed {t}");

                    }
                    if (lockSlim.IsWriteLockHeld)
                    {
                        lockSlim.ExitWriteLock();
                        OnLockReleased(token);
                        logger.Log(LogLevel.Debug, $"End Transaction  Lock Removed {t}");

                    }
                    GlobalLock.ExitTransaction();
                }
            }
        }
        /// <summary>
        /// hasLock is read before anything else. A thread already inside a transaction runs the
        /// action directly and keeps its locks, and the finally releases only locks this call took.
        /// Any other thread blocks here until the current transaction ends.
        /// </summary>
        internal void SingleExecutionWithoutTransaction(Action action, string token)
        {
            bool hasLock = lockSlim.IsWriteLockHeld;
            try
            {
                logger.Log(LogLevel.Debug, $"SingleExecutionWithoutTransaction  in {token}");

                if (!hasLock)
                {
                    GlobalLock.EnterTransaction();

                    lockSlim.EnterWriteLock();

                    OnLockGranted(token);
                    logger.Log(LogLevel.Debug, $"SingleExecutionWithoutTransaction  Lock Granted {token}");

                }
                action();

            }
            finally
            {
                if (lockSlim.IsWriteLockHeld && !hasLock)
                {
                    lockSlim.ExitWriteLock();
                    GlobalLock.ExitTransaction();
                    OnLockReleased(token);
                    logger.Log(LogLevel.Debug, $"SingleExecutionWithoutTransaction  Lock Released {token}");

                }
            }
        }
        /// <summary>
        /// default(T) is only an initial value: an exception from action propagates instead of
        /// being returned.
        /// </summary>
        internal T SingleExecutionWithoutTransaction<T>(Func<T> action, string token)
        {
            bool hasLock = lockSlim.IsWriteLockHeld;
            var res = default(T);
            try
            {
                logger.Log(LogLevel.Debug, $"SingleExecutionWithoutTransaction  in {token}");

                if (!hasLock)
                {
                    GlobalLock.EnterTransaction();

                    lockSlim.EnterWriteLock();

                    OnLockGranted(token);
                    logger.Log(LogLevel.Debug, $"SingleExecutionWithoutTransaction  Lock Granted {token}");

                }
                res = action();
            }
            finally
            {
                if (lockSlim.IsWriteLockHeld && !hasLock)
                {
                    lockSlim.ExitWriteLock();
                    GlobalLock.ExitTransaction();
                    OnLockReleased(token);
                    logger.Log(LogLevel.Debug, $"SingleExecutionWithoutTransaction  Lock Released {token}");

                }
            }
            return res;
        }
    }
}
