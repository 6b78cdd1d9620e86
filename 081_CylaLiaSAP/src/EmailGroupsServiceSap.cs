/*
 * Adapts a SAP Business One COM email-groups service to the layer's EmailGroupsService interface,
 * so callers work only with wrapper types. Each call unwraps wrapper arguments to their SAP
 * objects through OriginalSapObject and forwards them to the held COM service. Any returned COM
 * object is wrapped with Wrapper.GetWrapper using this bridge as owner, and then the inherited
 * Execute is called with the method name. Get, Add and GetList also record their result in the
 * inherited disposables list, with a delegate that repeats the same SAP call. The single COM field
 * is released and cleared by DisposeImp and can be replaced through SetOriginalSapObject.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using System;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using PostSharp.Patterns.Diagnostics;
    
    
    /// <summary>
    /// Created based on: CylaLia.SAP.EmailGroupsServiceSap
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType=typeof(SAPbobsCOM.EmailGroupsService))]
    internal class EmailGroupsServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.EmailGroupsService, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The wrapped COM service, null after DisposeImp; the forwarding methods dereference it
        /// and then throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.EmailGroupsService emailgroupsservice;
        /// <summary>
        /// Backs the Token property only; nothing in this class reads it.
        /// </summary>
        private string token;
        /// <summary>
        /// Simple Wrapper Based On CylaLia.SAP.EmailGroupsServiceSap
        /// </summary>
        public SAPbobsCOM.EmailGroupsService OriginalSapObject
        {
            [Log(AttributeExclude = true)]
            get
            {
                return emailgroupsservice;
            }
            // Private setter lets DisposeImp clear the field through the property.
            private set
            {
                emailgroupsservice = value;
            }
        }
        
        /// <summary>
        /// Created based on: CylaLia.SAP.EmailGroupsServiceSap
        /// </summary>
        public EmailGroupsServiceSap(SAPbobsCOM.EmailGroupsService __emailgroupsservice)
        {
            // Stored as given; a null argument is not rejected here.
            emailgroupsservice = __emailgroupsservice;
        }

        public string Token
        {
            [Log(AttributeExclude = true)]
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        /// <summary>
        /// Created based on: CylaLia.SAP.EmailGroupsServiceSap
        /// </summary>
        public object GetDataInterface(CylaLia.BaseLayer.DI.EmailGroupsServiceDataInterfaces enumMSDI)
        {
            // The layer enum is mapped to SAP's own enum first, since the COM method takes only
            // its own enum type.
            SAPbobsCOM.EmailGroupsServiceDataInterfaces originalenumMSDI = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EmailGroupsServiceDataInterfaces>(enumMSDI);
            // Returned as object because the wrapper type depends on which data interface was
            // requested.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(emailgroupsservice.GetDataInterface(originalenumMSDI), this);
        }
        
        /// <summary>
        /// Created based on: CylaLia.SAP.EmailGroupsServiceSap
        /// </summary>
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(emailgroupsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        
        /// <summary>
        /// Created based on: CylaLia.SAP.EmailGroupsServiceSap
        /// </summary>
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(emailgroupsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        
        /// <summary>
        /// Created based on: CylaLia.SAP.EmailGroupsServiceSap
        /// </summary>
        public CylaLia.BaseLayer.DI.EmailGroup Get(CylaLia.BaseLayer.DI.EmailGroupParams pIEmailGroupParams)
        {
            // The as cast yields null for any EmailGroupParams that is not EmailGroupParamsSap, so
            // such an argument fails with NullReferenceException, not InvalidCastException.
            SAPbobsCOM.EmailGroupParams originalpIEmailGroupParams = (pIEmailGroupParams as EmailGroupParamsSap).OriginalSapObject;
            dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(emailgroupsservice.Get(originalpIEmailGroupParams), this);
            // The delegate captures the unwrapped params, so invoking it later repeats the SAP Get
            // call rather than returning the cached wrapper.
            disposables.Add(new DisposeDecriptor {BaseObject = result, GetOriginSAPValueMethod = new System.Func<object>(() => emailgroupsservice.Get(originalpIEmailGroupParams)), NameMethod = "Get"});
            // Runs only after the SAP call and its registration succeed; a COM exception from Get
            // skips both.
            this.Execute(OriginalSapObject, "Get");
            return result;
        }

        /// <summary>
        /// Created based on: CylaLia.SAP.EmailGroupsServiceSap
        /// </summary>
        public CylaLia.BaseLayer.DI.EmailGroupParams Add(CylaLia.BaseLayer.DI.EmailGroup pIEmailGroup)
        {
            SAPbobsCOM.EmailGroup originalpIEmailGroup = (pIEmailGroup as EmailGroupSap).OriginalSapObject;
            // Add returns the key parameters of the new group, wrapped as EmailGroupParams.
            dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(emailgroupsservice.Add(originalpIEmailGroup), this);
            disposables.Add(new DisposeDecriptor {BaseObject = result, GetOriginSAPValueMethod = new System.Func<object>(() => emailgroupsservice.Add(originalpIEmailGroup)), NameMethod = "Add"});
            this.Execute(OriginalSapObject, "Add");
            return result;
        }

        /// <summary>
        /// Created based on: CylaLia.SAP.EmailGroupsServiceSap
        /// </summary>
        public void Update(CylaLia.BaseLayer.DI.EmailGroup pIEmailGroup)
        {
            SAPbobsCOM.EmailGroup originalpIEmailGroup = (pIEmailGroup as EmailGroupSap).OriginalSapObject;
            // Nothing is returned, so unlike Get and Add nothing is registered in disposables.
            emailgroupsservice.Update(originalpIEmailGroup);
            this.Execute(OriginalSapObject, "Update");
        }
        
        /// <summary>
        /// Created based on: CylaLia.SAP.EmailGroupsServiceSap
        /// </summary>
        public void Delete(CylaLia.BaseLayer.DI.EmailGroupParams pIEmailGroupParams)
        {
            // Same unwrapping as Get: a params object of another type ends in
            // NullReferenceException.
            SAPbobsCOM.EmailGroupParams originalpIEmailGroupParams = (pIEmailGroupParams as EmailGroupParamsSap).OriginalSapObject;
            emailgroupsservice.Delete(originalpIEmailGroupParams);
            this.Execute(OriginalSapObject, "Delete");
        }
        
        /// <summary>
        /// Created based on: CylaLia.SAP.EmailGroupsServiceSap
        /// </summary>
        public CylaLia.BaseLayer.DI.EmailGroupParamsCollection GetList()
        {
            dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(emailgroupsservice.GetList(), this);
            // GetList takes no arguments, so its recorded delegate simply calls GetList again.
            disposables.Add(new DisposeDecriptor {BaseObject = result, GetOriginSAPValueMethod = new System.Func<object>(() => emailgroupsservice.GetList()), NameMethod = "GetList"});
            this.Execute(OriginalSapObject, "GetList");
            return result;
        }
        
        /// <summary>
        /// Created based on: CylaLia.SAP.EmailGroupsServiceSap
        /// </summary>
        public override void DisposeImp()
        {
            // Releases before clearing; clearing first would hand null to ReleaseCOMObject and
            // leave the COM reference unreleased.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        
        /// <summary>
        /// Created based on: CylaLia.SAP.EmailGroupsServiceSap
        /// </summary>
        public override object GetOriginalSapObject()
        {
            // Returns the live field, which is null after disposal.
            return emailgroupsservice;
        }
        
        /// <summary>
        /// Created based on: CylaLia.SAP.EmailGroupsServiceSap
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not a SAP
            // EmailGroupsService fails here rather than at compile time.
            emailgroupsservice = (dynamic)newObject;
        }
    }
}
