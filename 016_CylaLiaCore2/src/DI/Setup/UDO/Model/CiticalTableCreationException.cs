/*
 * Defines an exception type that carries an optional message and inner exception, passing both
 * unchanged to the base Exception constructors.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    [Serializable]
    public class CiticalTableCreationException : Exception
    {
        public CiticalTableCreationException()
        {}

        public CiticalTableCreationException(string message) : base(message)
        {}

        public CiticalTableCreationException(string message, Exception inner) : base(message, inner)
        {}

        /// <summary>
        /// Rebuilds the exception from serialized data, which the [Serializable] attribute relies
        /// on.
        /// </summary>
        protected CiticalTableCreationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}
    }
}
