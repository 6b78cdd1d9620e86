/*
 * Exception type with the usual message and inner-exception constructors, adding no fields or
 * behaviour of its own beyond the base Exception.
 */
using System;

namespace CylaLia.SAP
{
    [Serializable]
    public class WrapperNotFoundException : Exception
    {
        public WrapperNotFoundException()
        {
        }

        public WrapperNotFoundException(string message)
            : base(message)
        {
        }

        public WrapperNotFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }
        /// <summary>
        /// Rebuilds the exception from serialized data through the base constructor, which
        /// formatter-based deserialization of this Serializable type calls.
        /// </summary>
        protected WrapperNotFoundException(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
