/*
 * Declares a serializable exception type with no added members; its constructors forward to
 * Exception, and the Log attribute from PostSharp.Patterns.Diagnostics adds logging to each.
 */
using PostSharp.Patterns.Diagnostics;

using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Generators
{
    [Serializable]
    public class BatchTemplateIncorrectDateFormatException : Exception
    {
        [Log]
        public BatchTemplateIncorrectDateFormatException()
        {
        }

        /// <summary>
        /// The message becomes the Message property read by whatever catches the exception.
        /// </summary>
        [Log]
        public BatchTemplateIncorrectDateFormatException(string message) : base(message)
        {
        }

        [Log]
        public BatchTemplateIncorrectDateFormatException(string message, Exception inner) : base(message, inner)
        {
        }

        [Log]
        protected BatchTemplateIncorrectDateFormatException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
