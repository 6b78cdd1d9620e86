/*
 * Routes SAP Business One UI item events to registered IApplicationItemEvent handlers. At
 * construction, handlers whose EnableEvent attribute names a form type move into a dictionary
 * keyed by that type, and the others stay in a list that is offered every event. EventHandler runs
 * the list handlers in order until one clears bubbleEvent, then runs the handler for the event's
 * form type if bubbling is still allowed. Closing the data selector form sends each handler the
 * selection result, and while a modal selector is open for a form, that form's before-action
 * events are blocked. Exceptions raised during dispatch are checked against the last batch
 * results: code "-10" cancels the event quietly, and other errors are displayed.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.Diagnostics;
using CylaLia.Core.UI.Attributes;
using CylaLia.Core.UI.Events.FormStatus;
using CylaLia.Core.UI.Tools.DataSelector;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CylaLia.Core.UI.Events.Registers
{
    public class ApplicationItemEventRegister : IItemEventRegister
    {
        public static string ModalFORMUID = string.Empty;
        public static string SecoudModalFormUID = string.Empty;

        /// <summary>
        /// Ends up holding only the handlers that are not in eventDictionary. The constructor
        /// stores the caller's list object itself, so InitializeDictionary's removals also change
        /// the list the caller passed in.
        /// </summary>
        private List<IApplicationItemEvent> itemEventList = new List<IApplicationItemEvent>();
        private Dictionary<string, IApplicationItemEvent> eventDictionary = new Dictionary<string, IApplicationItemEvent>();

        /// <summary>
        /// Returns the handler registered for the form type, or null when that type has none.
        /// </summary>
        public IApplicationItemEvent GetProperEvent(string FormType)
        {

            if (eventDictionary.ContainsKey(FormType))
                return eventDictionary[FormType];
            else
                return null;
        }

        /// <summary>
        /// The list and application must be assigned before InitializeDictionary runs, because it
        /// reads itemEventList.
        /// </summary>
        public ApplicationItemEventRegister(List<IApplicationItemEvent> itemEventList, Application application)
        {
            _forms = new Dictionary<string, CylaLia.Core.UI.Events.FormStatus.FormStatusRepresentation>();
            this.itemEventList = itemEventList;
            this.application = application;
            InitializeDictionary();
        }

        /// <summary>
        /// Menu-driven status changes go only to the handler for the menu event's form type; list
        /// handlers are not told.
        /// </summary>
        public void FormStatusChangedFromMenu(ref PMenuEvent menuEvent)
        {
            if (eventDictionary.ContainsKey(menuEvent.FormTypeEx))
            {
                eventDictionary[menuEvent.FormTypeEx].OnFormStatusChanged(ref menuEvent);
            }
        }

        /// <summary>
        /// Splits handlers by the FormTypeEx of their EnableEvent attribute.
        /// </summary>
        private void InitializeDictionary()
        {
            System.Collections.Generic.List<string> sortEvents = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> deleteEvents = new System.Collections.Generic.List<string>();

            var type = typeof(EnableEvent);
            foreach (IApplicationItemEvent evtItem in itemEventList)
            {
                // Index 0 is read directly, so a handler class without an EnableEvent attribute
                // makes construction throw.
                EnableEvent enableEvent = evtItem.GetType().GetCustomAttributes(type, false)[0] as EnableEvent;
                if (!string.IsNullOrEmpty(enableEvent.FormTypeEx))
                {
                    // For a duplicate form type the first handler wins; later ones are not added
                    // and are never removed, so they stay in the general list.
                    if (eventDictionary.ContainsKey(enableEvent.FormTypeEx))
                    {
                        deleteEvents.Add(enableEvent.FormTypeEx + ";" + evtItem.GetType().Name);
                    }
                    else
                        eventDictionary.Add(enableEvent.FormTypeEx, evtItem);
                }
                else
                {
                    sortEvents.Add(evtItem.GetType().Name);
                }
            }
            // Removes the dictionary handlers from the list so that EventHandler does not call
            // them twice.
            foreach (IApplicationItemEvent evtItem in eventDictionary.Values)
            {
                itemEventList.Remove(evtItem);
            }
        }

        private const string DataSelectorFormType = "CT_PF_DataSelector";

        public void EventHandler(string FormUID, ref SAPbouiCOM.ItemEvent itemEvent, out bool bubbleEvent)
        {
            try
            {
                string uniqeFormID = FormUID;
                PItemEvent evt = new PItemEvent(itemEvent);
                bubbleEvent = true;
                // The BeforeAction value is captured once and reused by both the selector-close
                // check and the modal check.
                bool BeforeAction = evt.BeforeAction;

                CylaLia.Core.Diagnostics.EventDiagnostics.Register(uniqeFormID, itemEvent);
                try
                {
                    // Runs only after a data selector form has already closed.
                    if (evt.EventType == BoEventTypes.et_FORM_CLOSE && BeforeAction == false && evt.FormTypeEx == DataSelectorFormType)
                    {
                        // When the selector has a stored representation keyed by its own UID, that
                        // representation supplies the master form UID and type. The finally block
                        // drops the entry even if a handler throws, so it is never delivered
                        // again.
                        if (DataSelectorHolder.Representations.ContainsKey(uniqeFormID))
                            try
                            {
                                var currentArgs = DataSelectorHolder.Representations[uniqeFormID];
                                foreach (IApplicationItemEvent applicationItemEvent in itemEventList)
                                {
                                    applicationItemEvent.OnDataSelectionAfter(currentArgs.MasterFormUID, currentArgs);
                                }

                                if (eventDictionary.ContainsKey(currentArgs.MasterFormTypeEx))
                                {
                                    eventDictionary[currentArgs.MasterFormTypeEx].OnDataSelectionAfter(currentArgs.MasterFormUID, currentArgs);
                                }
                            }
                            finally
                            {
                                DataSelectorHolder.Representations.Remove(uniqeFormID);
                            }
                        else
                        {
                            // Without a stored representation, the shared FormUid and Values on
                            // DataSelectorHolder are delivered instead. The form type is looked up
                            // from the open form only when FormUid is set.
                            foreach (IApplicationItemEvent applicationItemEvent in itemEventList)
                            {
                                applicationItemEvent.OnDataSelectionAfter(DataSelectorHolder.FormUid, DataSelectorHolder.Values);
                            }

                            if (!String.IsNullOrEmpty(DataSelectorHolder.FormUid))
                            {
                                string formtype = CylaLia.Core.Connection.ConnectionHolder.Application.Forms.Item(DataSelectorHolder.FormUid).TypeEx;
                                if (eventDictionary.ContainsKey(formtype))
                                {
                                    eventDictionary[formtype].OnDataSelectionAfter(DataSelectorHolder.FormUid, DataSelectorHolder.Values);
                                }
                            }
                        }
                    }

                    // While a modal selector belongs to this form, its before-action events are
                    // cancelled and the selector form is brought forward instead.
                    if (BeforeAction && DataSelectorHolder.Representations.Values.Count(p => p.Modal && p.MasterFormUID == uniqeFormID) > 0)
                    {
                        bubbleEvent = false;
                        CylaLia.Core.Connection.ConnectionHolder.Application.Forms.Item(DataSelectorHolder.Representations.Values.First(p => p.MasterFormUID == uniqeFormID).SelectoruUID).Select();
                    }
                    else
                    {
                        // Each handler starts with bubbling reset to true. Only handlers whose
                        // HandleEvent accepts the event run, and the first one that cancels stops
                        // the loop.
                        foreach (IApplicationItemEvent item in itemEventList)
                        {
                            item.SetBubbleEvent(true);
                            if (item.HandleEvent(ref evt))
                            {
                                item.Handle(ref evt);
                                bubbleEvent = item.GetBubbleEvent();

                                if (bubbleEvent == false)
                                    break;
                            }
                        }
                        // The form-type handler is called without a HandleEvent check and only if
                        // no list handler cancelled the event. Its own bubble flag becomes the
                        // result.
                        if (bubbleEvent && eventDictionary.ContainsKey(evt.FormTypeEx))
                        {
                            var item = eventDictionary[evt.FormTypeEx];
                            item.SetBubbleEvent(true);
                            item.Handle(ref evt);
                            bubbleEvent = item.GetBubbleEvent();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The batch results are read only after a failure, to tell a cancellation
                    // coded "-10" apart from an error that should be shown.
                    string lastBatchResults = application.GetLastBatchResults();
                    string errorCode = GetLastBatchErrorCode(lastBatchResults);
                    if (errorCode == "-10")
                    {
                        bubbleEvent = false;
                    }
                    else
                        Exceptions.ExceptionHandler.DisplayException(ex.Message, ex, false);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Returns the code attribute of the first //result/errors/error element, for example "-10"
        /// from &lt;result&gt;&lt;errors&gt;&lt;error
        /// code="-10"/&gt;&lt;/errors&gt;&lt;/result&gt;. It returns an empty string when there is
        /// no such element or the XML does not parse.
        /// </summary>
        private string GetLastBatchErrorCode(string lastBatch)
        {
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(lastBatch);
                System.Xml.XmlNodeList errors = doc.SelectNodes("//result/errors/error");
                foreach (System.Xml.XmlElement error in errors)
                {
                    string errorCode = error.GetAttribute("code");
                    return errorCode;
                }
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }

        }

        private Dictionary<string, Core.UI.Events.FormStatus.FormStatusRepresentation> _forms;
        private Application application;

        /// <summary>
        /// Rebuilds _forms from the forms open right now, keyed by UniqueID and replacing whatever
        /// the constructor or an earlier call stored.
        /// </summary>
        public void Init()
        {
            try
            {
                _forms = new Dictionary<string, CylaLia.Core.UI.Events.FormStatus.FormStatusRepresentation>();
                for (int i = 0; i < application.Forms.Count; i++)
                {
                    SAPbouiCOM.Form form = application.Forms.Item(i);
                    CylaLia.Core.UI.Events.FormStatus.FormStatusRepresentation formRepr = new CylaLia.Core.UI.Events.FormStatus.FormStatusRepresentation(form);

                    _forms.Add(form.UniqueID, formRepr);
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Sends a choose-from-list event to the handler's before or after method, depending on
        /// BeforeAction.
        /// </summary>
        public void OnChooseFromList(string FormUID, ref PItemEvent itemEvent, IApplicationItemEvent item)
        {
            try
            {
                if (itemEvent.BeforeAction)
                {
                    item.OnChooseFromListBefore(FormUID, ref itemEvent);
                }
                else
                {
                    item.OnChooseFromListAfter(FormUID, ref itemEvent);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Lists the form types that have a dedicated handler.
        /// </summary>
        public List<string> GetProperEventFormTypes()
        {
            try
            {
                List<string> result = eventDictionary.Select(e => e.Key).ToList();
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }


    }
}
