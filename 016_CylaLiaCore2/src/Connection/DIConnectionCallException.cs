using System;
using System.Runtime.Serialization;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.Connection
{
    /// <summary>
    /// Marked serializable together with the protected SerializationInfo constructor below; both
    /// are required for the exception to be serialized across process or remoting boundaries.
    /// </summary>
    [Serializable()]
    public class DIConnectionCallException : Exception
    {
        public DIConnectionCallException() : base() { }
        public DIConnectionCallException(string message) : base(message) { }
        /// <summary>
        /// Pass the original failure as inner so its stack trace is kept.
        /// </summary>
        public DIConnectionCallException(string message, System.Exception inner) : base(message, inner) { }

        // A constructor is needed for serialization when an
        // exception propagates from a remoting server to the client. 
        protected DIConnectionCallException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
