/*
 * Supplies empty virtual handlers for SAP Business One form and item events, each tagged with the
 * event type it pairs with, so a subclass of this abstract class overrides only the ones it needs.
 * The itemEvent argument is passed by ref, so an override can replace the caller's value.
 */
using CylaLia.Core.UI.Attributes;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        #region IItemEvent Members
        [EventType(SAPbouiCOM.BoEventTypes.et_FORM_DATA_DELETE)]
        public virtual void OnFormDataDeleteBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(SAPbouiCOM.BoEventTypes.et_FORM_DATA_LOAD)]
        public virtual void OnFormDataLoadBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(SAPbouiCOM.BoEventTypes.et_PICKER_CLICKED)]
        public virtual void OnPickerClickedBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        /// <summary>
        /// Like every hook here, the grid sort, item pressed and key down defaults do nothing, so
        /// an event not overridden leaves itemEvent as it came in.
        /// </summary>
        [EventType(SAPbouiCOM.BoEventTypes.et_GRID_SORT)]
        public virtual void OnGridSortBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(SAPbouiCOM.BoEventTypes.et_ITEM_PRESSED)]
        public virtual void OnItemPressedAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(SAPbouiCOM.BoEventTypes.et_KEY_DOWN)]
        public virtual void OnKeyDownAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }

        #endregion

    }
}
