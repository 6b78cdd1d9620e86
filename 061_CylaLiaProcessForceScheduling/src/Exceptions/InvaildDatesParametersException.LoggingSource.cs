/*
 * Gives the serializable InvaildDatesParametersException a logging source for each instance, keyed
 * to its own type.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.Scheduling.Exceptions
{
    [System.Serializable]
    public partial class InvaildDatesParametersException : System.Exception
    {
        private LoggingSource detailedSource = Common.Logging.Logging.GetSource(typeof(Exceptions.InvaildDatesParametersException));
    }
}
