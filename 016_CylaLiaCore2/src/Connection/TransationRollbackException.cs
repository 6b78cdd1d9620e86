/*
 * A serializable exception type that adds no members of its own; each constructor only passes its
 * arguments on to the matching Exception constructor.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.Core2.Connection
{
    [Serializable]
    public class TransationRollbackException : Exception
    {
        public TransationRollbackException()
        {
        }
        
        public TransationRollbackException(string message)
            : base(message)
        {
        }
      
        public TransationRollbackException(string message, Exception inner)
            : base(message, inner)
        {
        }
        
        /// <summary>
        /// Called by the runtime serializer when an instance is deserialized; the base constructor
        /// restores the message and inner exception from info.
        /// </summary>
        protected TransationRollbackException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
