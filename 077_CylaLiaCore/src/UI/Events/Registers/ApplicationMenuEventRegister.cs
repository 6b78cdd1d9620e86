/*
 * Routes SAP application menu events to registered handlers. The constructor splits the handlers
 * by their EnableEvent attribute. A handler that names a FormTypeEx goes into a dictionary keyed
 * by that form type, and the rest stay in a shared list. Menus 1281 and 1282 on forms whose type
 * starts with CT_ get extra handling. Before the action the form is frozen. After the action, if
 * the form is in the matching mode, every user data source is cleared, RedistributeStatusChanged
 * is raised and the form is unfrozen. The shared handlers then run in order, followed by the
 * form-type handler while the event still bubbles.
 */
using System;
using System.Collections.Generic;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events.Registers
{
    public class ApplicationMenuEventRegister : IMenuEventRegister
    {
        public FormStatusChangeDelegate RedistributeStatusChanged;
        private SAPbouiCOM.Application application;

        private List<IApplicationContextMenuEvent> EventList = new List<IApplicationContextMenuEvent>();
        private Dictionary<string, IApplicationContextMenuEvent> eventDictionary = new Dictionary<string, IApplicationContextMenuEvent>();

        /// <summary>
        /// Keeps the caller's list itself rather than a copy. The handlers moved into the
        /// dictionary are therefore also removed from the list the caller passed in.
        /// </summary>
        public ApplicationMenuEventRegister(List<IApplicationContextMenuEvent> eventslist, SAPbouiCOM.Application app)
        {
            application = app;
            EventList = eventslist;
            InitializeDictionary();
        }

        void InitializeDictionary()
        {
            List<string> noFormTypeEx = new List<string>();
            List<string> incorretFormDefinition = new List<string>();
            Type attribType = typeof(CylaLia.Core.UI.Attributes.EnableEvent);

            foreach (IApplicationContextMenuEvent myEvent in EventList)
            {

                // Indexing with [0] requires every handler type to carry an EnableEvent attribute.
                // A handler without one makes the constructor throw IndexOutOfRangeException.
                CylaLia.Core.UI.Attributes.EnableEvent att = myEvent.GetType().GetCustomAttributes(attribType, false)[0] as CylaLia.Core.UI.Attributes.EnableEvent;
                if (!String.IsNullOrEmpty(att.FormTypeEx))
                {
                    // On a duplicate form type, the first handler keeps the dictionary slot. The
                    // later one is never removed from EventList, so it runs as a shared handler
                    // for every form.
                    if (eventDictionary.ContainsKey(att.FormTypeEx))
                    {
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
            foreach (IApplicationContextMenuEvent myEvent in eventDictionary.Values)
            {
                EventList.Remove(myEvent);
            }
        }

        [PostSharp.Patterns.Diagnostics.Log("extreeme")]
        public void application_MenuEvent(ref SAPbouiCOM.MenuEvent pVal, out bool BubbleEvent)
        {
            CylaLia.Core.Diagnostics.EventDiagnostics.Register(pVal);
            BubbleEvent = true;

            try
            {

                PMenuEvent pEvent = new PMenuEvent(pVal);
                if (pEvent.BeforeAction && (pEvent.MenuUID == "1281" || pEvent.MenuUID == "1282") && pEvent.FormTypeEx.StartsWith("CT_"))
                {
                    pEvent.CurrentForm.Freeze(true);
                }


                if (!pEvent.BeforeAction && (pEvent.MenuUID == "1281" || pEvent.MenuUID == "1282") && pEvent.FormTypeEx.StartsWith("CT_"))
                {
                    SAPbouiCOM.BoFormMode mode = pEvent.CurrentForm.Mode;
                    // Clearing happens only when the mode matches the menu: 1281 with find mode,
                    // or 1282 with add mode. For example, an after-action 1282 on a form left in
                    // find mode skips this block.
                    if ((pEvent.MenuUID == "1281" && mode == SAPbouiCOM.BoFormMode.fm_FIND_MODE) || (pEvent.MenuUID == "1282" && mode == SAPbouiCOM.BoFormMode.fm_ADD_MODE))
                    {
                        try
                        {
                            SAPbouiCOM.UserDataSources udsources = pEvent.CurrentForm.DataSources.UserDataSources;
                            int count = udsources.Count;
                            for (int i = 0; i < count; i++)
                            {
                                udsources.Item(i).Value = string.Empty;
                            }

                            if (RedistributeStatusChanged != null)
                                RedistributeStatusChanged(ref pEvent);
                        }
                        finally
                        {
                            // The finally unfreezes the form that was frozen before the action,
                            // even when clearing a data source or the status callback throws.
                            pEvent.CurrentForm.Freeze(false);
                        }
                    }
                }
                // Shared handlers run in list order. The first one that returns false sets
                // BubbleEvent to false, which ends the loop and also stops the form-type handler
                // below from running.
                foreach (IApplicationContextMenuEvent myEvent in EventList)
                {
                    bool tmp = true;
                    tmp = myEvent.RaiseMenuEvent(ref pEvent, BubbleEvent);
                    if (!tmp)
                    {
                        BubbleEvent = false;
                        break;
                    }
                }


                if (eventDictionary.ContainsKey(pEvent.FormTypeEx) & BubbleEvent)
                {
                    // The form-type handler's return value replaces BubbleEvent, so this handler
                    // can still cancel an event that the shared handlers let through.
                    BubbleEvent = eventDictionary[pEvent.FormTypeEx].RaiseMenuEvent(ref pEvent, BubbleEvent);
                }

                // A cancelled Find or Add gets no after-action event, so the form is unfrozen here.
                if (!BubbleEvent && pEvent.BeforeAction && (pEvent.MenuUID == "1281" || pEvent.MenuUID == "1282") && pEvent.FormTypeEx.StartsWith("CT_"))
                {
                    pEvent.CurrentForm.Freeze(false);
                }
            }
            catch (System.Exception e)
            {
                // The exception is shown and not rethrown. BubbleEvent keeps whatever value it
                // held when the error occurred.
                CylaLia.Core.Exceptions.ExceptionHandler.DisplayException(e.Message, e, false);
            }
        }
    }
}
