/*
 * Wraps an SAPbobsCOM SingleUserConnectionService COM object so callers work with the
 * CylaLia.BaseLayer.DI interfaces instead of SAP types. Calls unwrap any wrapper arguments to
 * their SAP objects, forward to the COM service and wrap returned objects through
 * Wrapper.GetWrapper with this bridge as parent. Get and Update then call the inherited Execute
 * with their method name. DisposeImp releases the held COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

using CylaLia.SAP.BaseCom;

#region wrapper

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SingleUserConnectionService))]
    class SingleUserConnectionServiceSap : BaseCOMBridge, SingleUserConnectionService
    {
        /// <summary>
        /// Set by the constructor or SetOriginalSapObject, and set to null by DisposeImp.
        /// </summary>
        private SAPbobsCOM.SingleUserConnectionService singleuserconnectionservice;
        

        public SAPbobsCOM.SingleUserConnectionService OriginalSapObject
        {
            get { return singleuserconnectionservice; }
            private set { singleuserconnectionservice = value; }
        }
		
		
		
		
		public SingleUserConnectionServiceSap(SAPbobsCOM.SingleUserConnectionService __singleuserconnectionservice)
		{
			
			singleuserconnectionservice = __singleuserconnectionservice;
		}
		
		private string token;
		public string Token
		{
		    get { return token; }
		    set { token = value; }
		}
		
		
        
        public object GetDataInterface(SingleUserConnectionServiceDataInterfaces enumMSDI)
            {
                
                // The BaseLayer enum is mapped to the SAP enum by ConvertEnum before the COM call.
                return Wrapper.Wrapper.GetWrapper(singleuserconnectionservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SingleUserConnectionServiceDataInterfaces>(enumMSDI)),this);
            }
        
        
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
            {
                
                return Wrapper.Wrapper.GetWrapper(singleuserconnectionservice.GetDataInterfaceFromXMLFile(bstrFileName),this);
            }
        
        
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
            {
                
                return Wrapper.Wrapper.GetWrapper(singleuserconnectionservice.GetDataInterfaceFromXMLString(bstrXMLString),this);
            }
        
        
        public CylaLia.BaseLayer.DI.SingleUserConnection Get(SingleUserConnectionParams pISingleUserConnectioParams)
            {
                // The as-cast yields null for any argument that is not a
                // SingleUserConnectionParamsSap, so reading OriginalSapObject then throws
                // NullReferenceException.
                var _pisingleuserconnectioparams = (pISingleUserConnectioParams as SingleUserConnectionParamsSap).OriginalSapObject;
                
                                                var __temp_marurity_result4 = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SingleUserConnection>(singleuserconnectionservice.Get(_pisingleuserconnectioparams),this);
                                                // Records the wrapper with a lambda that repeats the
                                                // same COM Get on the captured SAP params object,
                                                // under the name "Get".
                                                disposables.Add(new DisposeDecriptor(){ BaseObject = __temp_marurity_result4, GetOriginSAPValueMethod = () => singleuserconnectionservice.Get(_pisingleuserconnectioparams), NameMethod = "Get"});
                                                // Runs only after the COM call and the disposables
                                                // entry have succeeded.
                                                Execute(this.OriginalSapObject, "Get");
                
                return (CylaLia.BaseLayer.DI.SingleUserConnection)__temp_marurity_result4;
            }
        
        
        public void Update(CylaLia.BaseLayer.DI.SingleUserConnection pISingleUserConnection)
            {
                // As in Get, an argument that is not a SingleUserConnectionSap leads to a
                // NullReferenceException here.
                var _pisingleuserconnection = (pISingleUserConnection as SingleUserConnectionSap).OriginalSapObject;
                
                singleuserconnectionservice.Update(_pisingleuserconnection);
                Execute(this.OriginalSapObject, "Update");
            }
        
        
        
        
        public override void DisposeImp()
		{
		    
            // After this, GetOriginalSapObject returns null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;

       	}


        
        public override object GetOriginalSapObject()
        {
            return singleuserconnectionservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A plain cast, so an object of another type throws InvalidCastException, while null
            // is stored as is.
            singleuserconnectionservice = (SAPbobsCOM.SingleUserConnectionService)newObject;
        }
    }
    
}

#endregion
