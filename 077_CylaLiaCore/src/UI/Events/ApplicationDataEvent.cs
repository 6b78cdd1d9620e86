/*
 * Provides a base for SAP Business One form data event handlers: Handle reads the event type and
 * routes add, update, delete and load events to a matching method, which then calls the Before or
 * After hook based on the BeforeAction flag. Subclasses override only the hooks they need, since
 * the rest are empty. A hook records its outcome through SetBubbleEvent, and callers read it back
 * with GetBubbleEvent, because Handle itself returns true in every case. HandleEvent is left
 * abstract for subclasses.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public abstract class ApplicationDataEvent : IApplicationDataEvent
    {
        /// <summary>
        /// Read from ConnectionHolder on each access rather than stored, so it reflects whatever
        /// application object the holder has at call time.
        /// </summary>
        private SAPbouiCOM.Application application { get { return CylaLia.Core.Connection.ConnectionHolder.Application; } }
        /// <summary>
        /// Starts true and is written only by SetBubbleEvent in this class, so once a hook sets it
        /// to false it stays false for later events on the same instance until it is set again.
        /// </summary>
        protected bool Bubble = true;

        public ApplicationDataEvent()
        {

        }

        public SAPbouiCOM.Application GetApplication() => application;

        public void OnFormDataAdd(ref PBusinessObjectInfo businessObjectInfo)
        {
            // BeforeAction true means the hook runs before the data operation takes place; false
            // routes to the After hook.
            if (businessObjectInfo.BeforeAction)
                OnFormDataAddBefore(ref businessObjectInfo);
            else
                OnFormDataAddAfter(ref businessObjectInfo);


        }

        public void OnFormDataUpdate(ref PBusinessObjectInfo businessObjectInfo)
        {
            if (businessObjectInfo.BeforeAction)
                OnFormDataUpdateBefore(ref businessObjectInfo);
            else
                OnFormDataUpdateAfter(ref businessObjectInfo);
        }

        public void OnFormDataDelete(ref PBusinessObjectInfo businessObjectInfo)
        {
            if (businessObjectInfo.BeforeAction)
                OnFormDataDeleteBefore(ref businessObjectInfo);
            else
                OnFormDataDeleteAfter(ref businessObjectInfo);
        }

        public void OnFormDataLoad(ref PBusinessObjectInfo businessObjectInfo)
        {
            if (businessObjectInfo.BeforeAction)
                OnFormDataLoadBefore(ref businessObjectInfo);
            else
                OnFormDataLoadAfter(ref businessObjectInfo);
        }

        /// <summary>
        /// Each hook carries an EventType attribute naming the event it belongs to, and each Before
        /// and After pair shares the same value.
        /// </summary>
        [CylaLia.Core.UI.Attributes.EventType(BoEventTypes.et_FORM_DATA_ADD)]
        public virtual void OnFormDataAddBefore(ref PBusinessObjectInfo businessObjectInfo)
        {
        }

        [CylaLia.Core.UI.Attributes.EventType(BoEventTypes.et_FORM_DATA_ADD)]
        public virtual void OnFormDataAddAfter(ref PBusinessObjectInfo businessObjectInfo)
        {
        }

        [CylaLia.Core.UI.Attributes.EventType(BoEventTypes.et_FORM_DATA_UPDATE)]
        public virtual void OnFormDataUpdateBefore(ref PBusinessObjectInfo businessObjectInfo)
        {
        }

        [CylaLia.Core.UI.Attributes.EventType(BoEventTypes.et_FORM_DATA_UPDATE)]
        public virtual void OnFormDataUpdateAfter(ref PBusinessObjectInfo businessObjectInfo)
        {
        }

        [CylaLia.Core.UI.Attributes.EventType(BoEventTypes.et_FORM_DATA_DELETE)]
        public virtual void OnFormDataDeleteBefore(ref PBusinessObjectInfo businessObjectInfo)
        {
        }

        [CylaLia.Core.UI.Attributes.EventType(BoEventTypes.et_FORM_DATA_DELETE)]
        public virtual void OnFormDataDeleteAfter(ref PBusinessObjectInfo businessObjectInfo)
        {
        }

        [CylaLia.Core.UI.Attributes.EventType(BoEventTypes.et_FORM_DATA_LOAD)]
        public virtual void OnFormDataLoadBefore(ref PBusinessObjectInfo businessObjectInfo)
        {
        }

        [CylaLia.Core.UI.Attributes.EventType(BoEventTypes.et_FORM_DATA_LOAD)]
        public virtual void OnFormDataLoadAfter(ref PBusinessObjectInfo businessObjectInfo)
        {
        }

        public bool GetBubbleEvent()
        {
            return Bubble;
        }

        public void SetBubbleEvent(bool value)
        {
            Bubble = value;
        }
        public void SetBubbleEvent(bool value,string statusBarMessage)
        {
            Bubble = value;
            // The message goes to the shared StatusBarMessageHolder instance as a short error
            // message whatever value is passed, so this overload suits rejecting an event with a
            // reason.
            Core.UI.Events.Helpers.StatusBarMessageHolder.Instance.SetStatusBarMessage(statusBarMessage, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
        }

        public bool Handle(ref PBusinessObjectInfo businessObjectInfo)
        {
            switch (businessObjectInfo.EventType)
            {
                case BoEventTypes.et_FORM_DATA_ADD:
                    OnFormDataAdd(ref businessObjectInfo);
                    break;
                case BoEventTypes.et_FORM_DATA_UPDATE:
                    OnFormDataUpdate(ref businessObjectInfo);
                    break;
                case BoEventTypes.et_FORM_DATA_DELETE:
                    OnFormDataDelete(ref businessObjectInfo);
                    break;
                case BoEventTypes.et_FORM_DATA_LOAD:
                    OnFormDataLoad(ref businessObjectInfo);
                    break;
                // Any other event type calls no hook and leaves Bubble unchanged.
                default:
                    break;
            }

            // Returns true for every event type, so the outcome of the hooks is visible only
            // through GetBubbleEvent.
            return true;
        }

        public abstract bool HandleEvent(ref PBusinessObjectInfo businessObjectInfo);
    }
}
