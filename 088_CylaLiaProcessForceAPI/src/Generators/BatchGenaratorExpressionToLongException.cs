/*
 * Exception type carrying only the message and inner exception kept by Exception; each constructor
 * is wrapped by PostSharp's Log aspect, which records the call.
 */
using PostSharp.Patterns.Diagnostics;

using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Generators
{
    [Serializable]
    public class BatchGenaratorExpressionToLongException : Exception
    {
        [Log]
        public BatchGenaratorExpressionToLongException()
        {
        }

        [Log]
        public BatchGenaratorExpressionToLongException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception as InnerException, so its details and stack trace are still
        /// available to the handler.
        /// </summary>
        [Log]
        public BatchGenaratorExpressionToLongException(string message, Exception inner) : base(message, inner)
        {
        }

        [Log]
        protected BatchGenaratorExpressionToLongException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
