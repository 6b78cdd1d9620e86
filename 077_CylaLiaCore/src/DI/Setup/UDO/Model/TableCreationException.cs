/*
 * Declares a serializable exception type that carries an optional message and inner exception
 * through the four standard Exception constructors.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core.DI.Setup.UDO.Model
{
    [Serializable]
    public class TableCreationException : Exception
    {
        public TableCreationException()
        {
        }

        public TableCreationException(string message) : base(message)
        {
        }

        public TableCreationException(string message, Exception exception) : base(message, exception)
        {
        }

        /// <summary>
        /// Used when deserializing; the base constructor restores message and inner exception from
        /// the serialized data.
        /// </summary>
        protected TableCreationException(SerializationInfo serializationInfo, StreamingContext context) : base(serializationInfo, context)
        {
        }
    }
}
