/*
 * Declares a serializable exception type that adds no state; its four constructors pass a message,
 * an inner exception or serialized data on to System.Exception.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    [System.Serializable]
    public class OperationOverlayValueRnageException : Exception
    {
        public OperationOverlayValueRnageException() { }
        public OperationOverlayValueRnageException(string message) : base(message) { }
        public OperationOverlayValueRnageException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Protected constructor used during deserialization; subclasses can chain to it.
        /// </summary>
        protected OperationOverlayValueRnageException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
