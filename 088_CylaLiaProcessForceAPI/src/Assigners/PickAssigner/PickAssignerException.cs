/*
 * Defines the exception type for pick assignment errors, with the standard constructor set
 * including one used during serialization.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Assigners.PickAssigner
{
    [Serializable]
    public class PickAssignerException : Exception {
        public PickAssignerException()
        {
        }

        public PickAssignerException(string message) : base(message)
        {
        }

        public PickAssignerException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Serialization constructor; restores the exception's state from the SerializationInfo
        /// passed to the base class.
        /// </summary>
        protected PickAssignerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
