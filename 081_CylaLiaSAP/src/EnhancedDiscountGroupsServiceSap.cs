/*
 * Adapts a SAP Business One DI API enhanced discount groups service to the base-layer interface,
 * so callers use base-layer types while the work runs on the held COM object. Base-layer arguments
 * are unwrapped to their SAP objects, the SAP method runs, and any result is wrapped with this
 * instance passed as parent. Get, Add and GetList also record a descriptor holding the wrapped
 * result and a delegate that repeats the same SAP call. Every operation then calls Execute with
 * the SAP object and the method's name.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    using BaseLayer = CylaLia.BaseLayer.DI;

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EnhancedDiscountGroupsService))]
    internal class EnhancedDiscountGroupsServiceSap : BaseCom.BaseCOMBridge, BaseLayer.EnhancedDiscountGroupsService
    {
        /// <summary>
        /// Held COM service; set to null by DisposeImp, after which every service method throws
        /// NullReferenceException.
        /// </summary>
        private SAPbobsCOM.EnhancedDiscountGroupsService enhanceddiscountgroupsservice;
        /// <summary>
        /// Stored and returned as given; nothing here reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.EnhancedDiscountGroupsService OriginalSapObject { get => enhanceddiscountgroupsservice; private set => enhanceddiscountgroupsservice = value; }
        public EnhancedDiscountGroupsServiceSap(SAPbobsCOM.EnhancedDiscountGroupsService __enhanceddiscountgroupsservice) { this.enhanceddiscountgroupsservice = __enhanceddiscountgroupsservice; }

        public string Token { get => token; set => token = value; }

        public object GetDataInterface(BaseLayer.EnhancedDiscountGroupsServiceDataInterfaces enumMSDI)
        {
            // The base-layer enum value is converted to the matching SAP enum before the call.
            SAPbobsCOM.EnhancedDiscountGroupsServiceDataInterfaces _enumMSDI = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EnhancedDiscountGroupsServiceDataInterfaces>(enumMSDI);
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(enhanceddiscountgroupsservice.GetDataInterface(_enumMSDI), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(enhanceddiscountgroupsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(enhanceddiscountgroupsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public BaseLayer.EnhancedDiscountGroup Get(BaseLayer.EnhancedDiscountGroupParams pIEnhancedDiscountGroupParams)
        {
            // The argument must be an EnhancedDiscountGroupParamsSap: with `as`, any other type or
            // null yields null and the property read throws NullReferenceException.
            SAPbobsCOM.EnhancedDiscountGroupParams _pienhanceddiscountgroupparams = (pIEnhancedDiscountGroupParams as EnhancedDiscountGroupParamsSap).OriginalSapObject;
            dynamic ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(enhanceddiscountgroupsservice.Get(_pienhanceddiscountgroupparams), this);
            // The delegate reads the field when invoked, not now, so after SetOriginalSapObject it
            // calls Get on the new service with the same captured params object.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => { return enhanceddiscountgroupsservice.Get(_pienhanceddiscountgroupparams); }, NameMethod = "Get" });
            Execute(OriginalSapObject, "Get");
            return ret;
        }

        public BaseLayer.EnhancedDiscountGroupParams Add(BaseLayer.EnhancedDiscountGroup pIEnhancedDiscountGroup)
        {
            // Same precondition as Get: only an EnhancedDiscountGroupSap argument can be
            // unwrapped.
            SAPbobsCOM.EnhancedDiscountGroup _pienhanceddiscountgroup = (pIEnhancedDiscountGroup as EnhancedDiscountGroupSap).OriginalSapObject;
            dynamic ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(enhanceddiscountgroupsservice.Add(_pienhanceddiscountgroup), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => { return enhanceddiscountgroupsservice.Add(_pienhanceddiscountgroup); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return ret;
        }

        public void Update(BaseLayer.EnhancedDiscountGroup pIEnhancedDiscountGroup)
        {
            SAPbobsCOM.EnhancedDiscountGroup _pienhanceddiscountgroup = (pIEnhancedDiscountGroup as EnhancedDiscountGroupSap).OriginalSapObject;
            // Update and Delete return nothing, so unlike Get, Add and GetList they record no
            // descriptor.
            enhanceddiscountgroupsservice.Update(_pienhanceddiscountgroup);
            Execute(OriginalSapObject, "Update");
        }

        public void Delete(BaseLayer.EnhancedDiscountGroupParams pIEnhancedDiscountGroupParams)
        {
            SAPbobsCOM.EnhancedDiscountGroupParams _pienhanceddiscountgroupparams = (pIEnhancedDiscountGroupParams as EnhancedDiscountGroupParamsSap).OriginalSapObject;
            enhanceddiscountgroupsservice.Delete(_pienhanceddiscountgroupparams);
            Execute(OriginalSapObject, "Delete");
        }

        public BaseLayer.EnhancedDiscountGroupCollectionParams GetList()
        {
            dynamic ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(enhanceddiscountgroupsservice.GetList(), this);
            // Records a delegate that repeats GetList on whichever service object the field holds
            // at that time.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => { return enhanceddiscountgroupsservice.GetList(); }, NameMethod = "GetList" });
            Execute(OriginalSapObject, "GetList");
            return ret;
        }


        public override void DisposeImp()
        {
            // Releases the COM reference, then clears the field.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return enhanceddiscountgroupsservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Casts the new object; a non-null object of another type throws InvalidCastException,
            // while null is stored as is.
            enhanceddiscountgroupsservice = (SAPbobsCOM.EnhancedDiscountGroupsService)newObject;
        }
    }
}
