/*
 * Declares an exception type with no state of its own; each constructor hands its arguments
 * straight to Exception.
 */
namespace CylaLia.Core2.Beans
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class ValueCannotBeChangedException : Exception
    {
        public ValueCannotBeChangedException()
        {
        }

        public ValueCannotBeChangedException(string message) : base(message)
        {
        }

        public ValueCannotBeChangedException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// The base constructor restores the message and inner exception from serialized data, so
        /// any field added here would need restoring too.
        /// </summary>
        protected ValueCannotBeChangedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
