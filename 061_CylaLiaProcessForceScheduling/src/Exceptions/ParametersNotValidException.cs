/*
 * Defines a serializable exception that writes to its own logging source when it is built. The
 * message-only constructor logs the message, and the wrapping constructor logs the inner
 * exception.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.Scheduling.Exceptions
{

    [System.Serializable]
    public class ParametersNotValidException : System.Exception
    {
        private LoggingSource detailedSource = Common.Logging.Logging.GetSource(typeof(Exceptions.ParametersNotValidException));

        public ParametersNotValidException(string message) : base(message) { detailedSource.LogError(message); }

        public ParametersNotValidException( string message, System.Exception inner ): base( message, inner ) { detailedSource.LogError(inner); }

        /// <summary>
        /// Used when the exception is deserialized, and unlike the other two constructors it writes
        /// no log entry.
        /// </summary>
        protected ParametersNotValidException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
