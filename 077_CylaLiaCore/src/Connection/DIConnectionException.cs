/*
 * Defines an exception type that carries no data beyond the message and optional inner exception
 * it passes to Exception, so callers can tell it apart only by its type.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core.Connection
{
    /// <summary>
    /// The attribute and the protected serialization constructor together let a formatter rebuild
    /// the exception. Because the class adds no fields, the base class handles all state; any new
    /// field would need GetObjectData and that constructor updated.
    /// </summary>
    [Serializable]
    public class DIConnectionException : Exception
    {
        /// <summary>
        /// DIConnectionException
        /// </summary>
        public DIConnectionException()
        {
        }

        /// <summary>
        /// DIConnectionException
        /// </summary>
        /// <param name="message">message</param>
        public DIConnectionException(string message)
          : base(message)
        {
        }

        /// <summary>
        /// DIConnectionException
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="exception">exception</param>
        public DIConnectionException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// DIConnectionException
        /// </summary>
        /// <param name="serializationInfo">serializationInfo</param>
        /// <param name="context">context</param>
        protected DIConnectionException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }
    }
}
