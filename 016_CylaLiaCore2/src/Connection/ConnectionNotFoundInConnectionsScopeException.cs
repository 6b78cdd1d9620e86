/*
 * Declares an exception type that adds nothing to Exception; each constructor passes its arguments
 * straight to the base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core2.Connection
{
    [PostSharp.Patterns.Diagnostics.Log]
    [Serializable]  
    public class ConnectionNotFoundInConnectionsScopeException : Exception
    {
        public ConnectionNotFoundInConnectionsScopeException() : base() { }
        public ConnectionNotFoundInConnectionsScopeException(string message) : base(message) { }
        public ConnectionNotFoundInConnectionsScopeException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Used when the exception is deserialized; since no fields are added, the base restores
        /// all state.
        /// </summary>
        protected ConnectionNotFoundInConnectionsScopeException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
