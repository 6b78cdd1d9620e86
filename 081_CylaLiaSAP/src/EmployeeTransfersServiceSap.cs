/*
 * Wraps an SAP Business One COM EmployeeTransfersService behind the program's
 * EmployeeTransfersService interface and forwards each call to the held COM object. Wrapper-typed
 * arguments are unwrapped to their SAP objects, and SAP results are wrapped again with this
 * instance passed as owner. Calls that return an object also record a descriptor with the result,
 * the method name and a delegate that repeats the same SAP call. Each transfer method then calls
 * Execute with the COM object and its name. DisposeImp releases the COM object and clears the
 * reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeTransfersService))]
    class EmployeeTransfersServiceSap : BaseCOMBridge, EmployeeTransfersService
    {
        /// <summary>
        /// Set by the constructor or SetOriginalSapObject and nulled by DisposeImp, after which any
        /// forwarding call throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.EmployeeTransfersService employeetransfersservice;
         [Log]
        public SAPbobsCOM.EmployeeTransfersService OriginalSapObject { get { return employeetransfersservice; } private set { employeetransfersservice = value; } }
         [Log]
        public EmployeeTransfersServiceSap(SAPbobsCOM.EmployeeTransfersService __employeetransfersservice) { employeetransfersservice = __employeetransfersservice; }

        /// <summary>
        /// Stored and returned unchanged; nothing in this class reads it.
        /// </summary>
        private string token;
        public  string Token
        {
        [Log]
            get 
			{ 
				return token; 
			}
		    [Log]
            set
            {
                token = value;
            }
        }

        
        #region IEmployeeTransfersService
        [Log]
        public object GetDataInterface(EmployeeTransfersServiceDataInterfaces enumMSDI)
        {
            // The COM method takes only the SAPbobsCOM enum, so the program's value is converted
            // first.
            SAPbobsCOM.EmployeeTransfersServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EmployeeTransfersServiceDataInterfaces>(enumMSDI);
            // Returned as object, so callers cast it to the wrapper type they expect.
            return Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterface(_enummsdi), this);

        }

        [Log]
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLFile(bstrFileName), this);

        }

        [Log]
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLString(bstrXMLString), this);

        }

        [Log]
        public EmployeeTransfer GetEmployeeTransfer(EmployeeTransferParams pIEmployeeTransferParams)
        {
            // The as cast yields null for null or for any argument that is not an
            // EmployeeTransferParamsSap, so reading OriginalSapObject then throws
            // NullReferenceException; pass only wrappers produced by this layer.
            var _piemployeetransferparams = (pIEmployeeTransferParams as EmployeeTransferParamsSap).OriginalSapObject;
            var returnvalue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeTransfer>(OriginalSapObject.GetEmployeeTransfer(_piemployeetransferparams), this);
            // The delegate captures the same unwrapped params, so invoking it calls
            // GetEmployeeTransfer on the COM object again with identical input.
            disposables.Add(new DisposeDecriptor() { BaseObject = returnvalue, GetOriginSAPValueMethod = () => { return OriginalSapObject.GetEmployeeTransfer(_piemployeetransferparams); }, NameMethod = "GetEmployeeTransfer" });
            // Runs only after the SAP call has returned, so an exception from the COM call skips
            // it.
            Execute(OriginalSapObject, "GetEmployeeTransfer");
            return returnvalue;

        }

        [Log]
        public EmployeeTransferParams AddEmployeeTransfer(EmployeeTransfer pIEmployeeTransfer)
        {
            var _piemployeetransfer = (pIEmployeeTransfer as EmployeeTransferSap).OriginalSapObject;
            var returnvalue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeTransferParams>(OriginalSapObject.AddEmployeeTransfer(_piemployeetransfer), this);
            // As in GetEmployeeTransfer, the delegate repeats AddEmployeeTransfer with the same
            // captured transfer object.
            disposables.Add(new DisposeDecriptor() { BaseObject = returnvalue, GetOriginSAPValueMethod = () => { return OriginalSapObject.AddEmployeeTransfer(_piemployeetransfer); }, NameMethod = "AddEmployeeTransfer" });
            Execute(OriginalSapObject, "AddEmployeeTransfer");
            return returnvalue;

        }

        [Log]
        public void UpdateEmployeeTransfer(EmployeeTransfer pIEmployeeTransfer)
        {
            SAPbobsCOM.EmployeeTransfer _piemployeetransfer = (pIEmployeeTransfer as EmployeeTransferSap).OriginalSapObject;
            // Update and Delete return nothing, so no descriptor is recorded and only Execute
            // follows.
            OriginalSapObject.UpdateEmployeeTransfer(_piemployeetransfer);
            Execute(OriginalSapObject, "UpdateEmployeeTransfer");
        }

        [Log]
        public void DeleteEmployeeTransfer(EmployeeTransferParams pIEmployeeTransferParams)
        {
            SAPbobsCOM.EmployeeTransferParams _piemployeetransferparams = (pIEmployeeTransferParams as EmployeeTransferParamsSap).OriginalSapObject;
            OriginalSapObject.DeleteEmployeeTransfer(_piemployeetransferparams);
            Execute(OriginalSapObject, "DeleteEmployeeTransfer");
        }

        [Log]
        public EmployeeTransfersParams GetEmployeeTransferList()
        {
            var returnvalue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeTransfersParams>(OriginalSapObject.GetEmployeeTransferList(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = returnvalue, GetOriginSAPValueMethod = () => { return OriginalSapObject.GetEmployeeTransferList(); }, NameMethod = "GetEmployeeTransferList" });
            Execute(OriginalSapObject, "GetEmployeeTransferList");
            return returnvalue;

        }


        #endregion
        public override void DisposeImp()
        {
            // The reference is cleared after the release so the field never holds a released COM
            // object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        public override void SetOriginalSapObject(dynamic newObject)
        {
            // Assigning a dynamic to the typed field converts it at runtime, so a value that is
            // not an SAPbobsCOM.EmployeeTransfersService throws there.
            employeetransfersservice = newObject;
        }
    }

}
