/*
 * Adapts the SAP DI API profit-center service to the base-layer ProfitCentersService interface by
 * forwarding every call to one SAPbobsCOM.ProfitCentersService held in a field. Each operation
 * unwraps ProfitCenterSap or ProfitCenterParamsSap arguments to their SAP objects, calls the COM
 * service and wraps any returned COM object with Wrapper.GetWrapper. Add, update, delete and the
 * profit-center reads then call Execute with the method name. The three methods returning
 * ProfitCenterParams, ProfitCenter or ProfitCentersParams also record the result in disposables.
 * DisposeImp releases the COM object and nulls the field, so no operation should run after it
 * unless SetOriginalSapObject supplies a new one.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using SAPbobsCOM;

using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.ProfitCentersService))]
	internal class ProfitCentersServiceSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.ProfitCentersService
	{

		/// <summary>
		/// The wrapped COM service; every forwarding method, DisposeImp and the original-object
		/// accessors read or replace this one field.
		/// </summary>
		private SAPbobsCOM.ProfitCentersService profitcentersservice;
	    private string token;

		public SAPbobsCOM.ProfitCentersService OriginalSapObject { get { return profitcentersservice; } private set { profitcentersservice = value; } }

		public ProfitCentersServiceSap(SAPbobsCOM.ProfitCentersService __profitcentersservice)
		{
			profitcentersservice = __profitcentersservice;
		}
		public string Token { get { return token; } set { token = value; } }

		public object GetDataInterface(CylaLia.BaseLayer.DI.ProfitCentersServiceDataInterfaces enumMSDI)
		{
			// The base-layer enum value is converted to the SAP enum before the COM call, so the
			// two enums must share matching members.
			SAPbobsCOM.ProfitCentersServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ProfitCentersServiceDataInterfaces>(enumMSDI);
			var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(profitcentersservice.GetDataInterface(_enummsdi), this);

			return result;
		}
		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(profitcentersservice.GetDataInterfaceFromXMLFile(bstrFileName), this);

			return result;
		}
		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(profitcentersservice.GetDataInterfaceFromXMLString(bstrXMLString), this);

			return result;
		}
		public CylaLia.BaseLayer.DI.ProfitCenterParams AddProfitCenter(CylaLia.BaseLayer.DI.ProfitCenter pIProfitCenter)
		{		
			// A null argument or one that is not a ProfitCenterSap makes the as-cast yield null
			// and this line throw NullReferenceException.
			SAPbobsCOM.ProfitCenter _piprofitcenter = (pIProfitCenter as ProfitCenterSap).OriginalSapObject;

			var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ProfitCenterParams>(profitcentersservice.AddProfitCenter(_piprofitcenter), this);
			// The descriptor keeps the wrapped result, the method name and a delegate that repeats
			// the same COM call with the same SAP argument.
			disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return profitcentersservice.AddProfitCenter(_piprofitcenter); }, NameMethod = "AddProfitCenter" });
			Execute(OriginalSapObject, "AddProfitCenter");
			return result;
		}
		public void UpdateProfitCenter(CylaLia.BaseLayer.DI.ProfitCenter pIProfitCenter)
		{
			SAPbobsCOM.ProfitCenter _piprofitcenter = (pIProfitCenter as ProfitCenterSap).OriginalSapObject;

			// No result is returned, so unlike the add and get methods nothing is added to
			// disposables.
			profitcentersservice.UpdateProfitCenter(_piprofitcenter);
			Execute(OriginalSapObject, "UpdateProfitCenter");
		}
		public void DeleteProfitCenter(CylaLia.BaseLayer.DI.ProfitCenterParams pIProfitCenterParams)
		{
			SAPbobsCOM.ProfitCenterParams _piprofitcenterparams = (pIProfitCenterParams as ProfitCenterParamsSap).OriginalSapObject;

			profitcentersservice.DeleteProfitCenter(_piprofitcenterparams);
			Execute(OriginalSapObject, "DeleteProfitCenter");
		}
		public CylaLia.BaseLayer.DI.ProfitCenter GetProfitCenter(CylaLia.BaseLayer.DI.ProfitCenterParams pIProfitCenterParams)
		{		
			SAPbobsCOM.ProfitCenterParams _piprofitcenterparams = (pIProfitCenterParams as ProfitCenterParamsSap).OriginalSapObject;

			var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ProfitCenter>(profitcentersservice.GetProfitCenter(_piprofitcenterparams), this);
			disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return profitcentersservice.GetProfitCenter(_piprofitcenterparams); }, NameMethod = "GetProfitCenter" });
			Execute(OriginalSapObject, "GetProfitCenter");
			return result;
		}
		public CylaLia.BaseLayer.DI.ProfitCentersParams GetProfitCenterList()
		{

			var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ProfitCentersParams>(profitcentersservice.GetProfitCenterList(), this);
			disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return profitcentersservice.GetProfitCenterList(); }, NameMethod = "GetProfitCenterList" });

			Execute(OriginalSapObject, "GetProfitCenterList");

			return result;
		}		
		public override void DisposeImp()
		{
			// After this the field is null, so any further forwarding call throws
			// NullReferenceException.
			Memory.ReleaseCOMObject(OriginalSapObject);
			this.OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return this.profitcentersservice;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast converts at runtime, so an object that is not a
			// SAPbobsCOM.ProfitCentersService fails here with a runtime binder exception rather
			// than at compile time.
			this.profitcentersservice = (dynamic)newObject;
		}	
	}

}
