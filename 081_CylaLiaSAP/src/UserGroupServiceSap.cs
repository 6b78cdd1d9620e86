/*
 * Adapts a SAPbobsCOM.UserGroupService COM object to the UserGroupService interface by forwarding
 * each call to the held COM object. Wrapper arguments are unwrapped to their SAP objects through
 * OriginalSapObject. COM results are wrapped with Wrapper.Wrapper.GetWrapper, passing this service
 * as the second argument. Calls that return an object also add a DisposeDecriptor to the inherited
 * disposables collection, recording the result, a lambda that repeats the same SAP call, and the
 * method name. Each service call then ends with Execute on the underlying object and that name.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{

    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;

    /// <summary>
    /// The attribute pairs this class with the SAP COM type it wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.UserGroupService))]
    internal class UserGroupServiceSap : BaseCOMBridge, UserGroupService
    {
        /// <summary>
        /// This is the single COM reference that every forwarded call uses; DisposeImp releases and
        /// clears it, and SetOriginalSapObject replaces it.
        /// </summary>
        private global::SAPbobsCOM.UserGroupService usergroupservice;

        public global::SAPbobsCOM.UserGroupService OriginalSapObject
        {
            get
            {
                return usergroupservice;
            }
            private set
            {
                usergroupservice = value;
            }
        }

        public UserGroupServiceSap(global::SAPbobsCOM.UserGroupService __usergroupservice)
        {
            usergroupservice = __usergroupservice;
        }

        private string token;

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

        /// <summary>
        /// The interface enum value is converted to the SAP enum before the call, and the returned
        /// data interface is wrapped like other results.
        /// </summary>
        public object GetDataInterface(UserGroupServiceDataInterfaces enumMSDI)
        {
            return (Wrapper.Wrapper.GetWrapper(usergroupservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.UserGroupServiceDataInterfaces>(enumMSDI)), this));
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return (Wrapper.Wrapper.GetWrapper(usergroupservice.GetDataInterfaceFromXMLFile(bstrFileName), this));
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return (Wrapper.Wrapper.GetWrapper(usergroupservice.GetDataInterfaceFromXMLString(bstrXMLString), this));
        }

        public UserGroup GetUserGroup(UserGroupParams pIUserGroupParams)
        {
            // The `as` cast yields null for any argument that is not a UserGroupParamsSap, so
            // reading OriginalSapObject then throws NullReferenceException.
            global::SAPbobsCOM.UserGroupParams _piusergroupparams = (pIUserGroupParams as UserGroupParamsSap).OriginalSapObject;
            var _result = Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.UserGroup>((usergroupservice.GetUserGroup(_piusergroupparams)), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _result,
                GetOriginSAPValueMethod=()=> usergroupservice.GetUserGroup(_piusergroupparams)           
                ,NameMethod= "GetUserGroup"
            });
            // Execute runs only after the SAP call, wrapping and registration succeed; if the COM
            // call throws, nothing is registered and Execute is skipped.
            Execute(OriginalSapObject, "GetUserGroup");
            return (_result);
        }

        public UserGroupParams AddUserGroup(UserGroup pIUserGroup)
        {
            global::SAPbobsCOM.UserGroup _piusergroup = (pIUserGroup as UserGroupSap).OriginalSapObject;
            var _result = Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.UserGroupParams>((usergroupservice.AddUserGroup(_piusergroup)), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _result,
                GetOriginSAPValueMethod=()=> usergroupservice.AddUserGroup(_piusergroup)           
                ,NameMethod="AddUserGroup"
            });
            Execute(OriginalSapObject, "AddUserGroup");
            return (_result);
        }

        public void UpdateUserGroup(UserGroup pIUserGroup)
        {
            global::SAPbobsCOM.UserGroup _piusergroup = (pIUserGroup as UserGroupSap).OriginalSapObject;
            // Update and delete return nothing, so unlike the getters they add no
            // DisposeDecriptor.
            usergroupservice.UpdateUserGroup(_piusergroup);
            Execute(OriginalSapObject, "UpdateUserGroup");
        }

        public void DeleteUserGroup(UserGroupParams pIUserGroupParams)
        {
            global::SAPbobsCOM.UserGroupParams _piusergroupparams = (pIUserGroupParams as UserGroupParamsSap).OriginalSapObject;
            usergroupservice.DeleteUserGroup(_piusergroupparams);
            Execute(OriginalSapObject, "DeleteUserGroup");
        }

        public UserGroupsParams GetUserGroupList()
        {
            var _result = Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.UserGroupsParams>((usergroupservice.GetUserGroupList()), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _result,
                GetOriginSAPValueMethod=()=> usergroupservice.GetUserGroupList()           
                ,NameMethod="GetUserGroupList"
            });
            Execute(OriginalSapObject, "GetUserGroupList");
            return (_result);
        }

        public override void DisposeImp()
        {
            // The COM object is released before the field is cleared, so GetOriginalSapObject
            // returns null afterwards.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return usergroupservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment converts at run time; an object that is not a
            // SAPbobsCOM.UserGroupService throws a RuntimeBinderException here.
            usergroupservice = (dynamic)newObject;
        }


    }
}
