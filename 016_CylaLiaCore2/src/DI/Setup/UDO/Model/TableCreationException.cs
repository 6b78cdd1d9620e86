/*
 * Exception type that carries an optional message and inner exception, with the usual constructors
 * plus the serialization constructor that the Serializable attribute pairs with.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    [Serializable]
    public class TableCreationException : Exception
    {
        public TableCreationException() : base()
        {
        }

        public TableCreationException(string message) : base(message)
        {
        }

        public TableCreationException(string message, Exception exception) : base(message, exception)
        {
        }

        /// <summary>
        /// Formatters call this through reflection during deserialization to restore the base
        /// Exception state; it is protected so derived exception types can chain to it.
        /// </summary>
        protected TableCreationException(SerializationInfo serializationInfo, StreamingContext context) : base(serializationInfo, context)
        {
        }
    }
}
