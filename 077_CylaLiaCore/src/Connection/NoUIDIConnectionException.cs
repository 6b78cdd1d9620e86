/*
 * Provides another exception type, shaped like its sibling connection exceptions and deriving
 * directly from Exception, so a catch block matches it only by its own type or by Exception.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core.Connection
{
    /// <summary>
    /// The parameterless constructor leaves Message at the default text Exception supplies. The
    /// other public constructors set the message and can chain an inner exception, and the
    /// protected one exists for deserialization.
    /// </summary>
    [Serializable]
    public class NoUIDIConnectionException : Exception
    {
        /// <summary>
        /// NoUIDIConnectionException
        /// </summary>
        public NoUIDIConnectionException()
        {
        }

        /// <summary>
        /// NoUIDIConnectionException
        /// </summary>
        /// <param name="message">message</param>
        public NoUIDIConnectionException(string message)
          : base(message)
        {
        }

        /// <summary>
        /// NoUIDIConnectionException
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="exception">exception</param>
        public NoUIDIConnectionException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// NoUIDIConnectionException
        /// </summary>
        /// <param name="serializationInfo">serializationInfo</param>
        /// <param name="context">context</param>
        protected NoUIDIConnectionException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }
    }
}
