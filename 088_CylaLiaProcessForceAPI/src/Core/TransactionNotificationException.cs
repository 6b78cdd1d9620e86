/*
 * Declares two serializable exception types. TransactionNotificationException stores a numeric
 * error code and a description, and builds its message from both.
 * PostTransactionNotificationException only carries a message and an optional inner exception, and
 * adds the serialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Core
{
    using PostSharp.Patterns.Diagnostics;
    using System;
    using System.Runtime.Serialization;
    [Serializable]
    public class TransactionNotificationException : Exception
    {
        /// <summary>
        /// With this constructor ErrorCode stays 0, ErrorDescription stays null and the base
        /// message is used.
        /// </summary>
        public TransactionNotificationException()
        {
        }

        public string ErrorDescription { get; set; }
        public int ErrorCode { get; set; }

        /// <summary>
        /// Code 5 with description "bad row" gives the message "TRANSACTION NOTIFICATION ERROR: 5 -
        /// bad row", while the two properties keep the raw parts.
        /// </summary>
        public TransactionNotificationException(int errorCode, string description)
            : base(String.Format("TRANSACTION NOTIFICATION ERROR: {0} - {1}", errorCode, description))
        {
            ErrorCode = errorCode;
            ErrorDescription = description;
        }

    }

    [Serializable]
    public class PostTransactionNotificationException : Exception
    {

        public PostTransactionNotificationException()
        {
        }

        public PostTransactionNotificationException(string message) : base(message)
        {
        }

        public PostTransactionNotificationException(string message, Exception inner) : base(message, inner)
        {
        }

        protected PostTransactionNotificationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

}
