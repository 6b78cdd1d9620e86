/*
 * Empty, overridable handlers for form data add, update, delete and load, picker clicks and grid
 * sorts, each tagged with its SAP Business One event type; a subclass overrides only the events it
 * needs.
 */
using CylaLia.Core.UI.Attributes;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        /// <summary>
        /// The event is passed by ref, so an override can replace the object the caller sees
        /// afterwards.
        /// </summary>
        [EventType(BoEventTypes.et_FORM_DATA_ADD)]
        public virtual void OnFormDataAddAfter(string FormUID, ref PItemEvent itemEvent)
        { }

        [EventType(BoEventTypes.et_FORM_DATA_UPDATE)]
        public virtual void OnFormDataUpdateAfter(string FormUID, ref PItemEvent itemEvent)
        { }

        [EventType(BoEventTypes.et_FORM_DATA_DELETE)]
        public virtual void OnFormDataDeleteAfter(string FormUID, ref PItemEvent itemEvent)
        { }

        [EventType(BoEventTypes.et_FORM_DATA_LOAD)]
        public virtual void OnFormDataLoadAfter(string FormUID, ref PItemEvent itemEvent)
        { }

        [EventType(BoEventTypes.et_PICKER_CLICKED)]
        public virtual void OnPickerClickedAfter(string FormUID, ref PItemEvent itemEvent)
        { }

        /// <summary>
        /// Like the handlers above, the default body does nothing, so leaving it unoverridden is
        /// harmless.
        /// </summary>
        [EventType(BoEventTypes.et_GRID_SORT)]
        public virtual void OnGridSortAfter(string FormUID, ref PItemEvent itemEvent)
        { }
    }
}
