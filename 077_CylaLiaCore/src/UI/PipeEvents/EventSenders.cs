/*
 * Defines a single string constant that names one event sender.
 */
namespace CylaLia.Core.UI.PipeEvents
{
    public class EventSenders
    {
        /// <summary>
        /// This is a const, so its value is built into callers when they compile.
        /// </summary>
        public const string BatchTraceabilityControl = "batchTraceabilityControl";
    }
}
