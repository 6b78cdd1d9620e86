/*
 * Defines an exception type with no members of its own beyond constructors, each forwarding to the
 * Exception constructor with the same parameters.
 */
using System;
using System.Runtime.Serialization;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.Connection
{
    /// <summary>
    /// Marking the class Serializable only works because the protected serialization constructor is
    /// present; removing that constructor would make deserialization fail. Adding fields would also
    /// require overriding GetObjectData so they are written and read back.
    /// </summary>
    [Serializable]
    public class UIConnectionException : Exception
    {
        /// <summary>
        /// UIConnectionException
        /// </summary>
        public UIConnectionException()
        {
        }

        /// <summary>
        /// UIConnectionException
        /// </summary>
        /// <param name="message">message</param>
        public UIConnectionException(string message)
          : base(message)
        {
        }

        /// <summary>
        /// UIConnectionException
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="exception">exception</param>
        public UIConnectionException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// UIConnectionException
        /// </summary>
        /// <param name="serializationInfo">serializationInfo</param>
        /// <param name="context">context</param>
        protected UIConnectionException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }
    }
}
