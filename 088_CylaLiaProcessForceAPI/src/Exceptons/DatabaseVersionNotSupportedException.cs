/*
 * Declares a serializable exception with no fields of its own, so its message and inner exception
 * live entirely in the Exception base class.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Exceptons
{
    [Serializable]
    public class DatabaseVersionNotSupportedException : Exception
    {
        public DatabaseVersionNotSupportedException() { }
        public DatabaseVersionNotSupportedException(string message) : base(message) { }
        public DatabaseVersionNotSupportedException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Deserialization constructor: the base class rebuilds the stored state.
        /// </summary>
        protected DatabaseVersionNotSupportedException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
