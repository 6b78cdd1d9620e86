/*
 * Defines a serializable exception that can carry an optional message and inner exception. Its
 * protected serialization constructor lets the base Exception rebuild it from SerializationInfo on
 * deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Generators
{
    [Serializable]
    public class AlreadyDefinedAdditionalBatchDetailException : Exception
    {
        public AlreadyDefinedAdditionalBatchDetailException() { }
        public AlreadyDefinedAdditionalBatchDetailException(string message) : base(message) { }
        public AlreadyDefinedAdditionalBatchDetailException(string message, Exception inner) : base(message, inner) { }
        protected AlreadyDefinedAdditionalBatchDetailException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
