/*
 * Supplies empty, overridable handlers for the "before" phase of six SAP Business One UI events:
 * report edit, choose-from-list, right click, menu click, form data add and form data update. Each
 * method is tagged with its SAPbouiCOM event type, and a subclass overrides only the ones it
 * needs.
 */
using CylaLia.Core.UI.Attributes;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        /// <summary>
        /// itemEvent is passed by ref, so an override that assigns a new object changes what the
        /// caller holds afterwards.
        /// </summary>
        [EventType(BoEventTypes.et_EDIT_REPORT)]
        public virtual void OnEditReportBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_CHOOSE_FROM_LIST)]
        public virtual void OnChooseFromListBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_RIGHT_CLICK)]
        public virtual void OnRightClickBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_MENU_CLICK)]
        public virtual void OnMenuClickBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        /// <summary>
        /// With no override, these data add and update hooks do nothing.
        /// </summary>
        [EventType(BoEventTypes.et_FORM_DATA_ADD)]
        public virtual void OnFormDataAddBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_FORM_DATA_UPDATE)]
        public virtual void OnFormDataUpdateBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }
    }
}
