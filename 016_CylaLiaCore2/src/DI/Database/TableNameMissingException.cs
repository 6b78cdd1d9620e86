/*
 * Defines an exception type whose constructors pass the message, inner exception or serialization
 * data straight to the base Exception.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.DI.Database
{
    [Serializable]
    public class TableNameMissingException : Exception
    {
        public TableNameMissingException()
        {
        }

        public TableNameMissingException(string message) : base(message)
        {
        }

        public TableNameMissingException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds an instance from serialized data; the class adds no fields, so only the base
        /// state is restored.
        /// </summary>
        protected TableNameMissingException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
