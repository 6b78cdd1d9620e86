using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Actions
{
    /// <summary>
    /// Raised when an action that works on selected lines is given no line references.
    /// </summary>
    [Serializable]
    public class LineReferencesCannotBeEmptyException : Exception
    {
        public LineReferencesCannotBeEmptyException()
        {
        }

        public LineReferencesCannotBeEmptyException(string message) : base(message)
        {
        }

        public LineReferencesCannotBeEmptyException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Lets the runtime rebuild the exception from serialized data; without it, deserializing a
        /// thrown instance fails at runtime.
        /// </summary>
        protected LineReferencesCannotBeEmptyException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
