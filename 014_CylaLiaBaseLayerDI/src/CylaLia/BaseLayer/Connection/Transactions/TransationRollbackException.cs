using System;
using System.Runtime.Serialization;

namespace CylaLia.BaseLayer.Connection.Transactions
{
    /// <summary>
    /// Marked serializable so the exception can be serialized across process boundaries; any field
    /// added later also needs to be written to and read from SerializationInfo.
    /// </summary>
    [Serializable]
    public class TransationRollbackException : Exception
    {
        public TransationRollbackException()
        {
        }

        public TransationRollbackException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keep the inner exception so the original failure that caused the rollback stays visible.
        /// </summary>
        public TransationRollbackException(string message, Exception inner) : base(message, inner)
        {
        }

        // A constructor is needed for serialization when an  
        // exception propagates from a remoting server to the client.
        protected TransationRollbackException(SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
