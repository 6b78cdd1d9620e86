/*
 * Declares a serializable exception type that adds no data to Exception, and each constructor
 * passes its arguments straight to the base.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [Serializable()]
    public class ResourceExistsForOperationException : Exception
    {
        public ResourceExistsForOperationException() : base()
        { }

        public ResourceExistsForOperationException(string message) : base(message)
        { }

        public ResourceExistsForOperationException(string message, Exception inner) :
            base(message, inner)
        {
        }

        /// <summary>
        /// Runtime serialization uses this constructor to rebuild the exception.
        /// </summary>
        protected ResourceExistsForOperationException(SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    }
}
