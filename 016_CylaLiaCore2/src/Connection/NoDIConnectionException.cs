/*
 * An exception type that carries an optional message and inner exception and can be serialized,
 * with each constructor passing its arguments straight to the base Exception.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.Connection
{
    [Serializable]
    public class NoDIConnectionException : Exception
    {
        public NoDIConnectionException()
        {
        }

        public NoDIConnectionException(string message)
          : base(message)
        {
        }

        public NoDIConnectionException(string message, Exception exception)
          : base(message, exception)
        {
        }

        /// <summary>
        /// Rebuilds the exception from its serialized state when it is deserialized.
        /// </summary>
        protected NoDIConnectionException(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context)
          : base(serializationInfo, context)
        {
        }
    }
}
