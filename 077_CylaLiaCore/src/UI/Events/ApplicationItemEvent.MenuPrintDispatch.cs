/*
 * Routes matrix-load, menu-click, picker-click, print, print-data and right-click item events to a
 * before-phase or after-phase handler, picked solely by the event's BeforeAction flag.
 */
using CylaLia.Core.UI.Events;

namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        /// <summary>
        /// Exactly one handler runs per call: the before handler when BeforeAction is true,
        /// otherwise the after handler. Because itemEvent is passed by ref, changes a handler makes
        /// to it reach the caller.
        /// </summary>
        public void OnMatrixLoad(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                OnMatrixLoadBefore(FormUID, ref itemEvent);
            else
                OnMatrixLoadAfter(FormUID, ref itemEvent);
        }
        public void OnMenuClick(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                OnMenuClickBefore(FormUID, ref itemEvent);
            else
                OnMenuClickAfter(FormUID, ref itemEvent);
        }
        public void OnPickerClicked(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                OnPickerClickedBefore(FormUID, ref itemEvent);
            else
                OnPickerClickedAfter(FormUID, ref itemEvent);
        }
        public void OnPrint(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                OnPrintBefore(FormUID, ref itemEvent);
            else
                OnPrintAfter(FormUID, ref itemEvent);
        }

        /// <summary>
        /// Print data has its own before/after pair, separate from the OnPrint pair.
        /// </summary>
        public void OnPrintData(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                OnPrintDataBefore(FormUID, ref itemEvent);
            else
                OnPrintDataAfter(FormUID, ref itemEvent);
        }
        /// <summary>
        /// Nothing here catches exceptions, so a handler's exception propagates straight to the
        /// caller.
        /// </summary>
        public void OnRightClick(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                OnRightClickBefore(FormUID, ref itemEvent);
            else
                OnRightClickAfter(FormUID, ref itemEvent);
        }
    }
}
