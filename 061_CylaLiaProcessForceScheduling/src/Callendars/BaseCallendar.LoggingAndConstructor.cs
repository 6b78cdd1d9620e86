/*
 * Adds to BaseCallendar a logging source for its type and a public parameterless constructor that
 * does no work.
 */
using CylaLia.ProcessForce.Scheduling.Exceptions;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.Scheduling.Callendars
{
    partial class BaseCallendar
    {

        LoggingSource detailedSource = Common.Logging.Logging.GetSource(typeof(Callendars.BaseCallendar));

        public BaseCallendar()
        {
            
        }
    }
}
