/*
 * Defines a serializable exception type that adds no data of its own to System.Exception and
 * offers the usual empty, message, and message-plus-inner-exception constructors.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails
{
    [Serializable]
    public class ItemCodeOrSystemNumberMissMuchException : System.Exception
    {
        public ItemCodeOrSystemNumberMissMuchException()
        {
        }

        public ItemCodeOrSystemNumberMissMuchException(string message)
            : base(message)
        {
        }

        public ItemCodeOrSystemNumberMissMuchException(string message, System.Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// This deserialization constructor completes the [Serializable] pattern, so an instance
        /// can be rebuilt from SerializationInfo by passing it straight to the base exception.
        /// </summary>
        protected ItemCodeOrSystemNumberMissMuchException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    } //Exception
} // namespace
