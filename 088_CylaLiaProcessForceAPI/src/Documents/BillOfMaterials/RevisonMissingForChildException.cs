/*
 * Marker exception with the four standard Exception constructors; it adds no data of its own.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    [Serializable]
    public class RevisonMissingForChildException : Exception
    {
        public RevisonMissingForChildException()
        {
        }

        public RevisonMissingForChildException(string message) : base(message)
        {
        }

        public RevisonMissingForChildException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// This deserialization constructor pairs with [Serializable] and restores only the base
        /// Exception state, since the type declares no fields.
        /// </summary>
        protected RevisonMissingForChildException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
