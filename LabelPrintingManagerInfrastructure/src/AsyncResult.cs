using System;
using System.Threading;

namespace CylaLia.LabelPrinting.Manager.Infrastructure
{
    /// <summary>
    /// The IAsyncResult of the services' Begin/End pairs: the worker sets the result (or the exception it
    /// met), End waits for it and hands it back (or throws the exception on the caller's thread).
    /// </summary>
    public class AsyncResult<T> : IAsyncResult
    {
        private readonly AsyncCallback callback;
        /// <summary>
        /// It starts unset and is never reset, so every wait after Complete returns at once.
        /// </summary>
        private readonly ManualResetEvent waitHandle = new ManualResetEvent(false);
        /// <summary>
        /// It is volatile so that End, on another thread, sees the flag that Complete writes.
        /// </summary>
        private volatile bool isCompleted;
        private Exception exception;

        public AsyncResult(AsyncCallback callback, object state)
        {
            this.callback = callback;
            AsyncState = state;
        }

        public T Result { get; private set; }
        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle => waitHandle;
        public bool CompletedSynchronously { get; private set; }
        public bool IsCompleted => isCompleted;

        public void SetComplete(T result, bool completedSynchronously)
        {
            Result = result;
            Complete(completedSynchronously);
        }

        public void SetComplete(Exception e, bool completedSynchronously)
        {
            exception = e;
            Complete(completedSynchronously);
        }

        private void Complete(bool completedSynchronously)
        {
            CompletedSynchronously = completedSynchronously;
            // The flag and the handle are set before the callback runs, so a callback that calls
            // End does not block.
            isCompleted = true;
            waitHandle.Set();
            callback?.Invoke(this);
        }

        public static AsyncResult<T> End(IAsyncResult result)
        {
            var asyncResult = result as AsyncResult<T>;
            if (asyncResult == null)
                throw new ArgumentException("The IAsyncResult was not made by this operation.", nameof(result));
            // Once the flag reads true the wait is skipped. A caller that still sees false just
            // waits on the handle.
            if (!asyncResult.isCompleted)
                asyncResult.waitHandle.WaitOne();
            if (asyncResult.exception != null)
                throw asyncResult.exception;
            return asyncResult;
        }
    }
}
