/*
 * Routes SAP right-click (context menu) events to registered handlers. The constructor uses the
 * same split as the menu register: handlers whose EnableEvent attribute names a FormTypeEx go into
 * a dictionary, and the others stay in a shared list. Each handler is reset with
 * SetBubbleEvent(true) before it is called. It then gets OnRightClickBefore or OnRightClickAfter,
 * depending on BeforeAction, and its veto is read back through GetBubbleEvent. The form-type
 * handler runs after the shared list, and only while no shared handler has vetoed the event.
 */
using System;
using System.Collections.Generic;
using SAPbouiCOM;


namespace CylaLia.Core.UI.Events.Registers
{
    public class ApplictionRightClickEventRegister : IRightClickEventRegister
    {
        private SAPbouiCOM.Application application
        {
            get { return CylaLia.Core.Connection.ConnectionHolder.Application; }
        }

        private List<IApplicationRightClickEvent> itemEventList = new List<IApplicationRightClickEvent>();
        private Dictionary<string, IApplicationRightClickEvent> eventDictionary = new Dictionary<string, IApplicationRightClickEvent>();
        /// <summary>
        /// Keeps the caller's list itself. The handlers that InitializeDictionary moves into the
        /// dictionary are therefore also removed from the caller's list.
        /// </summary>
        public ApplictionRightClickEventRegister(List<IApplicationRightClickEvent> eventList)
        {
            itemEventList = eventList;
            InitializeDictionary();
        }

        void InitializeDictionary()
        {
            List<string> noFormTypeEx = new List<string>();
            List<string> incorretFormDefinition = new List<string>();
            Type attribType = typeof(CylaLia.Core.UI.Attributes.EnableEvent);

            foreach (IApplicationRightClickEvent myEvent in itemEventList)
            {

                // Every handler type must carry an EnableEvent attribute, or indexing with [0]
                // throws during construction.
                CylaLia.Core.UI.Attributes.EnableEvent att = myEvent.GetType().GetCustomAttributes(attribType, false)[0] as CylaLia.Core.UI.Attributes.EnableEvent;
                if (!String.IsNullOrEmpty(att.FormTypeEx))
                {
                    if (eventDictionary.ContainsKey(att.FormTypeEx))
                    {
                        // A second handler for the same form type stays in itemEventList and so
                        // runs as a shared handler for every form.
                        incorretFormDefinition.Add(att.FormTypeEx + ";" + myEvent.GetType().Name);
                    }
                    else
                        eventDictionary.Add(att.FormTypeEx, myEvent);
                }
                else
                {
                    noFormTypeEx.Add(myEvent.GetType().Name);
                }
            }
            foreach (IApplicationRightClickEvent myEvent in eventDictionary.Values)
            {
                itemEventList.Remove(myEvent);
            }
        }

        [PostSharp.Patterns.Diagnostics.Log("extreeme")]
        public void application_RightClickEvent(ref SAPbouiCOM.ContextMenuInfo eventInfo, out bool BubbleEvent)
        {
            CylaLia.Core.Diagnostics.EventDiagnostics.Register(eventInfo);
            BubbleEvent = true;
            try
            {
                PContextMenuInfo pEvent = new PContextMenuInfo(eventInfo);
                // The form type is read once. It serves both as the dictionary key and as the
                // argument every handler receives.
                string formTypeEx = pEvent.FormTypeEx;
                foreach (IApplicationRightClickEvent myEvent in itemEventList)
                {
                    // Resetting the local flag and the handler's own state before each call means
                    // the BubbleEvent passed in is true. It also means an earlier veto held by
                    // that handler cannot carry over.
                    BubbleEvent = true;
                    myEvent.SetBubbleEvent(true);
                    if (eventInfo.BeforeAction)
                    {
                        myEvent.OnRightClickBefore(ref pEvent, BubbleEvent, formTypeEx);
                    }
                    else
                    {
                        myEvent.OnRightClickAfter(ref pEvent, BubbleEvent, formTypeEx);
                    }
                    // The handler reports its veto through GetBubbleEvent, not through a return
                    // value. A false ends the loop and, through the check below, also skips the
                    // form-type handler.
                    BubbleEvent = myEvent.GetBubbleEvent();
                    if (!BubbleEvent)
                    {
                        break;
                    }
                }
                // The form-type handler is reset with SetBubbleEvent here, so it starts from
                // a true bubble state.
                if (BubbleEvent && eventDictionary.ContainsKey(formTypeEx))
                {
                    IApplicationRightClickEvent evt = eventDictionary[formTypeEx];
                    evt.SetBubbleEvent(true);
                    if (eventInfo.BeforeAction)
                    {
                        evt.OnRightClickBefore(ref pEvent, BubbleEvent, formTypeEx);
                    }
                    else
                    {
                        evt.OnRightClickAfter(ref pEvent, BubbleEvent, formTypeEx);
                    }

                    // The form-type handler's bubble state becomes the final result of the event.
                    BubbleEvent = evt.GetBubbleEvent();
                }
            }
            catch (System.Exception e)
            {
                // The error text is a translated message followed by the item UID. BubbleEvent
                // keeps the value it had before the failure.
                CylaLia.Core.Exceptions.ExceptionHandler.DisplayException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("mwi23") + eventInfo.ItemUID, e, false);
            }
        }
    }
}
