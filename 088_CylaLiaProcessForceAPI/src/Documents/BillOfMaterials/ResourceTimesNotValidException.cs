/*
 * Declares a serializable exception type that only subclasses System.Exception, giving callers a
 * distinct type to throw and catch with the standard four constructors.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    [System.Serializable]
    public class ResourceTimesNotValidException : Exception
    {
        /// <summary>
        /// With no message given, the base class supplies its default message naming the exception
        /// type.
        /// </summary>
        public ResourceTimesNotValidException() { }
        public ResourceTimesNotValidException(string message) : base(message) { }
        public ResourceTimesNotValidException(string message, Exception innerException) : base(message, innerException) { }
        protected ResourceTimesNotValidException(
            SerializationInfo serializationInfo,
            StreamingContext streamingContext) : base(serializationInfo, streamingContext) { }
    }
}
