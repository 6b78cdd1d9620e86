/*
 * Exception type set apart only by its type; constructors pass message and inner exception to
 * Exception unchanged, and PostSharp logs each construction.
 */
using PostSharp.Patterns.Diagnostics;

using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Generators
{
    [Serializable]
    public class BatchTemplateGenerationFailedException : Exception
    {
        /// <summary>
        /// With no message given, Exception fills in its own default text.
        /// </summary>
        [Log]
        public BatchTemplateGenerationFailedException()
        {
        }

        [Log]
        public BatchTemplateGenerationFailedException(string message) : base(message)
        {
        }

        [Log]
        public BatchTemplateGenerationFailedException(string message, Exception inner) : base(message, inner)
        {
        }

        [Log]
        protected BatchTemplateGenerationFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
