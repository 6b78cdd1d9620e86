/*
 * Sends six kinds of item events (grid sort, item press, key down, lost focus, matrix collapse and
 * matrix link) to separate before-action and after-action handlers, choosing by the event's
 * BeforeAction flag. Each dispatcher passes the form ID unchanged and the event by reference, so
 * the caller sees any change the chosen handler writes into the event.
 */
using CylaLia.Core.UI.Events;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        /// <summary>
        /// Only one handler runs per call: a true BeforeAction picks OnGridSortBefore, and a false
        /// one picks OnGridSortAfter.
        /// </summary>
        public void OnGridSort(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                OnGridSortBefore(FormUID, ref itemEvent);
            else
                OnGridSortAfter(FormUID, ref itemEvent);
        }

        public void OnItemPressed(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                OnItemPressedBefore(FormUID, ref itemEvent);
            else
                OnItemPressedAfter(FormUID, ref itemEvent);
        }

        public void OnKeyDown(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                OnKeyDownBefore(FormUID, ref itemEvent);
            else
                OnKeyDownAfter(FormUID, ref itemEvent);
        }

        /// <summary>
        /// Lost focus follows the same split, with no extra checks before it dispatches.
        /// </summary>
        public void OnLostFocus(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                OnLostFocusBefore(FormUID, ref itemEvent);
            else
                OnLostFocusAfter(FormUID, ref itemEvent);
        }

        public void OnMatrixCollapsePressed(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                OnMatrixCollapsePressedBefore(FormUID, ref itemEvent);
            else
                OnMatrixCollapsePressedAfter(FormUID, ref itemEvent);
        }

        /// <summary>
        /// Matrix link presses use the same single-branch dispatch as the other events above.
        /// </summary>
        public void OnMatrixLinkPressed(string FormUID, ref PItemEvent itemEvent)
        {
            if (itemEvent.BeforeAction)
                OnMatrixLinkPressedBefore(FormUID, ref itemEvent);
            else
                OnMatrixLinkPressedAfter(FormUID, ref itemEvent);
        }
    }
}
