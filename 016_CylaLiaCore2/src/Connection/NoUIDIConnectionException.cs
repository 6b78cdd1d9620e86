/*
 * Defines a serializable exception type whose three public constructors pass an optional message
 * and inner exception straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.Connection
{
    [Serializable]
    public class NoUIDIConnectionException : Exception
    {
        public NoUIDIConnectionException()
        {
        }

        public NoUIDIConnectionException(string message) : base(message)
        {
        }

        public NoUIDIConnectionException(string message, Exception exception) : base(message, exception)
        {
        }

        /// <summary>
        /// The serialization formatter calls this constructor when it rebuilds the exception from
        /// serialized data.
        /// </summary>
        protected NoUIDIConnectionException(SerializationInfo serializationInfo, StreamingContext context)
        {
        }
    }
}
