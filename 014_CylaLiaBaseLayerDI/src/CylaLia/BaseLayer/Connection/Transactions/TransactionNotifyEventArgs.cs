/*
 * Carries a connection transaction's outcome to event handlers: the parameterless constructor
 * marks success, while the exception constructor leaves Success false and stores the failure.
 */
using System;

namespace CylaLia.BaseLayer.Connection.Transactions
{
    /// <summary>
    /// Event argument for passing connection transaction status
    /// </summary>
    public class TransactionNotifyEventArgs : EventArgs
    {
        public bool Success { get; private set; }

        /// <summary>
        /// Stays null when built with the parameterless constructor.
        /// </summary>
        public Exception Exception { get; private set; }

        public TransactionNotifyEventArgs()
        {
            Success = true;
        }

        public TransactionNotifyEventArgs(Exception e)
        {
            Exception = e;
        }
    }
}
