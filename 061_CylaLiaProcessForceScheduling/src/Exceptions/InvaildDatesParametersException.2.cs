using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.Scheduling.Exceptions
{
    [System.Serializable]
    public class InvaildDatesParametersException : System.Exception
    {
        private LoggingSource detailedSource = Common.Logging.Logging.GetSource(typeof(Exceptions.InvaildDatesParametersException));

        public InvaildDatesParametersException() { }

        public InvaildDatesParametersException(string message) : base(message) {  }

        /// <summary>
        /// Only this constructor logs, and it logs the inner exception.
        /// </summary>
        public InvaildDatesParametersException(string message, System.Exception inner) : base(message, inner) { detailedSource.LogError(inner);  }

        protected InvaildDatesParametersException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
