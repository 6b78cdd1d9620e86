/*
 * Routes progress-bar events from the SAP Business One UI API to abstract before/after handlers
 * that a subclass implements. EventHandler resets the shared bubbleEvent flag, then switches on
 * the event type to one of three private dispatchers. Each dispatcher picks the Before or After
 * variant by BeforeAction. Once the handler returns, EventHandler copies the flag into its out
 * parameter. Handlers must call SetBubbleEvent during dispatch, since the next EventHandler call
 * resets the flag.
 */
using System;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public abstract class ApplicationProgressBarEvent : IApplicationProgressBarEvent
    {
        SAPbouiCOM.Application application;
        /// <summary>
        /// Reset to true for each event; a before-handler sets it false through SetBubbleEvent to
        /// cancel the event.
        /// </summary>
        private bool bubbleEvent = true;
        /// <summary>
        /// The BubbleEvent argument is passed by value and is always true at call time, so
        /// assigning to it has no effect on the caller; only SetBubbleEvent does.
        /// </summary>
        public abstract void OnProgressBarCreatedBefore(ref ProgressBarEvent progressBarEvent, bool BubbleEvent);

        public abstract void OnProgressBarReleasedBefore(ref ProgressBarEvent progressBarEvent, bool BubbleEvent);

        public abstract void OnProgressBarStoppedBefore(ref ProgressBarEvent progressBarEvent, bool BubbleEvent);

        public abstract void OnProgressBarCreatedAfter(ref ProgressBarEvent progressBarEvent, bool BubbleEvent);

        public abstract void OnProgressBarReleasedAfter(ref ProgressBarEvent progressBarEvent, bool BubbleEvent);

        public abstract void OnProgressBarStoppedAfter(ref ProgressBarEvent progressBarEvent, bool BubbleEvent);

        public ApplicationProgressBarEvent(SAPbouiCOM.Application application)
        {
            this.application = application;
        }

        public void SetBubbleEvent(bool value)
        {
            bubbleEvent = value;
        }

        /// <summary>
        /// Entry point for one event; the three event types it handles each reach exactly one
        /// abstract handler.
        /// </summary>
        public void EventHandler(ref ProgressBarEvent progressBarEvent, out bool BubbleEvent)
        {
            try
            {
                // BubbleEvent is an out parameter, so it must be assigned before the method
                // returns. It is set to true before dispatch and takes afterwards what a handler
                // gave SetBubbleEvent, so it stays true for unlisted event types.
                BubbleEvent = true;
                // Without this reset, a false left by the previous event would cancel this one as
                // well.
                bubbleEvent = true;
                switch (progressBarEvent.EventType)
                {
                    case BoProgressBarEventTypes.pbet_ProgressBarCreated:
                        OnProgressBarCreated(ref progressBarEvent, BubbleEvent);
                        break;

                    case BoProgressBarEventTypes.pbet_ProgressBarReleased:
                        OnProgressBarReleased(ref progressBarEvent, BubbleEvent);
                        break;

                    case BoProgressBarEventTypes.pbet_ProgressBarStopped:
                        OnProgressBarStopped(ref progressBarEvent, BubbleEvent);
                        break;
                }
                // Example: a Created before-handler that calls SetBubbleEvent(false) makes the
                // caller receive false. No BeforeAction check is made here, so an after-handler
                // doing the same also yields false.
                BubbleEvent = bubbleEvent;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so a handler exception reaches the
                // caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// A true BeforeAction selects the Before variant and a false one selects the After
        /// variant; the two dispatchers below follow the same rule.
        /// </summary>
        private void OnProgressBarCreated(ref ProgressBarEvent progressBarEvent, bool BubbleEvent)
        {
            if (progressBarEvent.BeforeAction)
            {
                OnProgressBarCreatedBefore(ref progressBarEvent, BubbleEvent);
            }
            else
            {
                OnProgressBarCreatedAfter(ref progressBarEvent, BubbleEvent);
            }
        }

        private void OnProgressBarReleased(ref ProgressBarEvent progressBarEvent, bool BubbleEvent)
        {
            if (progressBarEvent.BeforeAction)
            {
                OnProgressBarReleasedBefore(ref progressBarEvent, BubbleEvent);
            }
            else
            {
                OnProgressBarReleasedAfter(ref progressBarEvent, BubbleEvent);
            }
        }

        private void OnProgressBarStopped(ref ProgressBarEvent progressBarEvent, bool BubbleEvent)
        {
            if (progressBarEvent.BeforeAction)
            {
                OnProgressBarStoppedBefore(ref progressBarEvent, BubbleEvent);
            }
            else
            {
                OnProgressBarStoppedAfter(ref progressBarEvent, BubbleEvent);
            }
        }
    }
}
