/*
 * Adapts an SAP DI EmployeeRolesSetupService COM object to the CylaLia EmployeeRolesSetupService
 * interface. Each method takes the SAP object out of its CylaLia wrapper argument, makes the same
 * call on the held service, and wraps any SAP result through Wrapper so callers only handle
 * CylaLia types. The Add, Get and list methods also record a DisposeDecriptor in the inherited
 * disposables list, holding the wrapper and a delegate that repeats the SAP call. Every add,
 * update, delete and get method then passes the service and its method name to the inherited
 * Execute. DisposeImp releases the held COM object.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeRolesSetupService))]
    class EmployeeRolesSetupServiceSap : BaseCom.BaseCOMBridge, EmployeeRolesSetupService
    {
         /// <summary>
         /// Backing field for OriginalSapObject, which every forwarding method calls through;
         /// SetOriginalSapObject writes it directly.
         /// </summary>
         SAPbobsCOM.EmployeeRolesSetupService employeerolessetupservice;
        public SAPbobsCOM.EmployeeRolesSetupService OriginalSapObject { get { return employeerolessetupservice; } private set { employeerolessetupservice = value; } }
        string token = null;

        /// <summary>
        ///   <c>C'tor</c>
        /// </summary>
        public EmployeeRolesSetupServiceSap(SAPbobsCOM.EmployeeRolesSetupService __employeerolessetupservice)
        {
            employeerolessetupservice = __employeerolessetupservice;
        }
		public object GetDataInterface(EmployeeRolesSetupServiceDataInterfaces enumMSDI)
		{
			// Converts the CylaLia enum value to the matching SAP enum before the COM call.
			var _enummsdi = enumMSDI.ConvertEnum<SAPbobsCOM.EmployeeRolesSetupServiceDataInterfaces>();
			return Wrapper.Wrapper.GetWrapper(employeerolessetupservice.GetDataInterface(_enummsdi), this);
		}  
		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			return Wrapper.Wrapper.GetWrapper(employeerolessetupservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
		}  
		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			return Wrapper.Wrapper.GetWrapper(employeerolessetupservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
		}  
		public CylaLia.BaseLayer.DI.EmployeeRoleSetupParams AddEmployeeRoleSetup(CylaLia.BaseLayer.DI.EmployeeRoleSetup pIEmployeeRoleSetup)
		{
			// If the argument is not an EmployeeRoleSetupSap, the as-cast yields null and reading
			// OriginalSapObject throws NullReferenceException before SAP is called.
			var _pIEmployeeRoleSetup = (pIEmployeeRoleSetup as EmployeeRoleSetupSap).OriginalSapObject;
			var aEmployeeRoleSetupParams = employeerolessetupservice.AddEmployeeRoleSetup(_pIEmployeeRoleSetup).GetWrapper<SAPbobsCOM.EmployeeRoleSetupParams>(this);
			// The descriptor's delegate runs AddEmployeeRoleSetup again with the same SAP object
			// when invoked; it does not return the already wrapped result.
			disposables.Add(new BaseCom.DisposeDecriptor()
			{
				BaseObject = aEmployeeRoleSetupParams,
				GetOriginSAPValueMethod = () => employeerolessetupservice.AddEmployeeRoleSetup(_pIEmployeeRoleSetup),
				NameMethod = "AddEmployeeRoleSetup",
			});
			// Execute runs after the SAP call has completed and receives the service itself, not
			// the returned params.
			Execute(OriginalSapObject, "AddEmployeeRoleSetup");
			return aEmployeeRoleSetupParams;
		}  
		public void UpdateEmployeeRoleSetup(CylaLia.BaseLayer.DI.EmployeeRoleSetup pIEmployeeRoleSetup)
		{
			var _pIEmployeeRoleSetup = (pIEmployeeRoleSetup as EmployeeRoleSetupSap).OriginalSapObject;
			employeerolessetupservice.UpdateEmployeeRoleSetup(_pIEmployeeRoleSetup);
			Execute(OriginalSapObject, "UpdateEmployeeRoleSetup");
		}  
		public void DeleteEmployeeRoleSetup(CylaLia.BaseLayer.DI.EmployeeRoleSetupParams pIEmployeeRoleSetupParams)
		{
			var _pIEmployeeRoleSetupParams = (pIEmployeeRoleSetupParams as EmployeeRoleSetupParamsSap).OriginalSapObject;
			employeerolessetupservice.DeleteEmployeeRoleSetup(_pIEmployeeRoleSetupParams);
			Execute(OriginalSapObject, "DeleteEmployeeRoleSetup");
		}  
		public CylaLia.BaseLayer.DI.EmployeeRoleSetup GetEmployeeRoleSetup(CylaLia.BaseLayer.DI.EmployeeRoleSetupParams pIEmployeeRoleSetupParams)
		{
			var _pIEmployeeRoleSetupParams = (pIEmployeeRoleSetupParams as EmployeeRoleSetupParamsSap).OriginalSapObject;
			// The typed GetWrapper call names the SAP interface so the right CylaLia wrapper is
			// chosen for the result.
			var aEmployeeRoleSetup = employeerolessetupservice.GetEmployeeRoleSetup(_pIEmployeeRoleSetupParams).GetWrapper<SAPbobsCOM.EmployeeRoleSetup>(this);
			disposables.Add(new BaseCom.DisposeDecriptor()
			{
				BaseObject = aEmployeeRoleSetup,
				GetOriginSAPValueMethod = () => employeerolessetupservice.GetEmployeeRoleSetup(_pIEmployeeRoleSetupParams),
				NameMethod = "GetEmployeeRoleSetup",
			});
			Execute(OriginalSapObject, "GetEmployeeRoleSetup");
			return aEmployeeRoleSetup;
		}  
		public CylaLia.BaseLayer.DI.EmployeeRoleSetupParamsCollection GetEmployeeRoleSetupList()
		{
			 // The local function serves both as the immediate call and as the descriptor's
			 // re-fetch delegate, so both go through the same service call.
			 object GetEmployeeRoleSetupList() => employeerolessetupservice.GetEmployeeRoleSetupList();
			var _GetEmployeeRoleSetupList = GetEmployeeRoleSetupList();
			// The result is typed as object, so the untyped GetWrapper overload chooses the
			// wrapper.
			var aEmployeeRoleSetupParamsCollection = _GetEmployeeRoleSetupList.GetWrapper(this);
			disposables.Add(new BaseCom.DisposeDecriptor()
			{
				BaseObject = aEmployeeRoleSetupParamsCollection,
				GetOriginSAPValueMethod = GetEmployeeRoleSetupList,
				NameMethod = "GetEmployeeRoleSetupList",
			});
			Execute(OriginalSapObject, "GetEmployeeRoleSetupList");
			return aEmployeeRoleSetupParamsCollection;
		}  

        public override void DisposeImp()
        {
            // After release the field is null, so any later forwarding call on this instance
            // throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an object that is not an SAP
            // EmployeeRolesSetupService fails only here.
            employeerolessetupservice = (dynamic)newObject;
        }
        /// <summary>
        /// Stored only; nothing in this class reads the token.
        /// </summary>
        public string Token { get => token; set => token = value; }
    }
}
