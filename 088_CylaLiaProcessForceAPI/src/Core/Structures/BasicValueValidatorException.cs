/*
 * Exception subclass that adds no members; each constructor passes its arguments straight to the
 * matching Exception constructor.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    [Serializable()]
    public class BasicValueValidatorException : Exception
    {
        public BasicValueValidatorException() : base() { }
        public BasicValueValidatorException(string message) : base(message) { }
        public BasicValueValidatorException(string message, System.Exception inner) : base(message, inner) { }

        /// <summary>
        /// Goes with the Serializable attribute so that a serialized instance can be rebuilt; the
        /// base Exception state is restored from info.
        /// </summary>
        protected BasicValueValidatorException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
