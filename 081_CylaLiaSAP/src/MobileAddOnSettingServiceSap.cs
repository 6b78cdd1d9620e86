/*
 * Wraps an SAPbobsCOM MobileAddOnSettingService COM object behind the CylaLia
 * MobileAddOnSettingService interface. Each call unwraps any CylaLia argument to its SAPbobsCOM
 * object, forwards it to the held service, and passes any returned COM object through
 * Wrapper.GetWrapper with this bridge as parent. The get, add and list methods also register a
 * dispose descriptor in the inherited disposables list. The get, add, update, delete and list
 * methods then pass their method name to Execute. DisposeImp releases the held COM reference, and
 * SetOriginalSapObject can replace it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.MobileAddOnSettingService))]
    internal class MobileAddOnSettingServiceSap : BaseCOMBridge, MobileAddOnSettingService
    {
        /// <summary>
        /// Every forwarding method reads this field, and DisposeImp sets it to null, so calls after
        /// disposal throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.MobileAddOnSettingService mobileaddonsettingservice;

        public SAPbobsCOM.MobileAddOnSettingService OriginalSapObject { get => mobileaddonsettingservice; private set => mobileaddonsettingservice = value; }

        public MobileAddOnSettingServiceSap(SAPbobsCOM.MobileAddOnSettingService __mobileaddonsettingservice)
        {
            this.mobileaddonsettingservice = __mobileaddonsettingservice;
        }
        /// <summary>
        /// Token is plain storage; no method in this class reads it.
        /// </summary>
        string token;
        public string Token { get => token; set => token = value; }

        /// <summary>
        /// Converts the CylaLia enum to the SAP enum with Wrapper.ConvertEnum, then wraps the
        /// returned data interface; unlike the setting methods, it registers no descriptor and does
        /// not call Execute.
        /// </summary>
        public object GetDataInterface(MobileAddOnSettingServiceDataInterfaces enumMSDI)
        {
            SAPbobsCOM.MobileAddOnSettingServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.MobileAddOnSettingServiceDataInterfaces>(enumMSDI);
            var result = (CylaLia.SAP.Wrapper.Wrapper.GetWrapper(mobileaddonsettingservice.GetDataInterface(_enummsdi), this));
            return result;
        }

        /// <summary>
        /// Wraps the interface built from the given file path, with no descriptor and no Execute
        /// call.
        /// </summary>
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            var result = (CylaLia.SAP.Wrapper.Wrapper.GetWrapper(mobileaddonsettingservice.GetDataInterfaceFromXMLFile(bstrFileName), this));
            return result;
        }

        /// <summary>
        /// Same as the file variant, but builds the interface from XML text.
        /// </summary>
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            var result = (CylaLia.SAP.Wrapper.Wrapper.GetWrapper(mobileaddonsettingservice.GetDataInterfaceFromXMLString(bstrXMLString), this));
            return result;
        }

        public MobileAddOnSetting GetMobileAddOnSetting(MobileAddOnSettingParams pIMobileAddOnSettingParams)
        {
            // The as cast yields null for a null argument or for any implementation other than
            // MobileAddOnSettingParamsSap, so reading OriginalSapObject then throws
            // NullReferenceException.
            SAPbobsCOM.MobileAddOnSettingParams _pimobileaddonsettingparams = (pIMobileAddOnSettingParams as MobileAddOnSettingParamsSap).OriginalSapObject;
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(mobileaddonsettingservice.GetMobileAddOnSetting(_pimobileaddonsettingparams), this);
            // The descriptor pairs the wrapper with a delegate that repeats the same COM call
            // using the captured, already unwrapped parameters, and labels it with the method
            // name.
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => mobileaddonsettingservice.GetMobileAddOnSetting(_pimobileaddonsettingparams),
                NameMethod = "GetMobileAddOnSetting"
            });
            // Runs only after the COM call and the registration have both succeeded, passing the
            // raw service and the method name.
            Execute(OriginalSapObject, "GetMobileAddOnSetting");
            return result;
        }

        public MobileAddOnSettingParams AddMobileAddOnSetting(MobileAddOnSetting pIMobileAddOnSetting)
        {
            // Same rule as the params cast: only a MobileAddOnSettingSap argument unwraps.
            SAPbobsCOM.MobileAddOnSetting _pimobileaddonsetting = (pIMobileAddOnSetting as MobileAddOnSettingSap).OriginalSapObject;
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(mobileaddonsettingservice.AddMobileAddOnSetting(_pimobileaddonsetting), this);
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => mobileaddonsettingservice.AddMobileAddOnSetting(_pimobileaddonsetting),
                NameMethod = "AddMobileAddOnSetting"
            }); ;
            Execute(OriginalSapObject, "AddMobileAddOnSetting");
            return result;
        }

        public void UpdateMobileAddOnSetting(MobileAddOnSetting pIMobileAddOnSetting)
        {
            SAPbobsCOM.MobileAddOnSetting _pimobileaddonsetting = (pIMobileAddOnSetting as MobileAddOnSettingSap).OriginalSapObject;
            // Update and delete return nothing, so they create no wrapper and no descriptor; only
            // the COM call and Execute run.
            mobileaddonsettingservice.UpdateMobileAddOnSetting(_pimobileaddonsetting);
            Execute(OriginalSapObject, "UpdateMobileAddOnSetting");
        }

        public void DeleteMobileAddOnSetting(MobileAddOnSettingParams pIMobileAddOnSettingParams)
        {
            SAPbobsCOM.MobileAddOnSettingParams _pimobileaddonsettingparams = (pIMobileAddOnSettingParams as MobileAddOnSettingParamsSap).OriginalSapObject;
            mobileaddonsettingservice.DeleteMobileAddOnSetting(_pimobileaddonsettingparams);
            Execute(OriginalSapObject, "DeleteMobileAddOnSetting");
        }

        public MobileAddOnSettingParamsCollection GetMobileAddOnSettingList()
        {
            // Takes no arguments, so the registered delegate simply repeats the parameterless list
            // call.
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(mobileaddonsettingservice.GetMobileAddOnSettingList(), this);
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => mobileaddonsettingservice.GetMobileAddOnSettingList(),
                NameMethod = "GetMobileAddOnSettingList"
            });
            Execute(OriginalSapObject, "GetMobileAddOnSettingList");
            return result;
        }
        public override void DisposeImp()
        {
            // Releases the COM reference before clearing the field, so the field must still hold
            // the object at this point.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return mobileaddonsettingservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime; an object that cannot convert to the SAP
            // service type throws here rather than at compile time.
            this.mobileaddonsettingservice = (dynamic)newObject;
        }
    }

}
