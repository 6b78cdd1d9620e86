/*
 * Dispatches form data events to handlers. Construction splits handlers into general ones in a
 * list and dedicated ones keyed by form type. Each event passes through the general handlers in
 * order, then the dedicated one for its form type. After-action events also trigger a permission
 * check and a data-loaded message.
 */
using SAPbouiCOM;
using System.Collections.Generic;

namespace CylaLia.Core.UI.Events.Registers
{
    public class ApplicationFormDataEventRegister: FormDataEventRegister
    {
        private List<IApplicationDataEvent> formDataEventList = new List<IApplicationDataEvent>();
        private Dictionary<string, IApplicationDataEvent> eventDictionary=new Dictionary<string, IApplicationDataEvent>();
        private SAPbouiCOM.Application application;

        public ApplicationFormDataEventRegister(List<IApplicationDataEvent> formDataEventList, Application application)
        {
            // The caller's own list is kept here, and removing the dedicated handlers later
            // shrinks that same list.
            this.formDataEventList = formDataEventList;
            this.application = application;
            InitializeDictionary();
        }

        private void InitializeDictionary()
        {

            List<string> errorsMultiple = new List<string>();
            List<string> errorsNone = new List<string>();
            var type = typeof(CylaLia.Core.UI.Attributes.EnableEvent);
            foreach (var item in formDataEventList)
            {
                // Reads the handler class's EnableEvent attribute. A class without one makes the
                // index throw and stops construction.
                var enableEvent = item.GetType().GetCustomAttributes(type, false)[0] as CylaLia.Core.UI.Attributes.EnableEvent;

                if (!string.IsNullOrEmpty(enableEvent.FormTypeEx))
                {
                    // Only the first handler for a form type becomes dedicated. A later one is
                    // noted with its form type and class name and stays in the general list.
                    if (eventDictionary.ContainsKey(enableEvent.FormTypeEx))
                    {
                        errorsMultiple.Add(enableEvent.FormTypeEx + ";" + item.GetType().Name);
                    }
                    else
                        eventDictionary.Add(enableEvent.FormTypeEx, item);
                }
                else
                {
                    errorsNone.Add(item.GetType().Name);
                }
               
            }


            foreach (var item in eventDictionary.Values)
            {
                // Dedicated handlers are removed from the list so they don't also run as general
                // ones.
                formDataEventList.Remove(item);
            }

        }

        public void EventHandler(ref BusinessObjectInfo businessObjectInfo, out bool bubbleEvent)
        {

            Diagnostics.EventDiagnostics.Register(businessObjectInfo);
            var pBusinessObjectInfo = new PBusinessObjectInfo(businessObjectInfo);
            bubbleEvent = true;
            try
            {
                foreach (var item in formDataEventList)
                {
                    // Resetting the flag first keeps a false from an earlier event from leaking
                    // into this one.
                    item.SetBubbleEvent(true);
                    if (item.HandleEvent(ref pBusinessObjectInfo))
                    {
                        item.Handle(ref pBusinessObjectInfo);

                        bubbleEvent = item.GetBubbleEvent();
                        if (!bubbleEvent)
                        {
                            // A handler that cancels bubbling stops the remaining general handlers
                            // and the dedicated one.
                            break;
                        }
                    }
                }
                // The dedicated handler runs without its HandleEvent check, and only while
                // bubbling is still allowed.
                if (eventDictionary.ContainsKey(pBusinessObjectInfo.FormTypeEx) & bubbleEvent)
                {
                    var ev = eventDictionary[pBusinessObjectInfo.FormTypeEx];
                    ev.SetBubbleEvent(true);
                    ev.Handle(ref pBusinessObjectInfo);

                    bubbleEvent = ev.GetBubbleEvent();
                }
                if (!(businessObjectInfo.BeforeAction))
                {
                   CylaLia.Core.Licencing.PermissionsManager.CheckFormPermisionToOnlyView(businessObjectInfo.FormTypeEx, businessObjectInfo.FormUID);
                    UIEventSender.SendMessage("FormDataDataLoaded", businessObjectInfo.FormTypeEx, businessObjectInfo.FormUID);
                }
            }
            catch (System.Exception ex)
            {
               // Any exception is shown with the object key and then swallowed, so bubbleEvent
               // keeps the last value set.
               CylaLia.Core.Exceptions.ExceptionHandler.DisplayException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("mwi24") + " " + businessObjectInfo.ObjectKey, ex,false);
            }
        }

    }
}
