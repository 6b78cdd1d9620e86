/*
 * Adapts the SAP Business One DI bank charges allocation code service to the CylaLia base-layer
 * interface by holding the COM service object and forwarding each call to it. Base-layer arguments
 * are cast to their Sap wrapper classes to reach the raw COM objects, and COM results are wrapped
 * again through Wrapper.GetWrapper with this instance as parent. Methods that return a record or
 * list also add a DisposeDecriptor to the inherited disposables collection. Add, Update, Delete,
 * Get, GetList and SetDefault each end by calling Execute with the COM object and the current
 * method name.
 */
#region

using System;
using System.Reflection;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

#endregion

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute names the SAPbobsCOM service type this class wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.BankChargesAllocationCodesService))]
    internal class BankChargesAllocationCodesServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BankChargesAllocationCodesService
    {
        /// <summary>
        /// Backing field shared by OriginalSapObject, the forwarding methods and
        /// Get/SetOriginalSapObject, so replacing or nulling it affects every later call.
        /// </summary>
        private SAPbobsCOM.BankChargesAllocationCodesService bankchargesallocationcodesservice;
        public SAPbobsCOM.BankChargesAllocationCodesService OriginalSapObject
        {
            get => bankchargesallocationcodesservice;
            private set => bankchargesallocationcodesservice = value;
        }
        /// <summary>
        /// The constructor does no null check; a null service makes every later forwarding call
        /// throw NullReferenceException.
        /// </summary>
        public BankChargesAllocationCodesServiceSap(SAPbobsCOM.BankChargesAllocationCodesService __bankchargesallocationcodesservice)
        {
            OriginalSapObject = __bankchargesallocationcodesservice;
        }
		/// <summary>
		/// Token is stored and returned here but never read by this class's own methods.
		/// </summary>
		private string token;
		public string Token
		{
			get => token;
			set => token = value;
		}
        public object GetDataInterface(CylaLia.BaseLayer.DI.BankChargesAllocationCodesServiceDataInterfaces enumMSDI)
        {
            // The base-layer enum is converted to the SAP enum before the COM call, so both enums
            // must have matching members for the conversion to succeed.
            var _enumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BankChargesAllocationCodesServiceDataInterfaces>(enumMSDI);
            // Data-interface results are wrapped but are not added to disposables, and Execute is
            // not called for them.
            var result = (Wrapper.Wrapper.GetWrapper(bankchargesallocationcodesservice.GetDataInterface(_enumMSDI), this));
            return result;
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
           var result = (Wrapper.Wrapper.GetWrapper(bankchargesallocationcodesservice.GetDataInterfaceFromXMLFile(bstrFileName), this));
            return result;
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
           var result = (Wrapper.Wrapper.GetWrapper(bankchargesallocationcodesservice.GetDataInterfaceFromXMLString(bstrXMLString), this));
            return result;
        }
        public CylaLia.BaseLayer.DI.BankChargesAllocationCodeParams AddBankChargesAllocationCode(CylaLia.BaseLayer.DI.BankChargesAllocationCode pIBankChargesAllocationCode)
        {
            // If the argument is null or not a BankChargesAllocationCodeSap, the `as` cast yields
            // null and reading OriginalSapObject throws NullReferenceException before SAP is
            // called.
            var _pibankchargesallocationcode = ((pIBankChargesAllocationCode as BankChargesAllocationCodeSap).OriginalSapObject);
            var result = Wrapper.Wrapper.GetWrapper(bankchargesallocationcodesservice.AddBankChargesAllocationCode(_pibankchargesallocationcode), this);
            // The descriptor keeps the wrapper, the method name and a lambda that repeats the same
            // COM call with the captured argument whenever it is invoked.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => bankchargesallocationcodesservice.AddBankChargesAllocationCode(_pibankchargesallocationcode),
                NameMethod = MethodBase.GetCurrentMethod().Name,
            });

            // Execute runs after the result has been wrapped and registered; MethodBase supplies
            // the name, here "AddBankChargesAllocationCode".
            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
            return result;
        }
        public void UpdateBankChargesAllocationCode(CylaLia.BaseLayer.DI.BankChargesAllocationCode pIBankChargesAllocationCode)
        {
            var _pibankchargesallocationcode = ((pIBankChargesAllocationCode as BankChargesAllocationCodeSap).OriginalSapObject);
            bankchargesallocationcodesservice.UpdateBankChargesAllocationCode(_pibankchargesallocationcode);
            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }
        public void DeleteBankChargesAllocationCode(CylaLia.BaseLayer.DI.BankChargesAllocationCodeParams pIBankChargesAllocationCodeParams)
        {
            // Delete, Get and SetDefault take the params wrapper, so the cast targets
            // BankChargesAllocationCodeParamsSap instead.
            var _pibankchargesallocationcodeparams = ((pIBankChargesAllocationCodeParams as BankChargesAllocationCodeParamsSap).OriginalSapObject);
            bankchargesallocationcodesservice.DeleteBankChargesAllocationCode(_pibankchargesallocationcodeparams);
            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }
        public CylaLia.BaseLayer.DI.BankChargesAllocationCode GetBankChargesAllocationCode(CylaLia.BaseLayer.DI.BankChargesAllocationCodeParams pIBankChargesAllocationCodeParams)
        {
            var _pibankchargesallocationcodeparams = ((pIBankChargesAllocationCodeParams as BankChargesAllocationCodeParamsSap).OriginalSapObject);
            var result = Wrapper.Wrapper.GetWrapper(bankchargesallocationcodesservice.GetBankChargesAllocationCode(_pibankchargesallocationcodeparams), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => bankchargesallocationcodesservice.GetBankChargesAllocationCode(_pibankchargesallocationcodeparams),
                NameMethod = MethodBase.GetCurrentMethod().Name,
            });

            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
            return result;
        }
        public CylaLia.BaseLayer.DI.BankChargesAllocationCodesParams GetBankChargesAllocationCodeList()
        {
            // Takes no argument, so no cast can fail here; the list wrapper is registered the same
            // way as single results.
            var result = Wrapper.Wrapper.GetWrapper(bankchargesallocationcodesservice.GetBankChargesAllocationCodeList(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => bankchargesallocationcodesservice.GetBankChargesAllocationCodeList(),
                NameMethod = MethodBase.GetCurrentMethod().Name,
            });

            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
            return result;
        }
        public void SetDefaultBankChargesAllocationCode(CylaLia.BaseLayer.DI.BankChargesAllocationCodeParams pIBankChargesAllocationCodeParams)
        {
            var _pibankchargesallocationcodeparams = ((pIBankChargesAllocationCodeParams as BankChargesAllocationCodeParamsSap).OriginalSapObject);
            bankchargesallocationcodesservice.SetDefaultBankChargesAllocationCode(_pibankchargesallocationcodeparams);
            Execute(OriginalSapObject, MethodBase.GetCurrentMethod().Name);
        }
        public override void DisposeImp()
        {
            // Releases the COM reference through the shared helper and then clears the field, so
            // any call after disposal throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        /// <summary>
        /// Returns the same field as OriginalSapObject, but as an untyped object for the base
        /// class.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return bankchargesallocationcodesservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime; an object of another type throws
            // a binder exception instead of a compile error.
            bankchargesallocationcodesservice = (dynamic)newObject;
        }
    }
}
