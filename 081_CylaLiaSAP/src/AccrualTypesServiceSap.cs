/*
 * Adapts the SAP Business One DI API accrual types service to the CylaLia base-layer interface by
 * forwarding each call to the held COM object. Base-layer arguments are unwrapped to their SAP
 * objects, and SAP results are wrapped again with this bridge as owner. Add and get calls also
 * register a dispose descriptor for their result. The add, update, delete and get operations then
 * call Execute with their method name. DisposeImp releases the COM object, after which the bridge
 * holds null.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
  
	[Wraps(WrapperType = typeof(SAPbobsCOM.AccrualTypesService))]
  	internal class AccrualTypesServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AccrualTypesService
	{
		/// <summary>
		/// The underlying COM object is set by the constructor or by SetOriginalSapObject, and
		/// DisposeImp clears it.
		/// </summary>
		private SAPbobsCOM.AccrualTypesService accrualtypesservice;
		        
        public SAPbobsCOM.AccrualTypesService OriginalSapObject 
        { 
          get
          { 
            return accrualtypesservice; 
          }  
          private set
          { 
            accrualtypesservice = value; 
          }
        }
        
		public AccrualTypesServiceSap(SAPbobsCOM.AccrualTypesService __accrualtypesservice)
		{
			accrualtypesservice = __accrualtypesservice;
		}
				
				        private string token;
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
        
		public dynamic GetDataInterface (CylaLia.BaseLayer.DI.AccrualTypesServiceDataInterfaces enumMSDI )
		{
		    // The base-layer enum value is converted to the SAP enum before the COM call, and the
		    // returned data interface is wrapped with this bridge as owner.
		    SAPbobsCOM.AccrualTypesServiceDataInterfaces piEnumMSDI =  CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AccrualTypesServiceDataInterfaces>(enumMSDI);
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((accrualtypesservice.GetDataInterface(piEnumMSDI)), this);
		}

		public dynamic GetDataInterfaceFromXMLFile ( string bstrFileName )
		{
		    return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((accrualtypesservice.GetDataInterfaceFromXMLFile(bstrFileName)), this);
		}

		public dynamic GetDataInterfaceFromXMLString ( string bstrXMLString )
		{
		    return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((accrualtypesservice.GetDataInterfaceFromXMLString(bstrXMLString)), this);
		}

		public CylaLia.BaseLayer.DI.AccrualTypeParams AddAccrualType(CylaLia.BaseLayer.DI.AccrualType pIAccrualType)
		{
		    // The argument must be an AccrualTypeSap: any other implementation makes the as cast
		    // yield null, and reading OriginalSapObject then throws NullReferenceException.
		    SAPbobsCOM.AccrualType _piaccrualtype =  (pIAccrualType as AccrualTypeSap).OriginalSapObject;
		    dynamic cp;
		    cp = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AccrualTypeParams>(accrualtypesservice.AddAccrualType(_piaccrualtype), this);

            // The descriptor pairs the returned wrapper with a lambda that repeats the same SAP
            // call. It is tagged with the method name and added to the inherited disposables list.
            disposables.Add(new DisposeDecriptor()
            {
              BaseObject = cp,
              GetOriginSAPValueMethod = () =>
              {
                return accrualtypesservice.AddAccrualType(_piaccrualtype);
              },
              NameMethod = "AddAccrualType"
            }

            );
		    // Execute runs only after the SAP call has returned. It receives the raw service
		    // object and the operation name.
		    Execute(this.OriginalSapObject, "AddAccrualType");
			return cp;
		}

		public void UpdateAccrualType(CylaLia.BaseLayer.DI.AccrualType pIAccrualType)
		{
		    SAPbobsCOM.AccrualType _piaccrualtype =  (pIAccrualType as AccrualTypeSap).OriginalSapObject;
		    accrualtypesservice.UpdateAccrualType(_piaccrualtype);
            Execute(this.OriginalSapObject, "UpdateAccrualType");
		}

		public void DeleteAccrualType(CylaLia.BaseLayer.DI.AccrualTypeParams pIAccrualTypeParams)
		{
		    // The same precondition as AddAccrualType applies: the params must be an
		    // AccrualTypeParamsSap, or the cast yields null.
		    SAPbobsCOM.AccrualTypeParams _piaccrualtypeparams =  (pIAccrualTypeParams as AccrualTypeParamsSap).OriginalSapObject;
		    accrualtypesservice.DeleteAccrualType(_piaccrualtypeparams);
            Execute(this.OriginalSapObject, "DeleteAccrualType");
		}

		public CylaLia.BaseLayer.DI.AccrualType GetAccrualType(CylaLia.BaseLayer.DI.AccrualTypeParams pIAccrualTypeParams)
		{
		    SAPbobsCOM.AccrualTypeParams _piaccrualtypeparams =  (pIAccrualTypeParams as AccrualTypeParamsSap).OriginalSapObject;
		    dynamic cp;
		    cp = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AccrualType>(accrualtypesservice.GetAccrualType(_piaccrualtypeparams), this);

            disposables.Add(new DisposeDecriptor()
            {
              BaseObject = cp,
              GetOriginSAPValueMethod = () =>
              {
                return accrualtypesservice.GetAccrualType(_piaccrualtypeparams);
              },
              NameMethod = "GetAccrualType"
            }

            );
		    Execute(this.OriginalSapObject, "GetAccrualType");
			return cp;
		}

		public CylaLia.BaseLayer.DI.AccrualTypesParams GetAccrualTypeList()
		{
		    dynamic cp;
		    // No argument is unwrapped here. The list result is registered for disposal in the
		    // same way as the single-item getter.
		    cp = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AccrualTypesParams>(accrualtypesservice.GetAccrualTypeList(), this);

            disposables.Add(new DisposeDecriptor()
            {
              BaseObject = cp,
              GetOriginSAPValueMethod = () =>
              {
                return accrualtypesservice.GetAccrualTypeList();
              },
              NameMethod = "GetAccrualTypeList"
            }

            );
		    Execute(this.OriginalSapObject, "GetAccrualTypeList");
			return cp;
		}
		
		public override void DisposeImp()
        {
            // The COM reference is released first and the property is cleared afterwards. Any
            // later service call on this instance then throws NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            
            this.OriginalSapObject = null;
		}
						
		public override object GetOriginalSapObject()
		{
		  return this.accrualtypesservice;
		}
		
		public override void SetOriginalSapObject (object newObject)
		{
		  // The dynamic cast defers conversion to runtime, so an incompatible object fails when it
		  // is assigned rather than at compile time.
		  this.accrualtypesservice = (dynamic)newObject;
		}
	}
}
