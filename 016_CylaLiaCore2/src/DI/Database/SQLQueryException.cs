/*
 * Declares a serializable exception type that adds nothing beyond Exception's standard message and
 * inner-exception constructors.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.DI.Database
{

    [Serializable]
    public class SQLQueryException : Exception
    {
        public SQLQueryException() { }
        public SQLQueryException(string message) : base(message) { }
        public SQLQueryException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Rebuilds the exception from serialized data, which the Serializable attribute relies on
        /// during deserialization.
        /// </summary>
        protected SQLQueryException(
         SerializationInfo info,
         StreamingContext context) : base(info, context)
        { }
    }
}
