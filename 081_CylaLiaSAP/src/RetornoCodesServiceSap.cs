/*
 * Adapts a SAPbobsCOM RetornoCodesService COM object to the
 * CylaLia.BaseLayer.DI.RetornoCodesService interface. Each call unwraps CylaLia arguments to their
 * SAP objects, forwards the call to the held COM service, wraps any SAP result with
 * Wrapper.GetWrapper using this instance as parent, and then passes the method name to Execute.
 * Add, Get and GetList also record a DisposeDecriptor whose lambda repeats the same SAP call.
 * DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.RetornoCodesService))]
    class RetornoCodesServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.RetornoCodesService
    {

        /// <summary>
        /// The wrapped COM service that every forwarding method calls; the property, the
        /// constructor and SetOriginalSapObject all write to this one field.
        /// </summary>
        private SAPbobsCOM.RetornoCodesService retornocodesservice;
        private string token;

        public SAPbobsCOM.RetornoCodesService OriginalSapObject
        {
            get
            {
                return retornocodesservice;
            }

            [Log()]
            private set
            {
                retornocodesservice = value;
            }
        }

        [Log()]
        public RetornoCodesServiceSap(SAPbobsCOM.RetornoCodesService __retornocodesservice)
        {
            retornocodesservice = __retornocodesservice;
        }

        public string Token
        {
            get
            {
                return token;
            }

            [Log()]
            set
            {
                token = value;
            }
        }
        [Log()]
        public object GetDataInterface(CylaLia.BaseLayer.DI.RetornoCodesServiceDataInterfaces enumMSDI)
        {
            // The CylaLia enum value is converted to the matching SAPbobsCOM enum before the call.
            // Unlike Add, Get and GetList, the wrapped result is not recorded in disposables.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(retornocodesservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RetornoCodesServiceDataInterfaces>(enumMSDI)), this);

        }
        [Log()]
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(retornocodesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);

        }
        [Log()]
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(retornocodesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);

        }
        [Log()]
        public CylaLia.BaseLayer.DI.RetornoCodeParams Add(CylaLia.BaseLayer.DI.RetornoCode pIRetornoCode)
        {
            // The argument must be a RetornoCodeSap: for any other implementation, as yields null
            // and reading OriginalSapObject throws NullReferenceException. The same rule holds in
            // Update, Delete and Get for their parameter types.
            SAPbobsCOM.RetornoCode _piretornocode = (pIRetornoCode as RetornoCodeSap).OriginalSapObject;
            var val = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RetornoCodeParams>(retornocodesservice.Add(_piretornocode), this);
            // The lambda captures the unwrapped argument, so invoking GetOriginSAPValueMethod runs
            // Add again on the same SAP object instead of returning the first result.
            disposables.Add(new DisposeDecriptor() { BaseObject = val, GetOriginSAPValueMethod = () => retornocodesservice.Add(_piretornocode), NameMethod = "Add" });
            // Execute runs only after the SAP call has returned, and it receives the method name
            // that was also stored in the descriptor.
            Execute(OriginalSapObject, "Add");
            return val;
        }
        [Log()]
        public void Update(CylaLia.BaseLayer.DI.RetornoCode pIRetornoCode)
        {
            SAPbobsCOM.RetornoCode p = (pIRetornoCode as RetornoCodeSap).OriginalSapObject;
            retornocodesservice.Update(p);
            Execute(OriginalSapObject, "Update");
        }
        [Log()]
        public void Delete(CylaLia.BaseLayer.DI.RetornoCodeParams pIRetornoCodeParams)
        {
            SAPbobsCOM.RetornoCodeParams p = (pIRetornoCodeParams as RetornoCodeParamsSap).OriginalSapObject;
            retornocodesservice.Delete(p);
            Execute(OriginalSapObject, "Delete");
        }
        [Log()]
        public CylaLia.BaseLayer.DI.RetornoCode Get(CylaLia.BaseLayer.DI.RetornoCodeParams pIRetornoCodeParams)
        {
            SAPbobsCOM.RetornoCodeParams _piretornocodeparams = (pIRetornoCodeParams as RetornoCodeParamsSap).OriginalSapObject;
            var val = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RetornoCode>(retornocodesservice.Get(_piretornocodeparams), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = val, GetOriginSAPValueMethod = () => retornocodesservice.Get(_piretornocodeparams), NameMethod = "Get" });
            Execute(OriginalSapObject, "Get");
            return val;
        }
        [Log()]
        public CylaLia.BaseLayer.DI.RetornoCodeParamsCollection GetList()
        {
            // GetList takes no arguments, so the recorded lambda can call GetList again without
            // any captured state.
            var val = CylaLia.SAP.Wrapper.Wrapper.GetWrapper < SAPbobsCOM.RetornoCodeParamsCollection>(retornocodesservice.GetList(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = val, GetOriginSAPValueMethod = () => retornocodesservice.GetList(), NameMethod = "GetList" });
            Execute(OriginalSapObject, "GetList");
            return val;
        }
        [Log()]
        public override void DisposeImp()
        {
            // The COM object is read through the property and released first; only then does the
            // private setter clear the reference.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        [Log()]
        public override object GetOriginalSapObject()
        {
            return retornocodesservice;
        }
        [Log()]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an object that is not a
            // RetornoCodesService fails here rather than at compile time.
            retornocodesservice = (dynamic)newObject;
        }
    }
}
