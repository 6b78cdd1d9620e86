/*
 * Declares two exception types that follow the usual .NET pattern: a parameterless constructor, a
 * message constructor, a message-with-inner-exception constructor, and a protected serialization
 * constructor.
 */
namespace CylaLia.ProcessForce.API.Documents
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class NotAuthorizedCallException : Exception
    {
        public NotAuthorizedCallException()
        {
        }

        public NotAuthorizedCallException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception as InnerException, so its own stack trace stays available to
        /// callers.
        /// </summary>
        public NotAuthorizedCallException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data; together with the Serializable attribute,
        /// this lets instances pass through binary serialization.
        /// </summary>
        protected NotAuthorizedCallException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class NumberOfResourceslessZeroException : Exception
    {
        public NumberOfResourceslessZeroException()
        {
        }

        public NumberOfResourceslessZeroException(string message) : base(message)
        {
        }

        public NumberOfResourceslessZeroException(string message, Exception inner) : base(message, inner)
        {
        }

        protected NumberOfResourceslessZeroException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
