/*
 * A serializable exception type with no data or behaviour of its own; each of its four
 * constructors only passes a message, inner exception or serialization data on to Exception.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Actions
{
    [Serializable]
    public class AprovalProceduresEnabledException : Exception
    {
        public AprovalProceduresEnabledException()
        {
        }

        public AprovalProceduresEnabledException(string message) : base(message)
        {
        }

        public AprovalProceduresEnabledException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Lets the [Serializable] exception be rebuilt from serialized data.
        /// </summary>
        protected AprovalProceduresEnabledException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
