/*
 * Adapts the SAP Business One NCM code setup COM service to this library's NCMCodesSetupService
 * interface by forwarding every call to the wrapped SAPbobsCOM object. Arguments that are library
 * wrappers are unwrapped to their raw SAP objects first, and SAP results are wrapped again through
 * Wrapper.GetWrapper with this service as the owner. Each method that returns an object records a
 * descriptor in the inherited disposables list. Every operation except the data interface getters
 * then calls Execute with the method name. DisposeImp releases the COM object, so the service
 * can't be used afterwards.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;

    using PostSharp.Patterns.Diagnostics;
    using PostSharp.Patterns;

    using NLog;

    using System;

    [Wraps(WrapperType = typeof(SAPbobsCOM.NCMCodesSetupService))]
    internal class NCMCodesSetupServiceSap : BaseCOMBridge, NCMCodesSetupService
    {

        /// <summary>
        /// Raw COM service that every call is delegated to. It is null after DisposeImp and can be
        /// replaced through SetOriginalSapObject.
        /// </summary>
        private SAPbobsCOM.NCMCodesSetupService ncmcodessetupservice;
        private string token;
        public SAPbobsCOM.NCMCodesSetupService OriginalSapObject
        {
            get
            {
                return ncmcodessetupservice;
            }
            private set
            {
                ncmcodessetupservice = value;
            }
        }
        /// <summary>
        /// The COM object is stored as given, with no null check, so a null argument only fails at
        /// the first forwarded call.
        /// </summary>
        public NCMCodesSetupServiceSap(SAPbobsCOM.NCMCodesSetupService __ncmcodessetupservice)
        {
            this.ncmcodessetupservice = __ncmcodessetupservice;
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

        public object GetDataInterface(NCMCodesSetupServiceDataInterfaces enumMSDI)
        {
            // The library enum is converted to the SAP enum with ConvertEnum before the call, and
            // the raw result is wrapped with this service as its owner.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(ncmcodessetupservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.NCMCodesSetupServiceDataInterfaces>(enumMSDI)), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(ncmcodessetupservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(ncmcodessetupservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public NCMCodeSetupParams AddNCMCodeSetup(NCMCodeSetup pINCMCodeSetup)
        {
            // The argument must be an NCMCodeSetupSap; any other implementation makes the as-cast
            // yield null and the property access throw NullReferenceException.
            SAPbobsCOM.NCMCodeSetup _pincmcodesetup = (pINCMCodeSetup as NCMCodeSetupSap).OriginalSapObject;
            dynamic ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(ncmcodessetupservice.AddNCMCodeSetup(_pincmcodesetup), this);
            // The delegate reads this.ncmcodessetupservice when it runs, so it repeats the call
            // against whatever object SetOriginalSapObject last stored.
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, 
                                                    GetOriginSAPValueMethod = () => { return this.ncmcodessetupservice.AddNCMCodeSetup(_pincmcodesetup); }, 
                                                    NameMethod = "AddNCMCodeSetup" });
            Execute(this.OriginalSapObject, "AddNCMCodeSetup");
            return ret;
        }
        public void UpdateNCMCodeSetup(NCMCodeSetup pINCMCodeSetup)
        {
            SAPbobsCOM.NCMCodeSetup _pincmcodesetup = (pINCMCodeSetup as NCMCodeSetupSap).OriginalSapObject;
            // Nothing is returned, so nothing is added to disposables; only Execute follows.
            ncmcodessetupservice.UpdateNCMCodeSetup(_pincmcodesetup);
            Execute(this.OriginalSapObject, "UpdateNCMCodeSetup");
        }
        public void DeleteNCMCodeSetup(NCMCodeSetupParams pINCMCodeSetupParams)
        {
            // The parameters must be an NCMCodeSetupParamsSap wrapper, or the cast yields null and
            // this line throws.
            SAPbobsCOM.NCMCodeSetupParams _pincmcodesetupparams = (pINCMCodeSetupParams as NCMCodeSetupParamsSap).OriginalSapObject;
            ncmcodessetupservice.DeleteNCMCodeSetup(_pincmcodesetupparams);
            Execute(this.OriginalSapObject, "DeleteNCMCodeSetup");
        }
        public NCMCodeSetup GetNCMCodeSetup(NCMCodeSetupParams pINCMCodeSetupParams)
        {
            SAPbobsCOM.NCMCodeSetupParams _pincmcodesetupparams = (pINCMCodeSetupParams as NCMCodeSetupParamsSap).OriginalSapObject;
            dynamic ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(ncmcodessetupservice.GetNCMCodeSetup(_pincmcodesetupparams), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, 
                                                     GetOriginSAPValueMethod = () => { return this.ncmcodessetupservice.GetNCMCodeSetup(_pincmcodesetupparams); }, 
                                                     NameMethod = "GetNCMCodeSetup" });
            Execute(this.OriginalSapObject, "GetNCMCodeSetup");
            return ret;
        }
        public NCMCodeSetupParamsCollection GetNCMCodeSetupList()
        {
            dynamic ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(ncmcodessetupservice.GetNCMCodeSetupList(), this);
            // The descriptor's delegate takes no arguments, so repeating it simply fetches the
            // full list again.
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, 
                                                    GetOriginSAPValueMethod = () => { return this.ncmcodessetupservice.GetNCMCodeSetupList(); }, 
                                                    NameMethod = "GetNCMCodeSetupList" });
            Execute(this.OriginalSapObject, "GetNCMCodeSetupList");
            return ret;
        }
        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, and any later forwarded
            // call throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.ncmcodessetupservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // A direct cast is used, so an object of another type throws InvalidCastException
            // instead of being stored.
            this.ncmcodessetupservice = (SAPbobsCOM.NCMCodesSetupService)newObject;
        }
    }
}
