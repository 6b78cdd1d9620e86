/*
 * Declares an exception that derives directly from Exception rather than from any of the other
 * connection exceptions, so a catch for one of them does not catch this one.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;


namespace CylaLia.Core.Connection
{
    /// <summary>
    /// Its four constructors mirror those of Exception and forward every argument unchanged. Use
    /// the message and inner-exception form when wrapping a lower-level failure, so that failure's
    /// details and stack trace are kept.
    /// </summary>
    [Serializable]
    public class NoDIConnectionException : Exception
    {
        /// <summary>
        /// NoDIConnectionException
        /// </summary>
        public NoDIConnectionException()
        {
        }

        /// <summary>
        /// NoDIConnectionException
        /// </summary>
        /// <param name="message">message</param>
        public NoDIConnectionException(string message)
          : base(message)
        {
        }

        /// <summary>
        /// NoDIConnectionException
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="exception">exception</param>
        public NoDIConnectionException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// NoDIConnectionException
        /// </summary>
        /// <param name="serializationInfo">serializationInfo</param>
        /// <param name="context">context</param>
        protected NoDIConnectionException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }
    }
}
