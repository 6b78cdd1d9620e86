/*
 * Defines an exception type with the four usual constructors: none, a message, a message with an
 * inner exception, and a protected serialization form, each passing its arguments to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Tools
{
    public class CantFindBOMCodeException : Exception
    {
        public CantFindBOMCodeException() { }
        public CantFindBOMCodeException(string message) : base(message) { }
        public CantFindBOMCodeException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Rebuilds an instance from serialized data by passing info and context to the base
        /// constructor.
        /// </summary>
        protected CantFindBOMCodeException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
