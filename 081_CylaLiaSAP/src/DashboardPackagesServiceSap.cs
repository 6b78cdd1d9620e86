/*
 * Adapts a SAPbobsCOM DashboardPackagesService to the CylaLia DashboardPackagesService interface
 * by forwarding each call to the held COM object. Arguments are unwrapped or enum-converted before
 * each call. COM results come back through Wrapper.GetWrapper with this bridge as owner. The COM
 * reference is set in the constructor, can be replaced through SetOriginalSapObject, and is
 * released and cleared by DisposeImp.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.DashboardPackagesService))]
    class DashboardPackagesServiceSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.DashboardPackagesService
    {
        private global::SAPbobsCOM.DashboardPackagesService dashboardpackagesservice;
        public global::SAPbobsCOM.DashboardPackagesService OriginalSapObject
        {
            get { return dashboardpackagesservice; }
            private set
            {
                dashboardpackagesservice = value;
            }
        }
        public DashboardPackagesServiceSap(SAPbobsCOM.DashboardPackagesService __dashboardpackagesservice) { dashboardpackagesservice = __dashboardpackagesservice; }
        string token;
        public string Token
        {
            get { return token; }
            set
            {
                token = value;
            }
        }
        /// <summary>
        /// ConvertEnum maps the CylaLia enum value to the SAPbobsCOM enum before the call, and the
        /// resulting data interface is returned wrapped but typed as object.
        /// </summary>
        public object GetDataInterface(global::CylaLia.BaseLayer.DI.DashboardPackagesServiceDataInterfaces enumMSDI) { return Wrapper.Wrapper.GetWrapper((this.dashboardpackagesservice).GetDataInterface(Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.DashboardPackagesServiceDataInterfaces>(enumMSDI)), this); }
        public object GetDataInterfaceFromXMLFile(string bstrFileName) { return Wrapper.Wrapper.GetWrapper((this.dashboardpackagesservice).GetDataInterfaceFromXMLFile(bstrFileName), this); }
        public object GetDataInterfaceFromXMLString(string bstrXMLString) { return Wrapper.Wrapper.GetWrapper((this.dashboardpackagesservice).GetDataInterfaceFromXMLString(bstrXMLString), this); }
        public CylaLia.BaseLayer.DI.DashboardPackageParams ImportDashboardPackage(CylaLia.BaseLayer.DI.DashboardPackageImportParams pIDashboardPackageImportParams)
        {
            // The argument must be the SAP-backed DashboardPackageImportParamsSap, because its COM
            // object is read straight after an as-cast.
            SAPbobsCOM.DashboardPackageImportParams _pidashboardpackageimportparams = (pIDashboardPackageImportParams as DashboardPackageImportParamsSap).OriginalSapObject;
            var retValue = Wrapper.Wrapper.GetWrapper((this.dashboardpackagesservice).ImportDashboardPackage(_pidashboardpackageimportparams), this);
            // The descriptor pairs the returned wrapper with a lambda that repeats the same import
            // using the same COM parameter, and it is added before Execute runs.
            disposables.Add(new DisposeDecriptor { BaseObject = retValue, GetOriginSAPValueMethod = () => { return (this.dashboardpackagesservice).ImportDashboardPackage(_pidashboardpackageimportparams); }, NameMethod = "ImportDashboardPackage" });
            { this.Execute(this.OriginalSapObject, "ImportDashboardPackage"); }
            return retValue;
        }
        public override void DisposeImp()
        {
            // Releases the held COM object and then clears the field, so GetOriginalSapObject
            // returns null afterwards.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.dashboardpackagesservice;
        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
            this.dashboardpackagesservice = newObject;
        }
    }
}
