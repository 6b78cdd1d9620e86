/*
 * Defines a serializable exception that adds no data of its own; every constructor hands its
 * message and inner exception straight to the Exception base class.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Exceptions.Documents
{
    [Serializable]
    public class IssueMethodCannotBeChangedException : Exception
    {
        public IssueMethodCannotBeChangedException() { }
        public IssueMethodCannotBeChangedException(string message) : base(message) { }
        public IssueMethodCannotBeChangedException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Deserialization constructor: the base class restores the message and inner exception
        /// from the serialized data.
        /// </summary>
        protected IssueMethodCannotBeChangedException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
