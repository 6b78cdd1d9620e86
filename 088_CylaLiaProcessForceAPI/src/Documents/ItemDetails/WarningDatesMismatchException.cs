/*
 * Declares an exception type with no members of its own, whose four constructors only pass their
 * arguments to the matching Exception constructors.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    [Serializable]
    public class WarningDatesMismatchException : Exception
    {
        public WarningDatesMismatchException()
        {
        }

        public WarningDatesMismatchException(string message) : base(message)
        {
        }

        public WarningDatesMismatchException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data, working with the Serializable attribute
        /// above.
        /// </summary>
        protected WarningDatesMismatchException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
