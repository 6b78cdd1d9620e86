/*
 * Event data that carries one NLog event and its layout-rendered text to subscribers of the static
 * emitter.
 */
using NLog;
using System;

namespace CylaLia.LogEmitter
{
    public class LogEventArgs : EventArgs
    {
        public LogEventInfo LogInfo { get; set; }
        public string FormattedMessage { get; set; }

        /// <summary>
        /// Stores both arguments unchanged.
        /// </summary>
        public LogEventArgs(LogEventInfo eventArgs, string FormatedMessage)
        {
            LogInfo = eventArgs;
            FormattedMessage = FormatedMessage;
        }
    }
}
