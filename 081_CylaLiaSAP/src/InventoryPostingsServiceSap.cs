/*
 * Wraps an SAP Business One InventoryPostingsService COM object behind the CylaLia
 * InventoryPostingsService interface. Each method unwraps its wrapper arguments to their SAP
 * objects, calls the same SAP method, and passes any result to Wrapper.Wrapper.GetWrapper with
 * this service. Methods that return an object also add a DisposeDecriptor to the inherited
 * disposables list. Every SAP service call except the GetDataInterface variants is followed by
 * Execute with the method name.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using Microsoft.CSharp.RuntimeBinder;
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.InventoryPostingsService))]
	class InventoryPostingsServiceSap : BaseCOMBridge, InventoryPostingsService
	{
		#region Properties
		/// <summary>
		/// Backing field shared with OriginalSapObject; every method calls the SAP service through
		/// it.
		/// </summary>
		SAPbobsCOM.InventoryPostingsService inventorypostingsservice;
		public SAPbobsCOM.InventoryPostingsService OriginalSapObject { get => inventorypostingsservice; private set => inventorypostingsservice = value; }

		public InventoryPostingsServiceSap(SAPbobsCOM.InventoryPostingsService __inventorypostingsservice)
		{
			OriginalSapObject = __inventorypostingsservice;
		}
		string _token;
		public string Token
		{
			get
			{ return _token; }
			set
			{ _token = value; }
		}
		#endregion

		#region Methods 
		/// <summary>
		/// The result is cast to dynamic, so the GetWrapper overload is chosen at run time from the
		/// actual COM type.
		/// </summary>
		public object GetDataInterface(InventoryPostingsServiceDataInterfaces enumMSDI)
		{ return Wrapper.Wrapper.GetWrapper((dynamic)inventorypostingsservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.InventoryPostingsServiceDataInterfaces>(enumMSDI)), this); }
		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{ return Wrapper.Wrapper.GetWrapper((dynamic)inventorypostingsservice.GetDataInterfaceFromXMLFile(bstrFileName), this); }
		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{ return Wrapper.Wrapper.GetWrapper((dynamic)inventorypostingsservice.GetDataInterfaceFromXMLString(bstrXMLString), this); }
		public InventoryPosting Get(InventoryPostingParams pIInventoryPostingParams)
		{
			// The as-cast gives null for any argument that is not an InventoryPostingParamsSap, so
			// reading OriginalSapObject then throws NullReferenceException.
			SAPbobsCOM.InventoryPostingParams _piinventorypostingparams = (pIInventoryPostingParams as InventoryPostingParamsSap).OriginalSapObject; var retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPosting>(inventorypostingsservice.Get(_piinventorypostingparams), this);
			// The lambda captures the unwrapped argument and repeats the same SAP Get call; it is
			// stored here, not run.
			disposables.Add(new DisposeDecriptor() { BaseObject = retVal, GetOriginSAPValueMethod = () => inventorypostingsservice.Get(_piinventorypostingparams), NameMethod = "Get" });
			// Execute is reached only if the SAP call returned without throwing.
			Execute(OriginalSapObject, "Get"); return retVal; }
		public InventoryPostingParams Add(InventoryPosting pIInventoryPosting)
		{
			SAPbobsCOM.InventoryPosting _piinventoryposting = (pIInventoryPosting as InventoryPostingSap).OriginalSapObject; var retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingParams>(inventorypostingsservice.Add(_piinventoryposting), this);
			disposables.Add(new DisposeDecriptor() { BaseObject = retVal, GetOriginSAPValueMethod = () => inventorypostingsservice.Add(_piinventoryposting), NameMethod = "Add" });
			Execute(OriginalSapObject, "Add"); return retVal; }
		/// <summary>
		/// Update has no return value, so it adds no DisposeDecriptor.
		/// </summary>
		public void Update(InventoryPosting pIInventoryPosting)
		{ SAPbobsCOM.InventoryPosting _piinventoryposting = (pIInventoryPosting as InventoryPostingSap).OriginalSapObject; inventorypostingsservice.Update(_piinventoryposting); Execute(OriginalSapObject, "Update"); }
		public InventoryPostingParamsCollection GetList()
		{ var retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryPostingParamsCollection>(inventorypostingsservice.GetList(), this); disposables.Add(new DisposeDecriptor() { BaseObject = retVal, GetOriginSAPValueMethod = () => inventorypostingsservice.GetList(), NameMethod = "GetList" }); Execute(OriginalSapObject, "GetList"); return retVal; }
		public void SetCopyOption(InventoryPostingCopyOption pIInventoryPostingCopyOption)
		{ SAPbobsCOM.InventoryPostingCopyOption _piinventorypostingcopyoption = (pIInventoryPostingCopyOption as InventoryPostingCopyOptionSap).OriginalSapObject; inventorypostingsservice.SetCopyOption(_piinventorypostingcopyoption); Execute(OriginalSapObject, "SetCopyOption"); }
		#endregion

		#region IDisposable support
		/// <summary>
		/// Releases the COM object, then clears the field the methods use, so a method called after
		/// this dereferences null.
		/// </summary>
		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return inventorypostingsservice;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// Dynamic conversion is checked at run time; a newObject that is not an
			// SAPbobsCOM.InventoryPostingsService throws RuntimeBinderException.
			this.inventorypostingsservice = (dynamic)newObject;
		}
		#endregion
	}
}
