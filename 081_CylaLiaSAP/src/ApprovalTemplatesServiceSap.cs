/*
 * Wraps an SAP DI API approval templates service COM object behind the project's
 * ApprovalTemplatesService interface. Each method unwraps any wrapper argument to its SAP object,
 * calls the same-named SAP method, wraps a returned COM object with this instance as parent and
 * then calls Execute with the method name. Methods that return an object also record a descriptor
 * holding the wrapper and a lambda that repeats the SAP call. DisposeImp releases the held COM
 * object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// Ties this class to the SAPbobsCOM type it wraps, and applies PostSharp logging with the
    /// "detailed" profile to its members.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalTemplatesService))]
    [Log("detailed")]
    class ApprovalTemplatesServiceSap : BaseCOMBridge, ApprovalTemplatesService
    {
        public SAPbobsCOM.ApprovalTemplatesService OriginalSapObject { get; private set; }

        public ApprovalTemplatesServiceSap(SAPbobsCOM.ApprovalTemplatesService __approvaltemplatesservice)
        {
            OriginalSapObject = __approvaltemplatesservice;
        }

        string token;

        public string Token { get =>token; set => token = value; }

        /// <summary>
        /// The project enum is converted to the matching SAP enum before the call, and the returned
        /// data interface is wrapped with this service as parent.
        /// </summary>
        public object GetDataInterface(ApprovalTemplatesServiceDataInterfaces enumMSDI)
        {
            SAPbobsCOM.ApprovalTemplatesServiceDataInterfaces pEnumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ApprovalTemplatesServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterface(pEnumMSDI), this);
            
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLFile(bstrFileName), this);
            
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLString(bstrXMLString), this);
            
        }

        /// <summary>
        /// The argument must be an ApprovalTemplateSap, because its OriginalSapObject is what the
        /// SAP service receives.
        /// </summary>
        public ApprovalTemplateParams AddApprovalTemplate(ApprovalTemplate pApprovalTemplate)
        {
            var _papprovaltemplate = (pApprovalTemplate as ApprovalTemplateSap).OriginalSapObject;
            var ret = Wrapper.Wrapper.GetWrapper(OriginalSapObject.AddApprovalTemplate(_papprovaltemplate), this);
            // The lambda reads the OriginalSapObject property when it runs, not when it is
            // created, so it uses whatever object SetOriginalSapObject has stored by then.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () => OriginalSapObject.AddApprovalTemplate(_papprovaltemplate),
                NameMethod = "AddApprovalTemplate"
            });
            // Execute runs only after the SAP call and the descriptor registration have succeeded;
            // an exception from the SAP call skips both.
            Execute(OriginalSapObject, "AddApprovalTemplate");
            return ret;
        }

        public ApprovalTemplate GetApprovalTemplate(ApprovalTemplateParams pIApprovalTemplateParams)
        {
            var _piapprovaltemplateparams = (pIApprovalTemplateParams as ApprovalTemplateParamsSap).OriginalSapObject;
            var ret = Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetApprovalTemplate(_piapprovaltemplateparams), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () => OriginalSapObject.GetApprovalTemplate(_piapprovaltemplateparams),
                NameMethod = "GetApprovalTemplate"
            });
            Execute(OriginalSapObject, "GetApprovalTemplate");
            return ret;
        }

        /// <summary>
        /// Returns nothing, so no descriptor is recorded and only Execute follows the SAP call.
        /// </summary>
        public void UpdateApprovalTemplate(ApprovalTemplate pIApprovalTemplate)
        {
            SAPbobsCOM.ApprovalTemplate papprovaltemplate = (pIApprovalTemplate as ApprovalTemplateSap).OriginalSapObject;
            OriginalSapObject.UpdateApprovalTemplate( papprovaltemplate);
            Execute(OriginalSapObject, "UpdateApprovalTemplate");
        }

        /// <summary>
        /// The argument must be an ApprovalTemplateParamsSap so that its SAP params object can be
        /// passed on.
        /// </summary>
        public void RemoveApprovalTemplate(ApprovalTemplateParams pIApprovalTemplateParams)
        {
            SAPbobsCOM.ApprovalTemplateParams pApprovalTemplate = (pIApprovalTemplateParams as ApprovalTemplateParamsSap).OriginalSapObject;
            OriginalSapObject.RemoveApprovalTemplate(pApprovalTemplate);
            Execute(OriginalSapObject, "RemoveApprovalTemplate");
        }

        public ApprovalTemplatesParams GetApprovalTemplateList()
        {
            var ret = Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetApprovalTemplateList(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () => OriginalSapObject.GetApprovalTemplateList(),
                NameMethod = "GetApprovalTemplateList"
            });
            Execute(OriginalSapObject, "GetApprovalTemplateList");
            return ret;
        }

        /// <summary>
        /// Once the COM object is released, the property is set to null, so later calls on this
        /// wrapper have no underlying service.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an object of another type
            // fails at this assignment.
            this.OriginalSapObject = (dynamic)newObject;
        }
    }
}
