/*
 * Static relay that raises an event for each NLog message, so any subscriber receives the log
 * event and its rendered text.
 */
using NLog;

namespace CylaLia.LogEmitter
{
    public delegate void LogMessageRecived(LogEventArgs eventInfo);

    public static class LogMessageEmiter
    {
        public static event LogMessageRecived MessageRised;

        public static void RegisterMessage(LogEventInfo eventInfo, string formatedMessage)
        {
            // With no subscribers the event is null, and the message is dropped silently.
            if (MessageRised != null)
            {
                MessageRised(new LogEventArgs(eventInfo, formatedMessage));
            }
        }
    }
}
