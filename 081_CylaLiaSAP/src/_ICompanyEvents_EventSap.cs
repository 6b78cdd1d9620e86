/*
 * Holds one SAPbobsCOM _ICompanyEvents_Event COM reference behind the CylaLia.BaseLayer.DI
 * interface, exposes it through OriginalSapObject and the base-class get/set overrides, and
 * releases it in DisposeImp; a Token string travels alongside.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

using SAPbobsCOM;
namespace CylaLia.SAP{

   [Wraps(WrapperType = typeof(_ICompanyEvents_Event))]   
   internal class _ICompanyEvents_EventSap : BaseCOMBridge, CylaLia.BaseLayer.DI._ICompanyEvents_Event                                                                         
   {
          private _ICompanyEvents_Event _icompanyevents_event; 
       
       public _ICompanyEvents_Event OriginalSapObject
        {
            get {return _icompanyevents_event;}
            private set {_icompanyevents_event = value;}
        }
       
       public _ICompanyEvents_EventSap(_ICompanyEvents_Event ___icompanyevents_event)   : base()
        {
            _icompanyevents_event = ___icompanyevents_event;
        }
        public override void DisposeImp()
        {
            // Releases the COM reference first, then clears the field so later getters return null
            // instead of a released object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return _icompanyevents_event;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion defers the type check, so a non-_ICompanyEvents_Event
            // argument throws only at run time.
            _icompanyevents_event = (dynamic)newObject;
        }
        private string _token;
        public string Token
        {
            get {return _token;}
            set {_token = value;}
        }
   }
}
