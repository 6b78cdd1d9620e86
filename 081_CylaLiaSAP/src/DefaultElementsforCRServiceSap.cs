/*
 * Exposes an SAP Business One DI API DefaultElementsforCRService COM object through the
 * BaseLayer.DI interface by forwarding each call to the wrapped object. Results come back wrapped
 * by Wrapper.GetWrapper with this instance as parent. Get and Add also register a DisposeDecriptor
 * in the inherited disposables collection and then call Execute. DisposeImp releases the COM
 * object and clears the field that every method reads.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DefaultElementsforCRService))]
    [Log]
    class DefaultElementsforCRServiceSap:              BaseCOMBridge, BaseLayer.DI.DefaultElementsforCRService
    {
        #region Attributes
        /// <summary>
        /// The wrapped COM object, read and written through OriginalSapObject, GetOriginalSapObject
        /// and SetOriginalSapObject; it is null after DisposeImp.
        /// </summary>
        SAPbobsCOM.DefaultElementsforCRService defaultelementsforcrservice;
		#endregion
		
		#region Constructors
        public SAPbobsCOM.DefaultElementsforCRService OriginalSapObject
        {
            get
            {
                return defaultelementsforcrservice;
            }
            private set { defaultelementsforcrservice = value; }
        }
        /// <summary>
        /// The argument is stored without a null check.
        /// </summary>
        public DefaultElementsforCRServiceSap(SAPbobsCOM.DefaultElementsforCRService __defaultelementsforcrservice)
        {                    
			defaultelementsforcrservice = __defaultelementsforcrservice; 
        }
		   #endregion
		#region Properties
        string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }
		#endregion
		
		
		#region Methods
        public object GetDataInterface(CylaLia.BaseLayer.DI.DefaultElementsforCRServiceDataInterfaces enumMSDI)
        {
            
            // The layer enum is mapped to the SAP enum before the COM call, since the COM method
            // takes only its own type.
            SAPbobsCOM.DefaultElementsforCRServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DefaultElementsforCRServiceDataInterfaces>(enumMSDI);
            
            return Wrapper.Wrapper.GetWrapper(defaultelementsforcrservice.GetDataInterface(_enummsdi),this);
        }
        public object GetDataInterfaceFromXMLFile(System.String bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(defaultelementsforcrservice.GetDataInterfaceFromXMLFile(bstrFileName),this);
        }
        public object GetDataInterfaceFromXMLString(System.String bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(defaultelementsforcrservice.GetDataInterfaceFromXMLString(bstrXMLString),this);
        }
        public CylaLia.BaseLayer.DI.DefaultElementsforCR Get(BaseLayer.DI.DefaultElementsforCRParams pIDefaultElementsforCRParams)
        {
            // The as cast yields null for any argument that is not a
            // DefaultElementsforCRParamsSap, so reading OriginalSapObject then throws
            // NullReferenceException.
            SAPbobsCOM.DefaultElementsforCRParams _pidefaultelementsforcrparams = (pIDefaultElementsforCRParams as DefaultElementsforCRParamsSap).OriginalSapObject;
            var output = (CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DefaultElementsforCR>(defaultelementsforcrservice.Get(_pidefaultelementsforcrparams), this));

            // The descriptor keeps the wrapped result plus a lambda that repeats the same COM call
            // with the captured params, rather than holding the returned object.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = output,
                GetOriginSAPValueMethod = () => defaultelementsforcrservice.Get(_pidefaultelementsforcrparams),
                NameMethod = "Get"
            });
            
            // Execute runs only after the descriptor is registered and receives the raw COM object
            // and the method name.
            Execute(OriginalSapObject, "Get");
            return output;
        }
        public CylaLia.BaseLayer.DI.DefaultElementsforCRParams Add(BaseLayer.DI.DefaultElementsforCR pIDefaultElementsforCR)
        {
            // Same cast rule as Get: a non-DefaultElementsforCRSap argument leads to a
            // NullReferenceException.
            SAPbobsCOM.DefaultElementsforCR _pidefaultelementsforcr = (pIDefaultElementsforCR as DefaultElementsforCRSap).OriginalSapObject;
            var o= CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DefaultElementsforCRParams>(defaultelementsforcrservice.Add(_pidefaultelementsforcr), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = o,
                GetOriginSAPValueMethod = () => defaultelementsforcrservice.Add(_pidefaultelementsforcr),
                NameMethod = "Add"
            });
            
            Execute(OriginalSapObject, "Add");
            return o;
        }
		#endregion
		#region Destroyer

        public override void DisposeImp()
        {
            
			// After release the field is nulled, so later calls on this wrapper hit a null
			// reference.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
         
        }
        public override object GetOriginalSapObject()
        {
            var o = defaultelementsforcrservice;
            return o;
        }
        public override void SetOriginalSapObject(dynamic newObject)
        {
            // The dynamic value is converted at run time; a value not convertible to the COM
            // interface throws RuntimeBinderException.
            this.defaultelementsforcrservice = newObject;
        }
        #endregion   
    
    }
}
