/*
 * Exposes an SAPbobsCOM WebClientVariantService through the CylaLia.BaseLayer.DI interface by
 * forwarding each call to the held COM object. Interface arguments are unwrapped to their SAP
 * objects, and SAP results are wrapped again by Wrapper.GetWrapper with this bridge as parent.
 * Get, Add and GetList register a dispose descriptor with the base class, and Get, Add, Update,
 * Delete and GetList then call Execute with their method name. DisposeImp releases the COM object
 * and leaves the field null until SetOriginalSapObject supplies another.
 */
using CylaLia.BaseLayer.DI;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    /// <summary>
    /// Declares which SAP COM type this class wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof (SAPbobsCOM.WebClientVariantService))]
    internal class WebClientVariantServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantService
    {
    
       #region OriginalSapObject
        /// <summary>
        /// Every forwarded call goes through this reference, so it must be set before any method
        /// runs and is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.WebClientVariantService _webclientvariantservice;
        /// <summary>
        /// The token is only stored here; no method passes it to the SAP service.
        /// </summary>
        private string _obj_Token;


         public SAPbobsCOM.WebClientVariantService OriginalSapObject
         {
            get 
	        { 
		          return _webclientvariantservice;
	        }
            private set
            {
               _webclientvariantservice = value; 
            }
         }
         #endregion

         #region Contructor
        /// <summary>
        /// The argument is stored without a null check, so a null object only fails on the first
        /// forwarded call.
        /// </summary>
        public WebClientVariantServiceSap(SAPbobsCOM.WebClientVariantService __webclientvariantservice)
        {
            _webclientvariantservice = __webclientvariantservice;
            
        }
        #endregion

        

        #region ObjectProperties
        public string Token
        {
            get
            {
                return _obj_Token;
            }
            set
            {
               _obj_Token = value; 
            }
        }
        #endregion

        #region Methods


        /// <summary>
        /// The DI enum is converted to the SAP enum by ConvertEnum before the call, and the SAP
        /// data interface that comes back is wrapped with this bridge as parent.
        /// </summary>
        public object GetDataInterface(WebClientVariantServiceDataInterfaces enumMSDI)
        {
            return Wrapper.Wrapper.GetWrapper(_webclientvariantservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WebClientVariantServiceDataInterfaces>(enumMSDI)),this); 
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(_webclientvariantservice.GetDataInterfaceFromXMLFile(bstrFileName),this); 
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(_webclientvariantservice.GetDataInterfaceFromXMLString(bstrXMLString), this); 
        }
        public CylaLia.BaseLayer.DI.WebClientVariant Get(CylaLia.BaseLayer.DI.WebClientVariantParams pIWebClientVariantParams)
        {
            SAPbobsCOM.WebClientVariantParams _piwebclientvariantparams;
            // The argument must be a WebClientVariantParamsSap; any other implementation or null
            // makes the as cast yield null, and reading OriginalSapObject then throws
            // NullReferenceException.
            _piwebclientvariantparams = (pIWebClientVariantParams as WebClientVariantParamsSap).OriginalSapObject;
        	dynamic webclientvariant;

            webclientvariant = Wrapper.Wrapper.GetWrapper(_webclientvariantservice.Get(_piwebclientvariantparams), this);
            // The descriptor keeps a delegate that repeats the same SAP Get with the captured
            // parameters, so the base class can run the call again for this wrapper, labelled by
            // NameMethod.
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = webclientvariant, GetOriginSAPValueMethod = delegate { return _webclientvariantservice.Get(_piwebclientvariantparams); }, NameMethod = "Get" });
       	    // Execute runs only after the SAP call returned; if Get throws, no descriptor is
       	    // registered and Execute is skipped.
       	    Execute(OriginalSapObject, "Get");
            return webclientvariant; 
        }
        public CylaLia.BaseLayer.DI.WebClientVariantParams Add(CylaLia.BaseLayer.DI.WebClientVariant pIWebClientVariant)
        {
            SAPbobsCOM.WebClientVariant _piwebclientvariant;
            // Same precondition as in Get: only a WebClientVariantSap can be unwrapped here.
            _piwebclientvariant = (pIWebClientVariant as WebClientVariantSap).OriginalSapObject;
        	dynamic webclientvariantparams;

            webclientvariantparams = Wrapper.Wrapper.GetWrapper(_webclientvariantservice.Add(_piwebclientvariant), this);
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = webclientvariantparams, GetOriginSAPValueMethod = delegate { return _webclientvariantservice.Add(_piwebclientvariant); }, NameMethod = "Add" });
       	    Execute(OriginalSapObject, "Add");
            return webclientvariantparams; 
        }
        public void Update(CylaLia.BaseLayer.DI.WebClientVariant pIWebClientVariant)
        {
            SAPbobsCOM.WebClientVariant _piwebclientvariant;
            _piwebclientvariant = (pIWebClientVariant as WebClientVariantSap).OriginalSapObject;
        	// Update returns nothing to wrap, so no descriptor is registered and only Execute
        	// follows.
        	_webclientvariantservice.Update(_piwebclientvariant);
       	    Execute(OriginalSapObject, "Update");
           
        }
        public void Delete(CylaLia.BaseLayer.DI.WebClientVariantParams pIWebClientVariantParams)
        {
            SAPbobsCOM.WebClientVariantParams _piwebclientvariantparams;
            _piwebclientvariantparams = (pIWebClientVariantParams as WebClientVariantParamsSap).OriginalSapObject;
        	// Delete needs a WebClientVariantParamsSap argument in the same way as Get.
        	_webclientvariantservice.Delete(_piwebclientvariantparams);
       	    Execute(OriginalSapObject, "Delete");
           
        }
        public CylaLia.BaseLayer.DI.WebClientVariantParamsCollection GetList()
        {
        	dynamic webclientvariantparams_Col;

            // GetList has no arguments, so its delegate simply repeats the parameterless call.
            webclientvariantparams_Col = Wrapper.Wrapper.GetWrapper(_webclientvariantservice.GetList(), this);
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = webclientvariantparams_Col, GetOriginSAPValueMethod = delegate { return _webclientvariantservice.GetList(); }, NameMethod = "GetList" });
       	    Execute(OriginalSapObject, "GetList");
            return webclientvariantparams_Col; 
        }
        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, so GetOriginalSapObject
            // returns null afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
            
        }
      
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

         public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion fails at run time unless the object is a
            // SAPbobsCOM.WebClientVariantService.
            _webclientvariantservice = (dynamic)newObject;
        }
        #endregion

       
      


       
    }
}
