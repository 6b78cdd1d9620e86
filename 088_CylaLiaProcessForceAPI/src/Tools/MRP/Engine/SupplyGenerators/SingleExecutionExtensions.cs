/*
 * Runs a caller's work on an ISingleExecution object under that object's own _Executionlock, but
 * only when a predicate checked inside the lock allows it. The three overloads differ only in how
 * the work is split. The first passes a value from the in-lock step to a step that runs after the
 * lock is released. The second runs an in-lock action and then an after-lock action. The third
 * runs everything inside the lock. Each returns whether the predicate allowed execution. MRPVertex
 * instances have IsInLock set while the lock is held, and trace logging happens only when a logger
 * with trace enabled is supplied.
 */
using NLog;
using System;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    internal static class SingleExecutionExtensions
    {
        public static bool OneTimePolicyExecution<T, K>(this T what, Predicate<T>  predicate, Func<T,K> inLockAction, Action<T,K>withoutLockAction, Logger _logger = null, Func<T,string> descriptior = null) where T : ISingleExecution
        {
            // Despite its name, isInLock only records whether tracing is on, so each trace call
            // below costs a single bool test.
            var isInLock = _logger != null && _logger.IsTraceEnabled; // it performance we just reducing 3 ifs
            bool wasExecuted = false;
            K resultFromExecution = default(K);

            // descriptior is optional; without it the id argument given to the trace message is
            // null.
            if (isInLock)
                _logger.Trace("Action on type {0} id {2} waiting ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId,descriptior?.Invoke(what) );
            // Every caller using the same object's _Executionlock is serialised here, so the
            // predicate check and the in-lock action happen as one step with respect to other
            // threads.
            lock (what._Executionlock)
            {
                // Only MRPVertex instances carry the IsInLock flag; other ISingleExecution types
                // skip this.
                if (what is MRPVertex)
                    (what as MRPVertex).IsInLock = true;

                if (isInLock)
                    _logger.Trace("Action on type {0} id {2} entered Lock ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId, descriptior?.Invoke(what));
                // The predicate runs under the lock, so the state it reads cannot be changed by
                // another caller of this helper before inLockAction runs.
                wasExecuted = predicate(what);
                if(wasExecuted)
                { 
                    if (isInLock)
                        _logger.Trace("Action on type {0} id {2} Executing ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId, descriptior?.Invoke(what) );
                    // The result is kept outside the lock block so it can be handed to
                    // withoutLockAction after release; it stays default(K) when the predicate was
                    // false.
                    resultFromExecution = inLockAction(what);
                    if (isInLock) 
                        _logger.Trace("Action on type {0} id {2} Executed ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId, descriptior?.Invoke(what));
                }
                if (isInLock)
                    _logger.Trace("Action on type {0} id {2} Ommited by something ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId, descriptior?.Invoke(what) );
            }
            if (what is MRPVertex)
                (what as MRPVertex).IsInLock = false;
            
            // withoutLockAction runs with the lock already released, so other threads may enter
            // the lock meanwhile; it runs only if the predicate returned true.
            if (wasExecuted)

                withoutLockAction(what, resultFromExecution);
            // True means the predicate allowed the work, not that the work succeeded; exceptions
            // from the actions propagate to the caller.
            return wasExecuted;
        }

        /// <summary>
        /// Same flow as the overload above, with no value passed from the in-lock step to the
        /// after-lock step.
        /// </summary>
        public static bool OneTimePolicyExecution<T>(this T what, Predicate<T> predicate, Action<T> inLockAction, Action<T>  withoutLockAction, Logger _logger = null, Func<T, string> descriptior = null) where T : ISingleExecution
        {
            var isInLock = _logger!= null && _logger.IsTraceEnabled; // it performance we just reducing 3 ifs
            bool wasExecuted = false;



            if (isInLock)
                _logger.Trace("Action on type {0} id {2} waiting ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId, descriptior?.Invoke(what));
            lock (what._Executionlock)
            {
                (what as MRPVertex).IsInLock = true;
                if (isInLock)
                    _logger.Trace("Action on type {0} id {2} entered Lock ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId, descriptior?.Invoke(what));
                wasExecuted = predicate(what);
                if (wasExecuted)
                {
                    if (isInLock)
                        _logger.Trace("Action on type {0} id {2} Executing ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId, descriptior?.Invoke(what));
                    inLockAction(what);
                    if (isInLock)
                        _logger.Trace("Action on type {0} id {2} Executed ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId, descriptior?.Invoke(what)  );
                }
                if (isInLock)
                    _logger.Trace("Action on type {0} id {2} Ommited by something ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId, descriptior?.Invoke(what));
            }
            (what as MRPVertex).IsInLock = false;

            if(wasExecuted)
            withoutLockAction(what);
            return wasExecuted;
        }

        /// <summary>
        /// Single-action variant: the action runs inside the lock, and both return paths leave from
        /// within the lock block, so the lock is released either way.
        /// </summary>
        public static bool OneTimePolicyExecution<T>(this T what, Predicate<T> predicate, Action<T> action, Logger _logger = null, Func<T, string> descriptior = null) where T : ISingleExecution
        {
            var isInLock = _logger != null && _logger.IsTraceEnabled; // it performance we just reducing 3 ifs

            if (isInLock)
                _logger.Trace("Action on type {0} id {2} waiting ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId, descriptior?.Invoke(what));
            lock (what._Executionlock)
            {
                if(what is MRPVertex)
                (what as MRPVertex).IsInLock = true;

                if (isInLock)
                    _logger.Trace("Action on type {0} id {2} entered Lock ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId, descriptior?.Invoke(what));
                if (predicate(what))
                {
                    if (isInLock)
                        _logger.Trace("Action on type {0} id {2} Executing ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId, descriptior?.Invoke(what));
                    action(what);
                    if (isInLock)
                        _logger.Trace("Action on type {0} id {2} Executed ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId, descriptior?.Invoke(what) );
                    return true;
                }
                else
                {
                    if (isInLock)
                        _logger.Trace("Action on type {0} id {2} Ommited by something ThreadId {1}", typeof(T).Name, System.Threading.Thread.CurrentThread.ManagedThreadId, descriptior?.Invoke(what));
                    return false;
                }
            }
        }
    }
}
