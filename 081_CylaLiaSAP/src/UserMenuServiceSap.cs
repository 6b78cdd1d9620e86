/*
 * Exposes an SAPbobsCOM user menu service through the UserMenuService interface by forwarding each
 * call to the held COM object. Wrapper arguments are unwrapped to their SAP objects before the
 * call, and returned COM objects are wrapped by Wrapper.GetWrapper with this instance as parent.
 * The two menu-reading methods also record a descriptor in disposables, and each menu method
 * finishes by calling Execute with its own name.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UserMenuService))]
    internal class UserMenuServiceSap : BaseCOMBridge, UserMenuService, IBaseSap
    {
        /// <summary>
        /// Every forwarding call goes through this field; after DisposeImp sets it to null, further
        /// calls throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.UserMenuService usermenuservice;
        public SAPbobsCOM.UserMenuService OriginalSapObject { get { return usermenuservice; }
            private set
            {                usermenuservice = value;
            } }
        public UserMenuServiceSap(SAPbobsCOM.UserMenuService __usermenuservice)
        {
            usermenuservice = __usermenuservice;
        }
        string token;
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
        public object GetDataInterface(UserMenuServiceDataInterfaces enumMSDI)
        {
            // The interface enum is converted to the SAP enum first, since the COM method only
            // accepts its own enum type.
            SAPbobsCOM.UserMenuServiceDataInterfaces enumMSDI1 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.UserMenuServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(usermenuservice.GetDataInterface(enumMSDI1), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(usermenuservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(usermenuservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public UserMenuItems GetUserMenu(UserMenuParams pIUserMenuParams)
        {
            // The as cast yields null for any implementation other than UserMenuParamsSap, so such
            // an argument throws NullReferenceException on this line.
            SAPbobsCOM.UserMenuParams _piusermenuparams = (pIUserMenuParams as UserMenuParamsSap).OriginalSapObject;
            var obj = Wrapper.Wrapper.GetWrapper(usermenuservice.GetUserMenu(_piusermenuparams), this);
            // The descriptor's lambda repeats the same COM call with the captured unwrapped
            // parameters, tagged by NameMethod, so the SAP value behind obj can be fetched again.
            disposables.Add(new BaseCom.DisposeDecriptor
            {
                BaseObject = obj,
                GetOriginSAPValueMethod = () => usermenuservice.GetUserMenu(_piusermenuparams),
                NameMethod = "GetUserMenu"
            });
            // Execute runs only after the COM call succeeded and the descriptor was added; an
            // exception from SAP skips both.
            Execute(OriginalSapObject, "GetUserMenu");
            return obj;
        }

        public void UpdateUserMenu(UserMenuParams pIUserMenuParams, UserMenuItems pIUserMenuItems)
        {
            SAPbobsCOM.UserMenuParams _piusermenuparams = (pIUserMenuParams as UserMenuParamsSap).OriginalSapObject;
            // Both arguments must be the SAP-backed wrapper types, or the null from as makes the
            // forwarding call fail.
            SAPbobsCOM.UserMenuItems _piusermenuitems = (pIUserMenuItems as UserMenuItemsSap).OriginalSapObject;
            usermenuservice.UpdateUserMenu(_piusermenuparams, _piusermenuitems);
            Execute(OriginalSapObject, "UpdateUserMenu");
        }

        public UserMenuItems GetCurrentUserMenu()
        {
            var obj = Wrapper.Wrapper.GetWrapper(usermenuservice.GetCurrentUserMenu(), this);
            disposables.Add(new BaseCom.DisposeDecriptor
            {
                BaseObject = obj,
                GetOriginSAPValueMethod = () => usermenuservice.GetCurrentUserMenu(),
                NameMethod = "GetCurrentUserMenu"
            });
            Execute(OriginalSapObject, "GetCurrentUserMenu");
            return obj;
        }

        public void UpdateCurrentUserMenu(UserMenuItems pIUserMenuItems)
        {
            SAPbobsCOM.UserMenuItems _piusermenuitems = (pIUserMenuItems as UserMenuItemsSap).OriginalSapObject;
            usermenuservice.UpdateCurrentUserMenu(_piusermenuitems);
            Execute(OriginalSapObject, "UpdateCurrentUserMenu");
        }

        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, so the object is not left
            // referenced after disposal.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return usermenuservice;
        }

        /// <summary>
        /// Assigning from dynamic checks the type only at runtime, so an incompatible object throws
        /// here instead of at compile time.
        /// </summary>
        public override void SetOriginalSapObject(dynamic newObject)
        {
            usermenuservice = newObject;
        }
    }
}
