/*
 * Declares a serializable exception type with no extra fields, whose constructors forward a
 * message, an inner exception or serialized data to System.Exception.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    [Serializable()]
    public class RevisonMissingForBOMException : Exception
    {
        public RevisonMissingForBOMException() { }
        public RevisonMissingForBOMException(string message) : base(message) { }
        public RevisonMissingForBOMException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Restores the base class state when an instance is deserialized.
        /// </summary>
        protected RevisonMissingForBOMException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

    }
}
