/*
 * Declares a serializable exception type holding nothing beyond what System.Exception holds, so
 * handlers can pick it out by type while the message and inner exception carry the details.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    [System.Serializable]
    public class OperationResourceInvalidCycleValueException : Exception
    {
        public OperationResourceInvalidCycleValueException() { }
        public OperationResourceInvalidCycleValueException(string message) : base(message) { }
        public OperationResourceInvalidCycleValueException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// This signature together with the Serializable attribute lets the base class restore its
        /// fields.
        /// </summary>
        protected OperationResourceInvalidCycleValueException(
            SerializationInfo serializationInfo,
            StreamingContext streamingContext) : base(serializationInfo, streamingContext) { }
    }
}
