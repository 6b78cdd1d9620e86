/*
 * Declares an exception type that adds no data or behaviour of its own; each constructor passes
 * its arguments unchanged to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.DI.Database
{
    [Serializable]
    public class ResultColumnsMissingException : Exception
    {
        public ResultColumnsMissingException(): base() { }
        public ResultColumnsMissingException(string message): base(message) { }
        public ResultColumnsMissingException(string message, Exception inner): base(message, inner) { }
        /// <summary>
        /// Used by runtime serialization to rebuild the exception from stored data, together with
        /// the Serializable attribute above.
        /// </summary>
        protected ResultColumnsMissingException(SerializationInfo info, StreamingContext context): base(info, context) { }
    }
}
