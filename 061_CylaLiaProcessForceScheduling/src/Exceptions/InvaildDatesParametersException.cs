/*
 * Exception for invalid date parameters, with the usual constructors: none, a message, a message
 * with an inner exception, and serialization.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.Scheduling.Exceptions
{
    public partial class InvaildDatesParametersException :Exception
    {
        public InvaildDatesParametersException() : base()
        {

        }

        public InvaildDatesParametersException(string message) : base(message)
        {

        }

        public InvaildDatesParametersException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// Rebuilds the exception from serialized data.
        /// </summary>
        protected InvaildDatesParametersException(SerializationInfo info, StreamingContext context) : base(info, context) { }

       
    }
}
