using System;
using System.Linq;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Core.Bulk
{
    /// <summary>
    /// Marked serializable so the exception can cross remoting boundaries.
    /// </summary>
    [Serializable()]
    public class BulkNotSupportedException : System.Exception
    {
        public BulkNotSupportedException() : base() { }
        public BulkNotSupportedException(string message) : base(message) { }
        public BulkNotSupportedException(string message, System.Exception inner) : base(message, inner) { }

        // A constructor is needed for serialization when an
        // exception propagates from a remoting server to the client. 
        protected BulkNotSupportedException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
