/*
 * Declares an exception with no state of its own; each of its four constructors forwards to
 * Exception, so only its type sets it apart when caught.
 */
using PostSharp.Patterns.Diagnostics;

using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Generators
{
    [Serializable]
    public class BatchGenaratorClassificationNotFoundException : Exception
    {
        [Log]
        public BatchGenaratorClassificationNotFoundException()
        {
        }

        [Log]
        public BatchGenaratorClassificationNotFoundException(string message) : base(message)
        {
        }

        [Log]
        public BatchGenaratorClassificationNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Serialization rebuilds the exception through this constructor, which the Serializable
        /// attribute relies on.
        /// </summary>
        [Log]
        protected BatchGenaratorClassificationNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
