/*
 * Adds a logging source, keyed to its own type, to the ParametersNotValidException in the Actions
 * namespace.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.Scheduling.Actions
{
    public partial class ParametersNotValidException : System.Exception
    {
        private LoggingSource detailedSource = Common.Logging.Logging.GetSource(typeof(Actions.ParametersNotValidException));
    }
}
