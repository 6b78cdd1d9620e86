/*
 * Adapts a SAPbobsCOM CustomsDeclarationService COM object to the program's
 * CustomsDeclarationService interface. Each call unwraps wrapper arguments to their SAP objects
 * through OriginalSapObject and forwards them to the COM service. Returned COM objects are wrapped
 * by Wrapper.GetWrapper with this bridge as owner, and the base Execute then runs with the method
 * name. Add and Get also record their results in the inherited disposables list. DisposeImp
 * releases the held COM object.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;

    using System;
    [Wraps(WrapperType = typeof(SAPbobsCOM.CustomsDeclarationService))]
    internal class CustomsDeclarationServiceSap : BaseCOMBridge, CustomsDeclarationService
    {
        [Log(AttributePriority = 2)]
        public SAPbobsCOM.CustomsDeclarationService OriginalSapObject { get => customsdeclarationservice; private set => customsdeclarationservice = value; }
        private SAPbobsCOM.CustomsDeclarationService customsdeclarationservice;

        public CustomsDeclarationServiceSap(SAPbobsCOM.CustomsDeclarationService __customsdeclarationservice)
        {
            this.customsdeclarationservice = __customsdeclarationservice;
        }
        private string token;

        public string Token { get => token; set => token = value; }
        public object GetDataInterface(CustomsDeclarationServiceDataInterfaces enumMSDI)
        {
            // The program's enum value is converted to the SAPbobsCOM enum before the COM call,
            // and the raw result is wrapped untyped.
            SAPbobsCOM.CustomsDeclarationServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CustomsDeclarationServiceDataInterfaces>(enumMSDI);
            var obj_ = Wrapper.Wrapper.GetWrapper(customsdeclarationservice.GetDataInterface(_enummsdi), this);
            return obj_;
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            var obj_ = Wrapper.Wrapper.GetWrapper(customsdeclarationservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
            return obj_;
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            var obj_ = Wrapper.Wrapper.GetWrapper(customsdeclarationservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
            return obj_;
        }
        public CustomsDeclarationParams AddCustomsDeclaration(CustomsDeclaration pICustomsDeclaration)
        {
            // Only CustomsDeclarationSap arguments work here: any other implementation makes the
            // as-cast null, and reading OriginalSapObject then throws NullReferenceException.
            SAPbobsCOM.CustomsDeclaration _picustomsdeclaration = (pICustomsDeclaration as CustomsDeclarationSap).OriginalSapObject;
            var obj_ = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CustomsDeclarationParams>(customsdeclarationservice.AddCustomsDeclaration(_picustomsdeclaration), this);
            // The descriptor pairs the returned wrapper with a lambda that captures the same SAP
            // object. Invoking that lambda calls AddCustomsDeclaration on the COM service again.
            disposables.Add(new DisposeDecriptor() { BaseObject = obj_, GetOriginSAPValueMethod = () => customsdeclarationservice.AddCustomsDeclaration(_picustomsdeclaration), NameMethod = "AddCustomsDeclaration" });
            Execute(OriginalSapObject, "AddCustomsDeclaration");
            return obj_;
        }
        public void UpdateCustomsDeclaration(CustomsDeclaration pICustomsDeclaration)
        {
            SAPbobsCOM.CustomsDeclaration _picustomsdeclaration = (pICustomsDeclaration as CustomsDeclarationSap).OriginalSapObject;
            // The update returns nothing, so no wrapper or disposables entry is created; only
            // Execute follows.
            customsdeclarationservice.UpdateCustomsDeclaration(_picustomsdeclaration);
            Execute(OriginalSapObject, "UpdateCustomsDeclaration");
        }
        public void DeleteCustomsDeclaration(CustomsDeclarationParams pICustomsDeclarationParams)
        {
            // As in Add, a params object that is not CustomsDeclarationParamsSap ends in
            // NullReferenceException.
            SAPbobsCOM.CustomsDeclarationParams _picustomsdeclarationparams = (pICustomsDeclarationParams as CustomsDeclarationParamsSap).OriginalSapObject;
            customsdeclarationservice.DeleteCustomsDeclaration(_picustomsdeclarationparams);
            Execute(OriginalSapObject, "DeleteCustomsDeclaration");
        }
        public CustomsDeclaration GetCustomsDeclaration(CustomsDeclarationParams pICustomsDeclarationParams)
        {
            SAPbobsCOM.CustomsDeclarationParams _picustomsdeclarationparams = (pICustomsDeclarationParams as CustomsDeclarationParamsSap).OriginalSapObject;
            var obj_ = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CustomsDeclaration>(customsdeclarationservice.GetCustomsDeclaration(_picustomsdeclarationparams), this);
            // The lambda repeats GetCustomsDeclaration with the captured params, so the COM object
            // can be fetched again later.
            disposables.Add(new DisposeDecriptor() { BaseObject = obj_, GetOriginSAPValueMethod = () => customsdeclarationservice.GetCustomsDeclaration(_picustomsdeclarationparams), NameMethod = "GetCustomsDeclaration" });
            Execute(OriginalSapObject, "GetCustomsDeclaration");
            return obj_;
        }

        public override void DisposeImp()
        {
            // The COM object is released first and the field cleared afterwards. Any call made on
            // this bridge after that finds a null service.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject() => customsdeclarationservice;
        /// <summary>
        /// The dynamic cast resolves at runtime, so an object that cannot convert to the service
        /// type throws only when assigned.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => customsdeclarationservice = (dynamic)newObject;
    }
}
