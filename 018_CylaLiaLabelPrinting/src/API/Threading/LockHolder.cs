using System;
using System.Threading;

namespace CylaLia.LabelPrinting.API.Threading
{
    /// <summary>
    /// Takes the monitor of an object for a using block, waiting at most the given milliseconds;
    /// LockSuccessful tells whether it was taken.
    /// </summary>
    public sealed class LockHolder<T> : IDisposable where T : class
    {
        private readonly T handle;
        public bool LockSuccessful { get; }

        public LockHolder(T handle, int timeOut)
        {
            this.handle = handle;
            LockSuccessful = Monitor.TryEnter(handle, timeOut);
        }

        public void Dispose()
        {
            if (LockSuccessful) Monitor.Exit(handle);
        }
    }
}
