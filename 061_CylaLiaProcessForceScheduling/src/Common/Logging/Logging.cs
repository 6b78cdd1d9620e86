using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.Scheduling.Common.Logging
{
    /// <summary>
    /// Hands each class of the part the logging source it writes its errors to.
    /// </summary>
    internal static class Logging
    {
        public static LoggingSource GetSource(Type type)
        {
            return new LoggingSource(type);
        }
    }
}
