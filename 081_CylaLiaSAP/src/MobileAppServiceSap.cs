/*
 * Adapts an SAPbobsCOM.MobileAppService COM object to the MobileAppService interface by holding it
 * and forwarding each call to it. Wrapper arguments are unwrapped to their SAP objects through
 * OriginalSapObject, and SAP results are wrapped again through Wrapper.GetWrapper with this bridge
 * passed as owner. Every Get method other than the three GetDataInterface ones follows one order:
 * call SAP, wrap the result, add a DisposeDecriptor to the inherited disposables list, then call
 * Execute with the method name. Update methods call SAP and then Execute. The overrides at the end
 * give the base class access to the held COM object and release it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute ties this class to SAPbobsCOM.MobileAppService, and the class-level
    /// detailed Log attribute applies PostSharp logging to its members unless a member opts out, as
    /// Token does below.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.MobileAppService))]
    [PostSharp.Patterns.Diagnostics.Log("detailed")]
    class MobileAppServiceSap : BaseCOMBridge, MobileAppService
    {
        /// <summary>
        /// Every forwarding call and every re-invocation lambda reads this field when it runs, not
        /// when it was created, so replacing it through SetOriginalSapObject redirects later calls
        /// too.
        /// </summary>
        private SAPbobsCOM.MobileAppService mobileappservice;


        /// <summary>
        /// The private setter lets DisposeImp clear the field; other bridges read their own
        /// OriginalSapObject in the same way this class reads it from arguments.
        /// </summary>
        public SAPbobsCOM.MobileAppService OriginalSapObject { get => mobileappservice; private set => mobileappservice = value; }
        /// <summary>
        /// The object is stored as given with no check; a null here surfaces only when a method
        /// later dereferences it.
        /// </summary>
        public MobileAppServiceSap(SAPbobsCOM.MobileAppService __mobileappservice)
        {
            mobileappservice = __mobileappservice;
        }


        /// <summary>
        /// Excluded from the class-level logging, so its value is not written by the detailed Log
        /// aspect.
        /// </summary>
        [PostSharp.Patterns.Diagnostics.Log(AttributeExclude = true)]
        public string Token { get; set; }
        /// <summary>
        /// The wrapper enum is converted to the SAP enum before the call; unlike the typed getters,
        /// no descriptor is registered and Execute is not called.
        /// </summary>
        public object GetDataInterface(MobileAppServiceDataInterfaces enumMSDI)
        {
            return Wrapper.Wrapper.GetWrapper(mobileappservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.MobileAppServiceDataInterfaces>(enumMSDI)), this);
        }
        /// <summary>
        /// The file name goes to SAP unchanged, and the untyped result is wrapped and returned as
        /// object.
        /// </summary>
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(mobileappservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        /// <summary>
        /// Same as the file variant, but SAP parses the XML text passed directly.
        /// </summary>
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(mobileappservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public TechnicianSchedulingsCollection GetTechnicianSchedulings(TechnicianSchedulingsParams pITechnicianSchedulingsParams)
        {
            // The argument must be a TechnicianSchedulingsParamsSap; any other implementation or
            // null makes the as cast yield null and the member access throw NullReferenceException
            // before SAP is called.
            var _pitechnicianschedulingsparams = (pITechnicianSchedulingsParams as TechnicianSchedulingsParamsSap).OriginalSapObject;
            var retVal = Wrapper.Wrapper.GetWrapper(mobileappservice.GetTechnicianSchedulings(_pitechnicianschedulingsparams), this);
            // The lambda captures the unwrapped parameter, so running it repeats the same SAP
            // request and yields a fresh SAP object for the returned wrapper.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = retVal,
                GetOriginSAPValueMethod = () => { return mobileappservice.GetTechnicianSchedulings(_pitechnicianschedulingsparams); },
                NameMethod = "GetTechnicianSchedulings"
            });
            // Reached only if the SAP call and the registration above did not throw, so Execute
            // always follows a completed request.
            Execute(OriginalSapObject, "GetTechnicianSchedulings");
            return retVal;
        }
        public EmployeeFullNamesParamsCollection GetEmployeeFullNames(EmployeeFullNamesParamsCollection pEmployeeFullNamesParamsCollection)
        {
            // The collection is both the input and the result type; the returned wrapper wraps
            // whatever SAP returns, not the argument.
            var _pemployeefullnamesparamscollection = (pEmployeeFullNamesParamsCollection as EmployeeFullNamesParamsCollectionSap).OriginalSapObject;
            var retVal = Wrapper.Wrapper.GetWrapper(mobileappservice.GetEmployeeFullNames(_pemployeefullnamesparamscollection), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = retVal,
                GetOriginSAPValueMethod = () => { return mobileappservice.GetEmployeeFullNames(_pemployeefullnamesparamscollection); },
                NameMethod = "GetEmployeeFullNames"
            });
            Execute(OriginalSapObject, "GetEmployeeFullNames");
            return retVal;
        }
        public TechnicianSettings GetTechnicianSettings(TechnicianSettingsParams pTechnicianSettingsParams)
        {
            var _ptechniciansettingsparams = (pTechnicianSettingsParams as TechnicianSettingsParamsSap).OriginalSapObject;
            // Same unwrap, call, register and Execute order as GetTechnicianSchedulings; only the
            // SAP method and its parameter type differ.
            var retVal = Wrapper.Wrapper.GetWrapper(mobileappservice.GetTechnicianSettings(_ptechniciansettingsparams), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = retVal,
                GetOriginSAPValueMethod = () => { return mobileappservice.GetTechnicianSettings(_ptechniciansettingsparams); },
                NameMethod = "GetTechnicianSettings"
            });
            Execute(OriginalSapObject, "GetTechnicianSettings");
            return retVal;
        }
        public void UpdateTechnicianSettings(TechnicianSettings ppTechnicianSettings)
        {
            // Update methods return nothing, so no descriptor is registered; the SAP update runs
            // before Execute.
            var p = (ppTechnicianSettings as TechnicianSettingsSap).OriginalSapObject;
            mobileappservice.UpdateTechnicianSettings(p);
            Execute(OriginalSapObject, "UpdateTechnicianSettings");
        }
        public TechnicianSettingsGroup GetTechnicianSettingsGroup(TechnicianSettingsGroupParams pTechnicianSettingsGroupParams)
        {
            // Must be a TechnicianSettingsGroupParamsSap, with the same NullReferenceException on
            // any other argument.
            var _ptechniciansettingsgroupparams = (pTechnicianSettingsGroupParams as TechnicianSettingsGroupParamsSap).OriginalSapObject;
            var retVal = Wrapper.Wrapper.GetWrapper(mobileappservice.GetTechnicianSettingsGroup(_ptechniciansettingsgroupparams), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = retVal,
                GetOriginSAPValueMethod = () => { return mobileappservice.GetTechnicianSettingsGroup(_ptechniciansettingsgroupparams); },
                NameMethod = "GetTechnicianSettingsGroup"
            });
            Execute(OriginalSapObject, "GetTechnicianSettingsGroup");
            return retVal;
        }
        public void UpdateTechnicianSettingsGroup(TechnicianSettingsGroup pTechnicianSettingsGroup)
        {
            // Must be a TechnicianSettingsGroupSap, normally one obtained from
            // GetTechnicianSettingsGroup.
            var p = (pTechnicianSettingsGroup as TechnicianSettingsGroupSap).OriginalSapObject;
            mobileappservice.UpdateTechnicianSettingsGroup(p);
            Execute(OriginalSapObject, "UpdateTechnicianSettingsGroup");
        }
        public ServiceAppReport GetServiceAppReport(ServiceAppReportParams pServiceAppReportParams)
        {
            // The same params type also drives GetServiceAppReportContent and
            // UpdateServiceAppReportContent.
            var _pserviceappreportparams = (pServiceAppReportParams as ServiceAppReportParamsSap).OriginalSapObject;
            var retVal = Wrapper.Wrapper.GetWrapper(mobileappservice.GetServiceAppReport(_pserviceappreportparams), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = retVal,
                GetOriginSAPValueMethod = () => { return mobileappservice.GetServiceAppReport(_pserviceappreportparams); },
                NameMethod = "GetServiceAppReport"
            });
            Execute(OriginalSapObject, "GetServiceAppReport");
            return retVal;
        }
        public void UpdateServiceAppReport(ServiceAppReport pServiceAppReport)
        {
            var p = (pServiceAppReport as ServiceAppReportSap).OriginalSapObject;
            mobileappservice.UpdateServiceAppReport(p);
            Execute(OriginalSapObject, "UpdateServiceAppReport");
        }
        public ServiceAppReportContent GetServiceAppReportContent(ServiceAppReportParams pServiceAppReportParams)
        {
            var _pserviceappreportparams = (pServiceAppReportParams as ServiceAppReportParamsSap).OriginalSapObject;
            var retVal = Wrapper.Wrapper.GetWrapper(mobileappservice.GetServiceAppReportContent(_pserviceappreportparams), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = retVal,
                GetOriginSAPValueMethod = () => { return mobileappservice.GetServiceAppReportContent(_pserviceappreportparams); },
                NameMethod = "GetServiceAppReportContent"
            });
            Execute(OriginalSapObject, "GetServiceAppReportContent");
            return retVal;
        }
        public void UpdateServiceAppReportContent(ServiceAppReportParams pServiceAppReportParams, ServiceAppReportContent pServiceAppReportContent)
        {
            // The params argument is cast first, so a wrong params type throws before the content
            // argument is examined.
            var p = (pServiceAppReportParams as ServiceAppReportParamsSap).OriginalSapObject;
            var pContent = (pServiceAppReportContent as ServiceAppReportContentSap).OriginalSapObject;
            // Both unwrapped SAP objects are passed together; Execute runs only after SAP accepts
            // them.
            mobileappservice.UpdateServiceAppReportContent(p, pContent);
            Execute(OriginalSapObject, "UpdateServiceAppReportContent");
        }
        public DppChangeParams GetDppChangeParams(DppChangeParams pDppChangeParams)
        {
            // The result is a new wrapper around the object SAP returns, separate from the
            // argument even though both share the DppChangeParams type.
            var _pdppchangeparams = (pDppChangeParams as DppChangeParamsSap).OriginalSapObject;
            var retVal = Wrapper.Wrapper.GetWrapper(mobileappservice.GetDppChangeParams(_pdppchangeparams), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = retVal,
                GetOriginSAPValueMethod = () => { return mobileappservice.GetDppChangeParams(_pdppchangeparams); },
                NameMethod = "GetDppChangeParams"
            });
            Execute(OriginalSapObject, "GetDppChangeParams");
            return retVal;
        }
        public MobileServerDateTime GetCurrentServerDateTime()
        {
            // With no parameter, the lambda below captures only this instance and reads the field
            // when invoked.
            var retVal = Wrapper.Wrapper.GetWrapper(mobileappservice.GetCurrentServerDateTime(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = retVal,
                GetOriginSAPValueMethod = () => { return mobileappservice.GetCurrentServerDateTime(); },
                NameMethod = "GetCurrentServerDateTime"
            });
            Execute(OriginalSapObject, "GetCurrentServerDateTime");
            return retVal;
        }
        public SalesAppSetting GetSalesAppSetting(SalesAppSettingParams pSalesAppSettingParams)
        {
            var _psalesappsettingparams = (pSalesAppSettingParams as SalesAppSettingParamsSap).OriginalSapObject;
            // The argument must be a SalesAppSettingParamsSap; the result pairs with
            // UpdateSalesAppSetting below.
            var retVal = Wrapper.Wrapper.GetWrapper(mobileappservice.GetSalesAppSetting(_psalesappsettingparams), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = retVal,
                GetOriginSAPValueMethod = () => { return mobileappservice.GetSalesAppSetting(_psalesappsettingparams); },
                NameMethod = "GetSalesAppSetting"
            });
            Execute(OriginalSapObject, "GetSalesAppSetting");
            return retVal;
        }
        public void UpdateSalesAppSetting(SalesAppSetting pSalesAppSetting)
        {
            // The same NullReferenceException applies if the setting did not come from this
            // wrapper layer.
            var p = (pSalesAppSetting as SalesAppSettingSap).OriginalSapObject;
            mobileappservice.UpdateSalesAppSetting(p);
            Execute(OriginalSapObject, "UpdateSalesAppSetting");
        }
        public override void DisposeImp()
        {
            // The COM object is released first and the field is cleared after, so
            // GetOriginalSapObject returns null from then on and any later forwarding call
            // dereferences null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            // Returns the field directly; after DisposeImp this is null.
            return mobileappservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so conversion to SAPbobsCOM.MobileAppService is
            // checked at run time and fails here if the object does not convert.
            mobileappservice = (dynamic)newObject;
        }
    }

}
