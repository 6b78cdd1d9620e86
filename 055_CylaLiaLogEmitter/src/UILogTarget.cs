/*
 * NLog target that renders each event through its configured layout, then hands the event and its
 * text to the static emitter.
 */
using NLog;
using NLog.Targets;

namespace CylaLia.LogEmitter
{
    /// <summary>
    /// NLog configuration refers to this target by this name.
    /// </summary>
    [Target("UILogTarget")]
    internal class UILogTarget : TargetWithLayout
    {
        public UILogTarget() : base()
        { }

        protected override void Write(LogEventInfo logEvent)
        {
            string formattedMessage = base.Layout.Render(logEvent);
            LogMessageEmiter.RegisterMessage(logEvent, formattedMessage);
        }
    }
}
