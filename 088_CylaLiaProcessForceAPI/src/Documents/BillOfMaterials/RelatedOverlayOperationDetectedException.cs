/*
 * Declares a serializable exception type with no added state; handlers tell it apart only by its
 * type, and its constructors simply delegate to System.Exception.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    [System.Serializable]
    public class RelatedOverlayOperationDetectedException : Exception
    {
        public RelatedOverlayOperationDetectedException() { }
        public RelatedOverlayOperationDetectedException(string message) : base(message) { }
        /// <summary>
        /// Keeps the underlying exception as InnerException, so its stack trace stays available to
        /// whoever catches this one.
        /// </summary>
        public RelatedOverlayOperationDetectedException(string message, Exception inner) : base(message, inner) { }
        protected RelatedOverlayOperationDetectedException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
