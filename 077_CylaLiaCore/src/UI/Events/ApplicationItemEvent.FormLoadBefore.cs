/*
 * Declares six empty virtual handlers on the partial abstract ApplicationItemEvent, each tagged
 * with an EventType attribute naming one SAP Business One UI event type: matrix load, data source
 * load, form load, unload, activate and deactivate. Subclasses override only the handlers they
 * need, and any left alone do nothing. Each handler takes the form's unique ID and the event by
 * reference.
 */
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    // ### callDeclaration
    // [CylaLia.Core.UI.Attributes.EventType(SAPbouiCOM.BoEventTypes.et_MATRIX_LOAD)] -> OnMatrixLoadBefore
    // [CylaLia.Core.UI.Attributes.EventType(SAPbouiCOM.BoEventTypes.et_DATASOURCE_LOAD)] -> OnDataSourceLoadBefore
    // [CylaLia.Core.UI.Attributes.EventType(SAPbouiCOM.BoEventTypes.et_FORM_LOAD)]       -> OnFormLoadBefore
    // [CylaLia.Core.UI.Attributes.EventType(SAPbouiCOM.BoEventTypes.et_FORM_UNLOAD)]     -> OnFormUnLoadBefore 
    // [CylaLia.Core.UI.Attributes.EventType(SAPbouiCOM.BoEventTypes.et_FORM_ACTIVATE)]   -> OnFormActivateBefore
    // [CylaLia.Core.UI.Attributes.EventType(SAPbouiCOM.BoEventTypes.et_FORM_DEACTIVATE)] -> OnFormDeactivateBefore 
    // ### callDeclarationEnd
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {

        /// <summary>
        /// The event is passed by ref, so an override may replace the PItemEvent instance itself,
        /// not only change its fields, and the caller then sees the new instance.
        /// </summary>
        [CylaLia.Core.UI.Attributes.EventType(SAPbouiCOM.BoEventTypes.et_MATRIX_LOAD)]
        public virtual void OnMatrixLoadBefore(string FormUID, ref PItemEvent itemEvent)
        {
            
        }

        [CylaLia.Core.UI.Attributes.EventType(SAPbouiCOM.BoEventTypes.et_DATASOURCE_LOAD)]
        public virtual void OnDataSourceLoadBefore(string FormUID, ref PItemEvent itemEvent)
        {
            
        }
       
        [CylaLia.Core.UI.Attributes.EventType(SAPbouiCOM.BoEventTypes.et_FORM_LOAD)]
        public virtual void OnFormLoadBefore(string FormUID, ref PItemEvent itemEvent)
        {
            
        }

        [CylaLia.Core.UI.Attributes.EventType(SAPbouiCOM.BoEventTypes.et_FORM_UNLOAD)]
        public virtual void OnFormUnLoadBefore(string FormUID, ref PItemEvent itemEvent)
        {
            
        }

        [CylaLia.Core.UI.Attributes.EventType(SAPbouiCOM.BoEventTypes.et_FORM_ACTIVATE)]
        public virtual void OnFormActivateBefore(string FormUID, ref PItemEvent itemEvent)
        {
            
        }
        /// <summary>
        /// Deactivate uses the same signature as every other handler here, so one override pattern
        /// fits all six.
        /// </summary>
        [CylaLia.Core.UI.Attributes.EventType(SAPbouiCOM.BoEventTypes.et_FORM_DEACTIVATE)]
        public virtual void OnFormDeactivateBefore(string FormUID, ref PItemEvent itemEvent)
        {
            
        }
    }
}
