/*
 * Forwards table-list, system-permission and EWA parameter calls to the underlying sbobob object.
 * The two recordset methods wrap the SAP result through Wrapper.GetWrapper and add a
 * DisposeDecriptor to disposables. That descriptor holds the wrapper, a lambda that repeats the
 * same SAP call, and the method name. Each method finishes by passing OriginalSapObject and its
 * own name to Execute, after the SAP call has returned.
 */
using CylaLia.SAP.BaseCom;
using System;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class SBObobSap : BaseCOMBridge, BaseLayer.DI.SBObob
    {
        public BaseLayer.DI.Recordset GetTableList()
        {
            string methodName = "GetTableList";
            // The wrapper is created with this object as its second argument, and is the value the
            // caller receives.
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<Recordset>(sbobob.GetTableList(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = new Func<object>(() => sbobob.GetTableList()),
                NameMethod = methodName
            });
            Execute(OriginalSapObject, methodName);
            return wrapper;
        }

        public BaseLayer.DI.Recordset GetSystemPermission(string UserName, string PermissionID)
        {
            // The lambda below captures these copies, so it repeats the query with the same user
            // and permission ID.
            string __local_UserName = UserName;
            string __local_PermissionID = PermissionID;
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<Recordset>(sbobob.GetSystemPermission(__local_UserName, __local_PermissionID), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = wrapper,
                GetOriginSAPValueMethod = new Func<object>(() => sbobob.GetSystemPermission(__local_UserName, __local_PermissionID)),
                NameMethod = "GetSystemPermission"
            });
            Execute(OriginalSapObject, "GetSystemPermission");
            return wrapper;
        }

        public void SetSystemPermission(string UserName, string PermissionID, int Permission)
        {
            string __local_UserName = UserName;
            string __local_PermissionID = PermissionID;
            int __local_Permission = Permission;
            // The permission value is passed to SAP unchanged.
            sbobob.SetSystemPermission(__local_UserName, __local_PermissionID, __local_Permission);
            Execute(OriginalSapObject,
                "SetSystemPermission");
        }

        public void GetEwaParameters(string bstrKey, out string pbstrRsltEwaUserName, out string pbstrRsltEwaPassword)
        {
            string __local_bstrKey = bstrKey;
            string __local_pbstrRsltEwaUserName;
            string __local_pbstrRsltEwaPassword;
            sbobob.GetEwaParameters(__local_bstrKey, out __local_pbstrRsltEwaUserName, out __local_pbstrRsltEwaPassword);
            // The SAP results are copied to the caller's out parameters before Execute runs.
            pbstrRsltEwaUserName = __local_pbstrRsltEwaUserName;
            pbstrRsltEwaPassword = __local_pbstrRsltEwaPassword;
            Execute(OriginalSapObject, "GetEwaParameters");
        }

        public void PutEwaParameters(string bstrKey, string bstrEwaUserName, string bstrEwaPassword)
        {
            string __local_bstrKey = bstrKey;
            string __local_bstrEwaUserName = bstrEwaUserName;
            string __local_bstrEwaPassword = bstrEwaPassword;
            sbobob.PutEwaParameters(__local_bstrKey, __local_bstrEwaUserName, __local_bstrEwaPassword);
            Execute(OriginalSapObject, "PutEwaParameters");
        }
    }
}
