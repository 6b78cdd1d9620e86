/*
 * Adapts the SAP Business One DI API depreciation type pool service to the CylaLia
 * DepreciationTypePoolsService interface. Each call unwraps CylaLia arguments to their SAP
 * objects, forwards them to the held COM service, and wraps any returned COM object with this
 * bridge as its owner. Get, Add and GetList also register their results in the inherited
 * disposables list, and every service call ends with Execute and the method name. DisposeImp
 * releases the held service, after which no method should be called.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
				/// <summary>
				/// Ties this bridge to the SAP COM type it wraps.
				/// </summary>
				[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DepreciationTypePoolsService))]
	internal class DepreciationTypePoolsServiceSap :CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.DepreciationTypePoolsService
	{
        
        /// <summary>
        /// The wrapped COM service that every method forwards to; SetOriginalSapObject replaces it
        /// and DisposeImp clears it.
        /// </summary>
        private SAPbobsCOM.DepreciationTypePoolsService depreciationtypepoolsservice
;



        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        private string token;


        public SAPbobsCOM.DepreciationTypePoolsService OriginalSapObject
            {
                get
                {
                    return depreciationtypepoolsservice
;
                }
                private set
                {
                    depreciationtypepoolsservice
 = value;
                }
            }
        
public DepreciationTypePoolsServiceSap(SAPbobsCOM.DepreciationTypePoolsService __depreciationtypepoolsservice
)
		{
            depreciationtypepoolsservice = __depreciationtypepoolsservice;

		}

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

        	public object GetDataInterface(CylaLia.BaseLayer.DI.DepreciationTypePoolsServiceDataInterfaces enumMSDI)
		{
            // ConvertEnum maps the CylaLia enum value onto the SAP enum before the SAP call.
            var _enumMSDI = enumMSDI.ConvertEnum<SAPbobsCOM.DepreciationTypePoolsServiceDataInterfaces>();
			return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(depreciationtypepoolsservice.GetDataInterface(_enumMSDI), this);
		}


		

		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{

			return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(depreciationtypepoolsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
		}

		

		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{

			return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(depreciationtypepoolsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
		}

		
		public CylaLia.BaseLayer.DI.DepreciationTypePool Get(CylaLia.BaseLayer.DI.DepreciationTypePoolParams pIDepreciationTypePoolParams)
		{

			// The argument must be a DepreciationTypePoolParamsSap; any other implementation, or
			// null, makes the as cast yield null, and reading OriginalSapObject then throws
			// NullReferenceException.
			var _pidepreciationtypepoolparams = (pIDepreciationTypePoolParams as DepreciationTypePoolParamsSap).OriginalSapObject;
			var sapResult = depreciationtypepoolsservice.Get(_pidepreciationtypepoolparams).GetWrapper<SAPbobsCOM.DepreciationTypePool>(this);
            // The descriptor pairs the wrapper with a delegate that repeats the same Get call on
            // the same SAP params, tagged with the method name.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = sapResult, GetOriginSAPValueMethod = () => { return depreciationtypepoolsservice.Get(_pidepreciationtypepoolparams); }, NameMethod = "Get" });
            // Runs only after the result has been wrapped and registered.
            Execute(OriginalSapObject, "Get");
            return sapResult;
           
		}

		

		

		public CylaLia.BaseLayer.DI.DepreciationTypePoolParams Add(CylaLia.BaseLayer.DI.DepreciationTypePool pIDepreciationTypePool)
		{

			// Same rule as Get: only a DepreciationTypePoolSap argument is accepted here.
			var _pidepreciationtypepool = (pIDepreciationTypePool as DepreciationTypePoolSap).OriginalSapObject;
			var sapResult = depreciationtypepoolsservice.Add(_pidepreciationtypepool).GetWrapper<SAPbobsCOM.DepreciationTypePoolParams>(this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = sapResult, GetOriginSAPValueMethod = () => { return depreciationtypepoolsservice.Add(_pidepreciationtypepool); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return sapResult;
           
		}

		

		

		public void Update(CylaLia.BaseLayer.DI.DepreciationTypePool pIDepreciationTypePool)
		{

			var _pidepreciationtypepool = (pIDepreciationTypePool as DepreciationTypePoolSap).OriginalSapObject;
			 // Update returns nothing, so unlike Get and Add nothing is wrapped or registered.
			 depreciationtypepoolsservice.Update(_pidepreciationtypepool);
            Execute(OriginalSapObject, "Update");
            
		}

		

		

		public void Delete(CylaLia.BaseLayer.DI.DepreciationTypePoolParams pIDepreciationTypePoolParams)
		{

			var _pidepreciationtypepoolparams = (pIDepreciationTypePoolParams as DepreciationTypePoolParamsSap).OriginalSapObject;
			 // Delete likewise returns nothing and registers nothing.
			 depreciationtypepoolsservice.Delete(_pidepreciationtypepoolparams);
            Execute(OriginalSapObject, "Delete");
            
		}

		

		

		public CylaLia.BaseLayer.DI.DepreciationTypePoolParamsCollection GetList()
		{

            var sapResult = depreciationtypepoolsservice.GetList().GetWrapper<SAPbobsCOM.DepreciationTypePoolParamsCollection>(this);
            // The delegate takes no arguments, because GetList needs none.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = sapResult, GetOriginSAPValueMethod = () => { return depreciationtypepoolsservice.GetList(); }, NameMethod = "GetList" });
            Execute(OriginalSapObject, "GetList");
			return sapResult;
           
		}
        	
		

        public override void DisposeImp()
        {
            
            // Releases the COM object, then clears the field through the private setter.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            
            return depreciationtypepoolsservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            
            // The dynamic cast converts at runtime; an object that is not a
            // DepreciationTypePoolsService throws a RuntimeBinderException here rather than
            // failing at compile time.
            depreciationtypepoolsservice = (dynamic)newObject;
        }
	}
}
