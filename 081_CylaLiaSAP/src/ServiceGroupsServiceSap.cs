/*
 * Adapts an SAPbobsCOM ServiceGroupsService COM object to the
 * CylaLia.BaseLayer.DI.ServiceGroupsService interface. The add, update, delete and get methods
 * unwrap each CylaLia argument to its SAP object through OriginalSapObject and call the COM
 * service. They then call the inherited Execute with the raw service and the method name. Returned
 * COM objects are wrapped by Wrapper.GetWrapper with this instance as parent. Results of add and
 * get calls are also recorded in the inherited disposables list. DisposeImp releases the held COM
 * object.
 */
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using System;
using CB = CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [CB.Wraps(WrapperType = typeof(SAPbobsCOM.ServiceGroupsService))]
    
    internal class ServiceGroupsServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceGroupsService
    {
        #region Private or Internal members

        private SAPbobsCOM.ServiceGroupsService servicegroupsservice;
        /// <summary>
        /// Only stored and returned by the Token property; no method here reads it.
        /// </summary>
        private System.String token;
        #endregion

        #region ServiceGroupsService Members
    public SAPbobsCOM.ServiceGroupsService OriginalSapObject { get { return servicegroupsservice; } private set { servicegroupsservice = value; } }

    public ServiceGroupsServiceSap(SAPbobsCOM.ServiceGroupsService __servicegroupsservice)
    {  servicegroupsservice = __servicegroupsservice; }
    public System.String Token { get { return token; } set { token = value; } }
    /// <summary>
    /// The CylaLia enum is converted to its SAP counterpart before the COM call. The wrapped result
    /// is neither added to disposables nor followed by Execute.
    /// </summary>
    public System.Object GetDataInterface(CylaLia.BaseLayer.DI.ServiceGroupsServiceDataInterfaces enumMSDI)
    {          
        var val = CB.Wrapper.ConvertEnum<SAPbobsCOM.ServiceGroupsServiceDataInterfaces>(enumMSDI);
        var val1 = servicegroupsservice.GetDataInterface(val);
        return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(val1,this); 
    }
    /// <summary>
    /// Passes the file name straight to the COM service and wraps whatever object it returns.
    /// </summary>
    public System.Object GetDataInterfaceFromXMLFile(System.String bstrFileName)
    {          
        var val1 = servicegroupsservice.GetDataInterfaceFromXMLFile(bstrFileName);
        return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(val1,this); 
    }
    public System.Object GetDataInterfaceFromXMLString(System.String bstrXMLString)
    {          
        var val1 = servicegroupsservice.GetDataInterfaceFromXMLString(bstrXMLString);
        return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(val1,this); 
    }
    public CylaLia.BaseLayer.DI.ServiceGroupParams AddServiceGroup(CylaLia.BaseLayer.DI.ServiceGroup pIServiceGroup)
    {
        // The "as" cast yields null for any argument that is not a ServiceGroupSap, so reading
        // OriginalSapObject then throws a NullReferenceException before SAP is called.
        SAPbobsCOM.ServiceGroup _piservicegroup = (pIServiceGroup as ServiceGroupSap).OriginalSapObject; 
        var val = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceGroupParams>(servicegroupsservice.AddServiceGroup(_piservicegroup),this); 
        // The descriptor keeps the wrapper, the method name and a lambda that repeats the same SAP
        // call. Invoking the lambda issues a second AddServiceGroup on the service.
        disposables.Add(new DisposeDecriptor() { BaseObject = val, GetOriginSAPValueMethod = () => { return servicegroupsservice.AddServiceGroup(_piservicegroup); }, NameMethod = "AddServiceGroup" });
        // Runs after the COM call has returned, so it sees the service after the add.
        Execute(OriginalSapObject, "AddServiceGroup");
        return val;
    }
    public void UpdateServiceGroup(CylaLia.BaseLayer.DI.ServiceGroup pIServiceGroup)
    {
        SAPbobsCOM.ServiceGroup _piservicegroup = (pIServiceGroup as ServiceGroupSap).OriginalSapObject; 
        // No result comes back, so nothing is wrapped or added to disposables.
        servicegroupsservice.UpdateServiceGroup(_piservicegroup);
        Execute(OriginalSapObject, "UpdateServiceGroup");
    }
    public void DeleteServiceGroup(CylaLia.BaseLayer.DI.ServiceGroupParams pIServiceGroupParams)
    {
        SAPbobsCOM.ServiceGroupParams _piservicegroupparams = (pIServiceGroupParams as ServiceGroupParamsSap).OriginalSapObject; 
        servicegroupsservice.DeleteServiceGroup(_piservicegroupparams);
        Execute(OriginalSapObject, "DeleteServiceGroup");
    }
    public CylaLia.BaseLayer.DI.ServiceGroup GetServiceGroup(CylaLia.BaseLayer.DI.ServiceGroupParams pIServiceGroupParams)
    {
        SAPbobsCOM.ServiceGroupParams _piservicegroupparams = (pIServiceGroupParams as ServiceGroupParamsSap).OriginalSapObject; 
        var val = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceGroup>(servicegroupsservice.GetServiceGroup(_piservicegroupparams),this); 
        // The lambda captures the unwrapped params object, so a later call reads the group with
        // those same params.
        disposables.Add(new DisposeDecriptor() { BaseObject = val, GetOriginSAPValueMethod = () => { return servicegroupsservice.GetServiceGroup(_piservicegroupparams); }, NameMethod = "GetServiceGroup" });
        Execute(OriginalSapObject, "GetServiceGroup");
        return val;
    }
    public CylaLia.BaseLayer.DI.ServiceGroupsParams GetServiceGroupList()
    {
        var val = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceGroupsParams>(servicegroupsservice.GetServiceGroupList(),this); 
        disposables.Add(new DisposeDecriptor() { BaseObject = val, GetOriginSAPValueMethod = () => { return servicegroupsservice.GetServiceGroupList(); }, NameMethod = "GetServiceGroupList" });
        Execute(OriginalSapObject, "GetServiceGroupList");
        return val;
    }
    #region IDisposable Members

    /// <summary>
    /// Releases the COM object first, then clears the field through the private setter so later
    /// access finds null rather than a released object.
    /// </summary>
    public override void DisposeImp()
    {
        CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
        OriginalSapObject = null;
    }


    #endregion

    #region IBaseSap Members

    public override object GetOriginalSapObject()
    {
        return servicegroupsservice;
    }

    /// <summary>
    /// Throws an InvalidCastException when newObject is not a ServiceGroupsService. A null
    /// newObject is accepted and clears the field.
    /// </summary>
    public override void SetOriginalSapObject(object newObject)
    {
        servicegroupsservice = (SAPbobsCOM.ServiceGroupsService)newObject;
    }
    #endregion

        #endregion
    }
}
