/*
 * Declares a serializable exception type whose constructors each forward their arguments unchanged
 * to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.Connection
{
    [Serializable]
    public class UIConnectionException : Exception
    {
        public UIConnectionException()
        {
        }

        public UIConnectionException(string message) : base(message)
        {
        }

        public UIConnectionException(string message, Exception exception) : base(message, exception)
        {
        }

        /// <summary>
        /// Restores an instance from serialized data; only base Exception state is read, since this
        /// type adds no fields.
        /// </summary>
        protected UIConnectionException(SerializationInfo serializationInfo, StreamingContext context) : base(serializationInfo, context)
        {
        }
    }
}
