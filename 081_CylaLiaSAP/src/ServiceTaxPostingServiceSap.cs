/*
 * Adapts an SAP Business One DI API ServiceTaxPostingService COM object to the CylaLia
 * ServiceTaxPostingService interface. Each call forwards to the held COM object. COM results are
 * wrapped with Wrapper.GetWrapper, passing this wrapper as owner. After posting or fetching
 * deliveries it calls Execute with the method name, and DisposeImp releases the COM reference.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer;

namespace  CylaLia.SAP
{
     [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ServiceTaxPostingService))]
    class ServiceTaxPostingServiceSap : BaseCOMBridge,CylaLia.BaseLayer.DI.ServiceTaxPostingService, IBaseSap
    {

    /// <summary>
    /// The single COM object behind every call. The constructor sets it, SetOriginalSapObject
    /// replaces it and DisposeImp nulls it.
    /// </summary>
    private SAPbobsCOM.ServiceTaxPostingService servicetaxpostingservice;
    public SAPbobsCOM.ServiceTaxPostingService OriginalSapObject
    {
    get{return servicetaxpostingservice;}
    private set{servicetaxpostingservice=value;}
    }
          public ServiceTaxPostingServiceSap(SAPbobsCOM.ServiceTaxPostingService __servicetaxpostingservice)
        {
         servicetaxpostingservice  = __servicetaxpostingservice;
        }  
        string res;
		public string Token 
        {
            get
            { 
                return res;
            }
            set
            { 
                res = value;
            }
        }
        
        public object GetDataInterface (CylaLia.BaseLayer.DI.ServiceTaxPostingServiceDataInterfaces enumMSDI)
        {
            // The CylaLia enum is converted to the matching SAP enum before the COM call.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(servicetaxpostingservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ServiceTaxPostingServiceDataInterfaces>(enumMSDI)),this);
        }
        
        public object GetDataInterfaceFromXMLFile (string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(servicetaxpostingservice.GetDataInterfaceFromXMLFile(bstrFileName),this);
        }
        
        public object GetDataInterfaceFromXMLString (string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(servicetaxpostingservice.GetDataInterfaceFromXMLString(bstrXMLString),this);
        }
        
        public void PostServiceTax (CylaLia.BaseLayer.DI.ServiceTaxPostingParams pIServiceTaxPostingParams)
        {
            // The argument must be a ServiceTaxPostingParamsSap, since only that type exposes the
            // SAP object. For null or any other implementation the as cast gives null and reading
            // OriginalSapObject throws.
            SAPbobsCOM.ServiceTaxPostingParams wrap =  (pIServiceTaxPostingParams as CylaLia.SAP.ServiceTaxPostingParamsSap).OriginalSapObject;
            servicetaxpostingservice.PostServiceTax((SAPbobsCOM.ServiceTaxPostingParams)wrap);
			Execute(OriginalSapObject,"PostServiceTax");
        }
        
        public CylaLia.BaseLayer.DI.ServiceTaxPostingParamsCollection GetTaxableDeliveries ()
        {
            var wrappedObject = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceTaxPostingParamsCollection>(servicetaxpostingservice.GetTaxableDeliveries(),this);
            // Registers the wrapped collection together with a lambda that calls
            // GetTaxableDeliveries again, so the SAP value can be fetched anew later under the
            // recorded method name.
            disposables.Add(new DisposeDecriptor {BaseObject=wrappedObject, GetOriginSAPValueMethod=()=>servicetaxpostingservice.GetTaxableDeliveries(),NameMethod="GetTaxableDeliveries"});
            Execute(OriginalSapObject,"GetTaxableDeliveries");
            return (CylaLia.BaseLayer.DI.ServiceTaxPostingParamsCollection)wrappedObject;
        }
        
     
        public override void DisposeImp()
        {
        
           
		  // Afterwards GetOriginalSapObject returns null.
		  Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        } 
     
        public override object GetOriginalSapObject()
        {
        
         return OriginalSapObject;
        }
     
        public override void SetOriginalSapObject(object newObject)
        {
        
          // The cast throws InvalidCastException unless newObject is the SAP
          // ServiceTaxPostingService type.
          servicetaxpostingservice = (SAPbobsCOM.ServiceTaxPostingService)newObject;
        } 
     
    }
}
