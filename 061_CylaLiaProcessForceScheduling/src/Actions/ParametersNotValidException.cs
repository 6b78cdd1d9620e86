/*
 * Signals that an action's input dictionary lacks a required entry or holds an unusable value; the
 * constructors pass through to Exception, and the protected one supports deserialization for the
 * Serializable type.
 */
using System;
using System.Runtime.Serialization;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.Scheduling.Actions
{
    [Serializable]
    public partial class ParametersNotValidException : Exception
    {
        public ParametersNotValidException()
        {
        }

        public ParametersNotValidException(string message) : base(message)
        {
        }

        public ParametersNotValidException(string message, Exception inner) : base(message, inner)
        {
        }

        [Log("detailed", AttributePriority = 2)]
        protected ParametersNotValidException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
