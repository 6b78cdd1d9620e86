/*
 * Supplies empty virtual handlers for form status changes, every item event, data selection and
 * dragging, so a subclass overrides only the ones it needs and inherits no-ops for the rest.
 */
using CylaLia.Core.UI.Attributes;
using CylaLia.Core.UI.Menu;
using CylaLia.Core.UI.Tools.DataSelector;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        public virtual void OnFormStatusChanged(ref PMenuEvent menuEvent)
        {
        }

        public virtual void OnEveryEvent(string FormUID, ref PItemEvent itemEvent)
        {
        }

        public virtual void OnDataSelectionAfter(string FormUID, DataSelectotEventArgs evargs)
        {
        }

        /// <summary>
        /// Both drag handlers carry the et_Drag event-type attribute and differ only in name.
        /// </summary>
        [EventType(BoEventTypes.et_Drag)]
        public virtual void OnDragBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_Drag)]
        public virtual void OnDragAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }

        /// <summary>
        /// Returns Bubble; none of the handlers here change it.
        /// </summary>
        public bool GetBubbleEvent()
        {
            return Bubble;
        }
    }
}
