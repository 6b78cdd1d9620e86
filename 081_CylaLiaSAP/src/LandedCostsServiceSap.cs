/*
 * Adapts the SAP DI API landed-costs service to the CylaLia LandedCostsService interface by
 * holding one SAPbobsCOM.LandedCostsService and forwarding each call to it. Arguments arrive as
 * CylaLia bridge types and are unwrapped to their SAP objects through OriginalSapObject. SAP
 * results are wrapped back through Wrapper.GetWrapper with this bridge as parent. Each landed-cost
 * operation calls Execute with the SAP object and its method name, and those that return an object
 * first register the wrapped result in the inherited disposables list. All methods share the one
 * wrapped field until DisposeImp releases it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
	/// <summary>
	/// Service for Creating, Blocking and Viewing a Specific Transaction or Its Related Expenses
	/// </summary>
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.LandedCostsService))]
	class LandedCostsServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.LandedCostsService
	{
		/// <summary>
		/// Backing field read by every forwarding method; null after DisposeImp, so any later call
		/// throws NullReferenceException.
		/// </summary>
		private SAPbobsCOM.LandedCostsService landedcostsservice;

		public SAPbobsCOM.LandedCostsService OriginalSapObject { get => landedcostsservice;
			private set => landedcostsservice = value; }
		public LandedCostsServiceSap(SAPbobsCOM.LandedCostsService __landedcostsservice) => landedcostsservice = __landedcostsservice;
		private string token;

		/// <DocRef>P:CylaLia.BaseLayer.DI.CommonServices.Token</DocRef>
		public string Token { get => token; set => token = value; }
		/// <DocRef>M:CylaLia.BaseLayer.DI.CompanyService.GetDataInterface(CylaLia.BaseLayer.DI.LandedCostsServiceDataInterfaces)</DocRef>
		public object GetDataInterface( CylaLia.BaseLayer.DI.LandedCostsServiceDataInterfaces enumMSDI )
		{
			// The CylaLia enum is converted to the matching SAP enum before the SAP call, since
			// the COM method accepts only its own enum type.
			SAPbobsCOM.LandedCostsServiceDataInterfaces convertedenumMSDI = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.LandedCostsServiceDataInterfaces>(enumMSDI);
			object _ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(landedcostsservice.GetDataInterface(convertedenumMSDI), this);
			return _ret;
		}
		/// <DocRef>M:CylaLia.BaseLayer.DI.CompanyService.GetDataInterfaceFromXMLFile(System.String)</DocRef>
		public object GetDataInterfaceFromXMLFile( string bstrFileName )
		{
			object result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper( landedcostsservice.GetDataInterfaceFromXMLFile(bstrFileName),this);
			return result;
		}
		/// <DocRef>M:CylaLia.BaseLayer.DI.CompanyService.GetDataInterfaceFromXMLString(System.String)</DocRef>
		public object GetDataInterfaceFromXMLString( string bstrXMLString )
		{
			object result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper( landedcostsservice.GetDataInterfaceFromXMLString(bstrXMLString),this);
			return result;
		}
		/// <DocRef>M:CylaLia.BaseLayer.DI.LandedCostsService.AddLandedCost(CylaLia.BaseLayer.DI.LandedCost)</DocRef>
		public CylaLia.BaseLayer.DI.LandedCostParams AddLandedCost( CylaLia.BaseLayer.DI.LandedCost pILandedCost )
		{
			CylaLia.BaseLayer.DI.LandedCostParams retValue;
			// The argument must be a LandedCostSap: with null or any other implementation, the
			// as-cast gives null and reading OriginalSapObject throws NullReferenceException.
			SAPbobsCOM.LandedCost _pilandedcost = (pILandedCost as LandedCostSap).OriginalSapObject;
			dynamic _ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(landedcostsservice.AddLandedCost(_pilandedcost), this);

			// The descriptor pairs the wrapped result with a delegate that repeats the same SAP
			// call with the same argument, under the method's name.
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = _ret,
				GetOriginSAPValueMethod = () => landedcostsservice.AddLandedCost(_pilandedcost),
				NameMethod = "AddLandedCost"
			});
			// Runs only after the result is wrapped and registered, so Execute sees the descriptor
			// for this call already in the list.
			Execute(OriginalSapObject, "AddLandedCost");
			// The dynamic result is assigned to the interface type at run time, which throws if
			// the wrapper returned for this SAP object does not implement LandedCostParams.
			retValue = _ret;
			return retValue;
		}
		/// <DocRef>M:CylaLia.BaseLayer.DI.LandedCostsService.UpdateLandedCost(CylaLia.BaseLayer.DI.LandedCost)</DocRef>
		public void UpdateLandedCost( CylaLia.BaseLayer.DI.LandedCost pILandedCost )
		{
			SAPbobsCOM.LandedCost _pilandedcost = (pILandedCost as LandedCostSap).OriginalSapObject;
			// Has no return value to wrap, so nothing is added to disposables before Execute.
			landedcostsservice.UpdateLandedCost(_pilandedcost);
			Execute(OriginalSapObject, "UpdateLandedCost");
		}
		/// <DocRef>M:CylaLia.BaseLayer.DI.LandedCostsService.GetLandedCost(CylaLia.BaseLayer.DI.LandedCostParams)</DocRef>
		public CylaLia.BaseLayer.DI.LandedCost GetLandedCost( CylaLia.BaseLayer.DI.LandedCostParams pILandedCostParams )
		{
			CylaLia.BaseLayer.DI.LandedCost retValue;
			// Same rule as the other parameter casts: anything that is not a LandedCostParamsSap
			// throws NullReferenceException here.
			SAPbobsCOM.LandedCostParams _pilandedcostparams = (pILandedCostParams as LandedCostParamsSap).OriginalSapObject;
			dynamic _ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(landedcostsservice.GetLandedCost(_pilandedcostparams), this);

			disposables.Add(new DisposeDecriptor
			{
				BaseObject = _ret,
				GetOriginSAPValueMethod = () => landedcostsservice.GetLandedCost(_pilandedcostparams),
				NameMethod = "GetLandedCost"
			});
			Execute(OriginalSapObject, "GetLandedCost");
			retValue = _ret;
			return retValue;
		}
		/// <DocRef>M:CylaLia.BaseLayer.DI.LandedCostsService.GetLandedCostList</DocRef>
		public CylaLia.BaseLayer.DI.LandedCostsParams GetLandedCostList()
		{
			CylaLia.BaseLayer.DI.LandedCostsParams retValue;
			// Takes no argument, so the delegate stored below repeats the parameterless list call.
			dynamic _ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(landedcostsservice.GetLandedCostList(), this);

			disposables.Add(new DisposeDecriptor
			{
				BaseObject = _ret,
				GetOriginSAPValueMethod = () => landedcostsservice.GetLandedCostList(),
				NameMethod = "GetLandedCostList"
			});
			Execute(OriginalSapObject, "GetLandedCostList");
			retValue = _ret;
			return retValue;
		}
		/// <DocRef>M:CylaLia.BaseLayer.DI.LandedCostsService.CloseLandedCost(CylaLia.BaseLayer.DI.LandedCostParams)</DocRef>
		public void CloseLandedCost( CylaLia.BaseLayer.DI.LandedCostParams pILandedCostParams )
		{
			// Close and Cancel both unwrap the same parameter type and differ only in the SAP call
			// and the name passed to Execute.
			SAPbobsCOM.LandedCostParams _pilandedcostparams = (pILandedCostParams as LandedCostParamsSap).OriginalSapObject;
			landedcostsservice.CloseLandedCost(_pilandedcostparams);
			Execute(OriginalSapObject, "CloseLandedCost");
		}
		/// <DocRef>M:CylaLia.BaseLayer.DI.LandedCostsService.CancelLandedCost(CylaLia.BaseLayer.DI.LandedCostParams)</DocRef>
		public void CancelLandedCost( CylaLia.BaseLayer.DI.LandedCostParams pILandedCostParams )
		{
			SAPbobsCOM.LandedCostParams _pilandedcostparams = (pILandedCostParams as LandedCostParamsSap).OriginalSapObject;
			landedcostsservice.CancelLandedCost(_pilandedcostparams);
			Execute(OriginalSapObject, "CancelLandedCost");
		}
		public override void DisposeImp()
		{
			// Releases the COM object through Memory and clears the field, so this bridge must not
			// be used afterwards.
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		/// <summary>
		/// Gets original SAP object represented by this bridge
		/// </summary>
		public override object GetOriginalSapObject()
		{
			return landedcostsservice;
		}
		/// <summary>
		/// Sets original SAP object represented by this bridge
		/// </summary>
		public override void SetOriginalSapObject(object newObject)
		{
			// The explicit cast throws InvalidCastException for any object that is not an
			// SAPbobsCOM.LandedCostsService, while null is accepted and clears the field.
			landedcostsservice = (SAPbobsCOM.LandedCostsService)(newObject);
		}
	}
}
