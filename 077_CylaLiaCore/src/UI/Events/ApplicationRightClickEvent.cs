/*
 * Base for right-click handlers, tagged for et_RIGHT_CLICK, that share a bubble flag read and
 * written through GetBubbleEvent and SetBubbleEvent.
 */
using CylaLia.Core.UI.Attributes;
using CylaLia.Core.UI.Menu;

namespace CylaLia.Core.UI.Events
{
    public abstract class ApplicationRightClickEvent : IApplicationRightClickEvent
    {
        /// <summary>
        /// Starts true, and nothing in this class resets it between events, so a false stays in
        /// place until something sets it back to true.
        /// </summary>
        private bool BubleEvent = true;

        protected SAPbouiCOM.Application application
        {
            get
            {
                // Read on every access, so this always reflects the current
                // ConnectionHolder.Application.
                return CylaLia.Core.Connection.ConnectionHolder.Application;
            }
        }

        public ApplicationRightClickEvent()
        {
        }

        public SAPbouiCOM.Application GetApplication()
        {
            return application;
        }

        public bool GetBubbleEvent()
        {
            return BubleEvent;
        }

        public void SetBubbleEvent(bool bubleevent)
        {
            BubleEvent = bubleevent;
        }

        [EventType(SAPbouiCOM.BoEventTypes.et_RIGHT_CLICK)]
        public abstract void OnRightClickBefore(ref PContextMenuInfo eventInfo, bool BubbleEvent, string formTypeEx);

        [EventType(SAPbouiCOM.BoEventTypes.et_RIGHT_CLICK)]
        public abstract void OnRightClickAfter(ref PContextMenuInfo eventInfo, bool BubbleEvent, string formTypeEx);
    }
}
