/*
 * Declares an exception type that adds no data of its own, offering the usual constructors for
 * creating it with or without a message and inner cause, or rebuilding it from serialized state.
 */
namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    using System;
    using System.Runtime.Serialization;

    public class PhantomSAPBomDoesntExistException : Exception
    {
        public PhantomSAPBomDoesntExistException()
        {
        }

        public PhantomSAPBomDoesntExistException(string message)
            : base(message)
        {
        }

        public PhantomSAPBomDoesntExistException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Protected, so only deserialization or derived types reach it; state passes straight to
        /// Exception.
        /// </summary>
        protected PhantomSAPBomDoesntExistException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }
}
