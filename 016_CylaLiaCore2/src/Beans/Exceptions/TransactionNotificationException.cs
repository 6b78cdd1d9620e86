/*
 * Defines an exception carrying a numeric code and description, kept in settable properties and
 * built into the message by the two-argument constructor.
 */
using System;
using System.Diagnostics;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.Beans.Exceptions
{
    [Serializable]
    public class TransactionNotificationException : Exception
    {
        /// <summary>
        /// Backing fields are hidden from the debugger so only the properties show there.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string errorDescription;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int errorCode;
        /// <summary>
        /// Leaves ErrorCode at 0 and ErrorDescription null.
        /// </summary>
        public TransactionNotificationException()
        {
        }

        public string ErrorDescription
        {
            get => errorDescription;
            set => errorDescription = value;
        }

        public int ErrorCode
        {
            get => errorCode;
            set => errorCode = value;
        }

        /// <summary>
        /// For example, (42, "timeout") gives the message "TRANSACTION NOTIFICATION ERROR: 42 -
        /// timeout"; setting the properties later leaves the message unchanged.
        /// </summary>
        public TransactionNotificationException(int errorCode, string description) : base(string.Format(
            "TRANSACTION NOTIFICATION ERROR: {0} - {1}", errorCode, description))
        {
            ErrorCode = errorCode;
            ErrorDescription = description;
        }
    }
}
