/*
 * Declares empty virtual handlers for print, print-data, edit-report, choose-from-list,
 * right-click and menu-click events, each tagged with its SAP Business One event type so a
 * subclass overrides only those it needs.
 */
using CylaLia.Core.UI.Attributes;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        /// <summary>
        /// The empty body makes this a no-op unless overridden; because itemEvent is passed by ref,
        /// an override may assign it and the caller sees the new value.
        /// </summary>
        [EventType(BoEventTypes.et_PRINT)]
        public virtual void OnPrintAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_PRINT_DATA)]
        public virtual void OnPrintDataAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_EDIT_REPORT)]
        public virtual void OnEditReportAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_CHOOSE_FROM_LIST)]
        public virtual void OnChooseFromListAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }


        [EventType(BoEventTypes.et_RIGHT_CLICK)]
        public virtual void OnRightClickAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }

        /// <summary>
        /// Menu clicks here take the same PItemEvent argument as the item handlers.
        /// </summary>
        [EventType(BoEventTypes.et_MENU_CLICK)]
        public virtual void OnMenuClickAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }
    }
}
