/*
 * Exception type that adds nothing to Exception; every constructor hands its arguments straight to
 * the base, so its type is its only distinction.
 */
using PostSharp.Patterns.Diagnostics;

using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Generators
{
    [Serializable]
    public class BatchGeneratorEmptyItemCodeException : Exception
    {
        [Log]
        public BatchGeneratorEmptyItemCodeException()
        {
        }

        [Log]
        public BatchGeneratorEmptyItemCodeException(string message) : base(message)
        {
        }

        [Log]
        public BatchGeneratorEmptyItemCodeException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Restores a serialized instance; the base reads the stored message and inner exception
        /// back from info.
        /// </summary>
        [Log]
        protected BatchGeneratorEmptyItemCodeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
