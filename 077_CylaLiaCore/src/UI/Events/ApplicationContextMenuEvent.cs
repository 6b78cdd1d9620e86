/*
 * Routes an SAP Business One menu-click event to a before or after hook, chosen by the event's
 * BeforeAction flag. RaiseMenuEvent resets the shared MenuBubbleEvent field to true, runs the
 * dispatch and returns that field. An override therefore allows or blocks the click by calling
 * SetBubbleEvent while the call runs. The application property reads the connection holder on each
 * access.
 */
using System;
using CylaLia.Core.UI.Attributes;
using SAPbouiCOM;
using CylaLia.Core.UI.Events;
using CylaLia.Core.UI.Events.Helpers;

namespace CylaLia.Core.UI.Events
{
    public abstract class ApplicationContextMenuEvent : IApplicationContextMenuEvent
    {
        /// <summary>
        /// Carries the hooks' decision back to RaiseMenuEvent; the bool passed to each hook is a
        /// copy, so changing that parameter has no effect on the result.
        /// </summary>
        protected bool MenuBubbleEvent;
        protected SAPbouiCOM.Application application
        {
            get { return CylaLia.Core.Connection.ConnectionHolder.Application; }
        }

        public ApplicationContextMenuEvent() : base() { }

        public void EventHandler(ref PMenuEvent menuEvent, out bool BubbleEvent)
        {
            BubbleEvent = true;
            bool actionBefore = menuEvent.BeforeAction;
            if (actionBefore)
            {
                OnMenuClickBefore(ref menuEvent, BubbleEvent);
            }
            else
            {
                OnMenuClickAfter(ref menuEvent, BubbleEvent);
            }
        }
        public SAPbouiCOM.Application GetApplication()
        {
            return application;
        }

        [EventType(SAPbouiCOM.BoEventTypes.et_MENU_CLICK)]
        public virtual void OnMenuClickBefore(ref PMenuEvent menuEvent, bool BubbleEvent)
        { }
        [EventType(SAPbouiCOM.BoEventTypes.et_MENU_CLICK)]
        public virtual void OnMenuClickAfter(ref PMenuEvent menuEvent, bool BubbleEvent)
        { }

        public bool GetBubbleEvnet()
        {
            return MenuBubbleEvent;
        }

        public void SetBubbleEvent(bool value)
        {
            MenuBubbleEvent = value;
        }
        public void SetBubbleEvent(bool value, string statusBarMessage)
        {
            MenuBubbleEvent = false;
            StatusBarMessageHolder.Instance.SetStatusBarMessage(statusBarMessage,
                 SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
        }

        public bool RaiseMenuEvent(ref PMenuEvent menuEvent, bool BubbleEvent)
        {
            // Reset first so a hook that never calls SetBubbleEvent leaves the click allowed.
            MenuBubbleEvent = true;
            EventHandler(ref menuEvent, out BubbleEvent);

            return MenuBubbleEvent;
        }
    }
}
