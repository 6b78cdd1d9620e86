/*
 * Defines an exception type that adds no fields or behavior to Exception, only the standard
 * constructors for an empty, message-only or wrapped error.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core.DI.Database.Exceptions
{
    [Serializable]
    public class DataLayerConnectingException : Exception
    {
        public DataLayerConnectingException()
        {
        }

        public DataLayerConnectingException(string message) : base(message)
        {
        }

        public DataLayerConnectingException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Lets the serializer rebuild the exception; base Exception restores the message and inner
        /// exception from info.
        /// </summary>
        protected DataLayerConnectingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
