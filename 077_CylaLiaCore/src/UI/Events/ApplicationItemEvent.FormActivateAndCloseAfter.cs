/*
 * Declares the form-level after-event hooks of the abstract application item event class as empty
 * virtual methods, each tagged with the SAPbouiCOM form event type it stands for, so a derived
 * class overrides only the events it needs.
 */
using CylaLia.Core.UI.Attributes;
using SAPbouiCOM;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.Core.UI.Events
{
    /// <summary>
    /// Abstract Application Item Event Class
    /// </summary>
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {     

        #region Application Item Event

        /// <summary>
        /// Because each base body is empty, an override need not call base; it gets the form's UID
        /// and the item event by reference.
        /// </summary>
        [EventType(BoEventTypes.et_FORM_ACTIVATE)]
        public virtual void OnFormActivateAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }
        [EventType(BoEventTypes.et_FORM_DEACTIVATE)]
        public virtual void OnFormDeactivateAfter(string FormUID,ref PItemEvent itemEvent)
        {
            
        }
        [EventType(BoEventTypes.et_FORM_CLOSE)]
        public virtual void OnFormCloseAfter(string FormUID,ref PItemEvent itemEvent)
        {
            
        }
        [EventType(BoEventTypes.et_FORM_RESIZE)]
        public virtual void OnFormResizeAfter(string FormUID, ref PItemEvent itemEvent)
        {
            
        }

        [EventType(BoEventTypes.et_FORM_KEY_DOWN)]
        public virtual void OnFormKeyDownAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }


        [EventType(BoEventTypes.et_FORM_MENU_HILIGHT)]
        public virtual void OnFormMenuHighLightAfter(string FormUID, ref PItemEvent itemEvent)
        {
            
        }

        #endregion

    }
}
