/*
 * Adapts a SAPbobsCOM POS daily summary service to the CylaLia POSDailySummaryService interface.
 * Each operation unwraps the CylaLia argument to its SAPbobsCOM object, calls the COM service,
 * wraps any returned COM object with Wrapper.GetWrapper using this bridge as owner, then calls
 * Execute with the operation name. Get and Add also add a descriptor to disposables. DisposeImp
 * releases the COM object and clears the field.
 */
namespace CylaLia.SAP
{
	using CylaLia.BaseLayer.DI;
	using CylaLia.SAP.BaseCom;
	using CylaLia.SAP.Common;
	using CylaLia.SAP.Wrapper;
	using NLog;
	using PostSharp.Patterns.Diagnostics;
	using System;
	
	[Wraps(WrapperType = typeof(SAPbobsCOM.POSDailySummaryService))]
	internal class POSDailySummaryServiceSap : BaseCOMBridge, POSDailySummaryService
	{
		private SAPbobsCOM.POSDailySummaryService posdailysummaryservice;
		public SAPbobsCOM.POSDailySummaryService OriginalSapObject
		
		{
			get { return posdailysummaryservice; }
			private set
			{
				posdailysummaryservice = value;
			}
		}
		public POSDailySummaryServiceSap(SAPbobsCOM.POSDailySummaryService  __posdailysummaryservice)
		{
			posdailysummaryservice = __posdailysummaryservice;
		}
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
		public object GetDataInterface(POSDailySummaryServiceDataInterfaces enumMSDI)
		{
			// The CylaLia enum is converted to the SAPbobsCOM enum before the COM call.
			return Wrapper.Wrapper.GetWrapper(posdailysummaryservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.POSDailySummaryServiceDataInterfaces>(enumMSDI)), this);
	
			
		}
		
		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			return Wrapper.Wrapper.GetWrapper(posdailysummaryservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
	
			
		}
		
		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			return Wrapper.Wrapper.GetWrapper(posdailysummaryservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
	
			
		}
		
		public CylaLia.BaseLayer.DI.POSDailySummary Get(CylaLia.BaseLayer.DI.POSDailySummaryParams pIPOSDailySummaryParams)
		{
		// The argument must be a POSDailySummaryParamsSap; any other type gives null from the as
		// cast, and reading OriginalSapObject then throws NullReferenceException.
		SAPbobsCOM.POSDailySummaryParams _piposdailysummaryparams = (pIPOSDailySummaryParams as POSDailySummaryParamsSap).OriginalSapObject;
			var retval =  Wrapper.Wrapper.GetWrapper<SAPbobsCOM.POSDailySummary>(posdailysummaryservice.Get(_piposdailysummaryparams), this);
			// The descriptor keeps the wrapper, the name "Get" and a delegate that repeats the
			// same COM Get call with the captured params.
			disposables.Add(new DisposeDecriptor{BaseObject = retval,GetOriginSAPValueMethod = () =>posdailysummaryservice.Get(_piposdailysummaryparams),NameMethod = "Get" });
			// Execute runs only after the COM call returns, and receives the raw service and the
			// operation name.
			Execute(OriginalSapObject,"Get");
	
			return retval;
		}
	
		public CylaLia.BaseLayer.DI.POSDailySummaryParams Add(CylaLia.BaseLayer.DI.POSDailySummary pIPOSDailySummary)
		{
		// The argument must be a POSDailySummarySap, for the same reason as in Get.
		SAPbobsCOM.POSDailySummary _piposdailysummary = (pIPOSDailySummary as POSDailySummarySap).OriginalSapObject;
			var retval =  Wrapper.Wrapper.GetWrapper<SAPbobsCOM.POSDailySummaryParams>(posdailysummaryservice.Add(_piposdailysummary), this);
			disposables.Add(new DisposeDecriptor{BaseObject = retval,GetOriginSAPValueMethod = () =>posdailysummaryservice.Add(_piposdailysummary),NameMethod = "Add" });
			Execute(OriginalSapObject,"Add");
	
			return retval;
		}
	
		public void Update(CylaLia.BaseLayer.DI.POSDailySummary pIPOSDailySummary)
		{
	SAPbobsCOM.POSDailySummary _piposdailysummary = (pIPOSDailySummary as POSDailySummarySap).OriginalSapObject;
			// Nothing is returned here, so no wrapper is built and no descriptor is registered.
			posdailysummaryservice.Update(_piposdailysummary);
			Execute(OriginalSapObject,"Update");
		}
	
		public void Delete(CylaLia.BaseLayer.DI.POSDailySummaryParams pIPOSDailySummaryParams)
		{
		SAPbobsCOM.POSDailySummaryParams _piposdailysummaryparams = (pIPOSDailySummaryParams as POSDailySummaryParamsSap).OriginalSapObject;
			posdailysummaryservice.Delete(_piposdailysummaryparams);
			Execute(OriginalSapObject,"Delete");
		}
	
		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			// The private setter clears the field, so later calls on this bridge no longer reach
			// the released service.
			OriginalSapObject = null;
		}
	
	    public override object GetOriginalSapObject()
	    {
	        return posdailysummaryservice;
	    }
	
	    public override void SetOriginalSapObject(object newObject)
	    {
	        // The dynamic conversion is checked at run time; an object that is not a
	        // SAPbobsCOM.POSDailySummaryService throws RuntimeBinderException.
	        posdailysummaryservice = (dynamic)newObject;
	    }
	}
}
