/*
 * Carries the outcome of a lock request as event data: a thread ID, a granted flag, a company
 * string and a token, each a plain settable property with no checks.
 */
using System;

namespace CylaLia.BaseLayer.Connection.Transactions
{
    /// <summary>
    /// LockGranted event arguments.
    /// </summary>
    public class LockGrantedEventArgs : EventArgs
    {
        private int threadID;
        public int ThreadID
        {
            get { return threadID; }
            set { threadID = value; }
        }

        private bool granted;
        public bool Granted
        {
            get { return granted; }
            set { granted = value; }
        }

        private string company;
        public string Company
        {
            get { return company; }
            set { company = value; }
        }

        private string transactionToken;
        /// <summary>
        /// Token reads and writes the transactionToken field; no null or format check is made.
        /// </summary>
        public string Token
        {
            get { return transactionToken; }
            set { transactionToken = value; }
        }
    }
}
