using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.Scheduling.Actions
{
    [System.Serializable]
    public class ParametersNotValidException : System.Exception
    {
        private LoggingSource detailedSource = Common.Logging.Logging.GetSource(typeof(Actions.ParametersNotValidException));

        public ParametersNotValidException() : base() { }

        /// <summary>
        /// Logs the message when the exception is constructed.
        /// </summary>
        public ParametersNotValidException(string message) : base(message) { detailedSource.LogError(message); }

        public ParametersNotValidException(string message, System.Exception inner) : base(message, inner) { detailedSource.LogError(inner); }

        protected ParametersNotValidException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
