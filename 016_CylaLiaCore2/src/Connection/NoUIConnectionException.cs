using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.Connection
{
    /// <summary>
    /// The exception that is thrown when there is no UI connection predefined.
    /// </summary>
    [System.Serializable]
    public class NoUIConnectionException : Exception
    {
        public NoUIConnectionException()
        {
        }

        public NoUIConnectionException(String message)
          : base(message)
        {
        }

        /// <summary>
        /// Keeps the original failure as the inner exception.
        /// </summary>
        public NoUIConnectionException(String message, Exception exception)
          : base(message, exception)
        {
        }

        /// <summary>
        /// Needed for the type to deserialize across process boundaries; it carries no extra
        /// fields, so the base class restores the message and inner exception.
        /// </summary>
        protected NoUIConnectionException(SerializationInfo serializationInfo, StreamingContext context)
          : base(serializationInfo, context)
        {
        }
    }
}
