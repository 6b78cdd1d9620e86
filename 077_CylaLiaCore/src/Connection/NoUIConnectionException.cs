/*
 * Supplies a distinct exception type whose only behavior comes from Exception; each constructor
 * passes its arguments to the matching base constructor and adds nothing.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core.Connection
{
    /// <summary>
    /// Serializable plus the protected constructor taking SerializationInfo and StreamingContext
    /// let the exception be serialized and restored. With no extra fields, only the message, inner
    /// exception and other data stored by Exception round-trip.
    /// </summary>
    [Serializable]
    public class NoUIConnectionException : Exception
    {
        /// <summary>
        /// NoUIConnectionException
        /// </summary>
        public NoUIConnectionException()
        {
        }

        /// <summary>
        /// NoUIConnectionException
        /// </summary>
        /// <param name="message">message</param>
        public NoUIConnectionException(string message)
          : base(message)
        {
        }

        /// <summary>
        /// NoUIConnectionException
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="exception">exception</param>
        public NoUIConnectionException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// NoUIConnectionException
        /// </summary>
        /// <param name="serializationInfo">serializationInfo</param>
        /// <param name="context">context</param>
        protected NoUIConnectionException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }
    }
}
