/*
 * Wraps a SAPbobsCOM report-layouts service COM object behind the program's own
 * ReportLayoutsService interface. Each call unwraps its wrapper arguments to their SAP objects,
 * forwards to the held COM service, then calls the inherited Execute with the method's name. Calls
 * that return SAP objects wrap the result and first add a descriptor to the inherited disposables
 * list, holding a lambda that repeats the same SAP call. DisposeImp releases the COM object and
 * clears the field, after which forwarding calls act on null.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ReportLayoutsService))]
    internal class ReportLayoutsServiceSap : BaseCOMBridge, ReportLayoutsService
    {
        /// <summary>
        /// The wrapped COM service; every forwarding method and both original-object accessors read
        /// this one field, and DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.ReportLayoutsService reportlayoutsservice;
        /// <summary>
        /// Backs only the Token property; nothing in this class reads it.
        /// </summary>
        private string token;
        public SAPbobsCOM.ReportLayoutsService OriginalSapObject { get { return reportlayoutsservice; } private set { reportlayoutsservice = value; } }
        /// <summary>
        /// Stores the COM object without a null check, so a null argument only shows up as a
        /// NullReferenceException on the first forwarded call.
        /// </summary>
        public ReportLayoutsServiceSap(SAPbobsCOM.ReportLayoutsService __reportlayoutsservice) { reportlayoutsservice = __reportlayoutsservice; }
        public string Token { get { return token; } set { token = value; } }
        /// <summary>
        /// Converts the wrapper enum to the SAP enum, then wraps the returned data interface
        /// untyped; unlike the typed getters below, nothing goes into disposables and Execute is
        /// not called.
        /// </summary>
        public Object GetDataInterface(ReportLayoutsServiceDataInterfaces enumMSDI) {
            
            return Wrapper.Wrapper.GetWrapper(reportlayoutsservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ReportLayoutsServiceDataInterfaces>(enumMSDI)), this);
        }
        /// <summary>
        /// This method and GetDataInterfaceFromXMLString pass their string straight to SAP and wrap
        /// the result the same untyped way.
        /// </summary>
        public Object GetDataInterfaceFromXMLFile(String bstrFileName) {
            
            return Wrapper.Wrapper.GetWrapper(reportlayoutsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public Object GetDataInterfaceFromXMLString(String bstrXMLString) {
            
            return Wrapper.Wrapper.GetWrapper(reportlayoutsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public void SetDefaultReport(DefaultReportParams ppIDefaultReportParams) {
            
            // The as-cast yields null for null or for any implementation other than
            // DefaultReportParamsSap, so reading OriginalSapObject then throws before SAP is
            // reached; every unwrap below follows this pattern.
            SAPbobsCOM.DefaultReportParams _ppidefaultreportparams = (ppIDefaultReportParams as DefaultReportParamsSap).OriginalSapObject;
            reportlayoutsservice.SetDefaultReport(_ppidefaultreportparams);
            // Execute runs only after the SAP call has returned, and receives this method's name.
            Execute(OriginalSapObject, "SetDefaultReport");
        }
        public DefaultReportParams GetDefaultReport(ReportParams pIReportParams) {
            
            SAPbobsCOM.ReportParams _pireportparams = (pIReportParams as ReportParamsSap).OriginalSapObject;
            dynamic bridge = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DefaultReportParams>(reportlayoutsservice.GetDefaultReport(_pireportparams), this);
            // The lambda reads the reportlayoutsservice field when it runs, not when it is built,
            // so if SetOriginalSapObject swaps the service it calls the new object with the same
            // captured params.
            disposables.Add(new DisposeDecriptor { BaseObject = bridge, GetOriginSAPValueMethod = () => reportlayoutsservice.GetDefaultReport(_pireportparams), NameMethod = "GetDefaultReport" });
            // The descriptor is already in disposables when Execute runs, and the same ordering
            // holds in each typed getter below.
            Execute(OriginalSapObject, "GetDefaultReport");
            return bridge;
        }
        /// <summary>
        /// The returned params wrapper is what DeleteReportLayout, GetReportLayout and
        /// DeleteReportLayoutAndMenu accept back, since they unwrap it as ReportLayoutParamsSap.
        /// </summary>
        public ReportLayoutParams AddReportLayout(ReportLayout pIReportLayout) {
            
            SAPbobsCOM.ReportLayout _pireportlayout = (pIReportLayout as ReportLayoutSap).OriginalSapObject;
            dynamic bridge = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportLayoutParams>(reportlayoutsservice.AddReportLayout(_pireportlayout), this);
            disposables.Add(new DisposeDecriptor { BaseObject = bridge, GetOriginSAPValueMethod = () => reportlayoutsservice.AddReportLayout(_pireportlayout), NameMethod = "AddReportLayout" });
            Execute(OriginalSapObject, "AddReportLayout");
            return bridge;
        }
        /// <summary>
        /// Void calls like this one forward and run Execute but add nothing to disposables.
        /// </summary>
        public void DeleteReportLayout(ReportLayoutParams pIReportLayoutParams) {
            
            SAPbobsCOM.ReportLayoutParams _pireportlayoutparams = (pIReportLayoutParams as ReportLayoutParamsSap).OriginalSapObject;
            reportlayoutsservice.DeleteReportLayout(_pireportlayoutparams);
            Execute(OriginalSapObject, "DeleteReportLayout");
        }
        public ReportLayout GetReportLayout(ReportLayoutParams pIReportLayoutParams) {
            
            SAPbobsCOM.ReportLayoutParams _pireportlayoutparams = (pIReportLayoutParams as ReportLayoutParamsSap).OriginalSapObject;
            dynamic bridge = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportLayout>(reportlayoutsservice.GetReportLayout(_pireportlayoutparams), this);
            disposables.Add(new DisposeDecriptor { BaseObject = bridge, GetOriginSAPValueMethod = () => reportlayoutsservice.GetReportLayout(_pireportlayoutparams), NameMethod = "GetReportLayout" });
            Execute(OriginalSapObject, "GetReportLayout");
            return bridge;
        }
        public ReportLayout GetDefaultReportLayout(ReportParams pIReportParams) {
            
            SAPbobsCOM.ReportParams _pireportparams = (pIReportParams as ReportParamsSap).OriginalSapObject;
            dynamic bridge = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportLayout>(reportlayoutsservice.GetDefaultReportLayout(_pireportparams), this);
            disposables.Add(new DisposeDecriptor { BaseObject = bridge, GetOriginSAPValueMethod = () => reportlayoutsservice.GetDefaultReportLayout(_pireportparams), NameMethod = "GetDefaultReportLayout" });
            Execute(OriginalSapObject, "GetDefaultReportLayout");
            return bridge;
        }
        /// <summary>
        /// Returns the plural ReportLayoutsParams type, which is separate from the
        /// ReportLayoutParams taken by GetReportLayout.
        /// </summary>
        public ReportLayoutsParams GetReportLayoutList(ReportParams pIReportParams) {
            
            SAPbobsCOM.ReportParams _pireportparams = (pIReportParams as ReportParamsSap).OriginalSapObject;
            dynamic bridge = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportLayoutsParams>(reportlayoutsservice.GetReportLayoutList(_pireportparams), this);
            disposables.Add(new DisposeDecriptor { BaseObject = bridge, GetOriginSAPValueMethod = () => reportlayoutsservice.GetReportLayoutList(_pireportparams), NameMethod = "GetReportLayoutList" });
            Execute(OriginalSapObject, "GetReportLayoutList");
            return bridge;
        }
        public void UpdateLanguageReport(ReportLayout ppIReportLayout) {
            
            SAPbobsCOM.ReportLayout _ppireportlayout = (ppIReportLayout as ReportLayoutSap).OriginalSapObject;
            reportlayoutsservice.UpdateLanguageReport(_ppireportlayout);
            Execute(OriginalSapObject, "UpdateLanguageReport");
        }
        public ReportLayoutParams AddReportLayoutToMenu(ReportLayout ppIReportLayout, String MenuID) {
            
            // MenuID is copied into a local that the lambda below captures along with the
            // unwrapped layout.
            String _menuid = MenuID;
            SAPbobsCOM.ReportLayout _ppireportlayout = (ppIReportLayout as ReportLayoutSap).OriginalSapObject;
            dynamic bridge = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportLayoutParams>(reportlayoutsservice.AddReportLayoutToMenu(_ppireportlayout, _menuid), this);
            disposables.Add(new DisposeDecriptor { BaseObject = bridge, GetOriginSAPValueMethod = () => reportlayoutsservice.AddReportLayoutToMenu(_ppireportlayout, _menuid), NameMethod = "AddReportLayoutToMenu" });
            Execute(OriginalSapObject, "AddReportLayoutToMenu");
            return bridge;
        }
        public void DeleteReportLayoutAndMenu(ReportLayoutParams ppIReportLayoutParams) {
            
            SAPbobsCOM.ReportLayoutParams _ppireportlayoutparams = (ppIReportLayoutParams as ReportLayoutParamsSap).OriginalSapObject;
            reportlayoutsservice.DeleteReportLayoutAndMenu(_ppireportlayoutparams);
            Execute(OriginalSapObject, "DeleteReportLayoutAndMenu");
        }
        /// <summary>
        /// Needs a ReportLayoutPrintParamsSap; any other implementation of the interface fails at
        /// the unwrap.
        /// </summary>
        public void Print(ReportLayoutPrintParams ppIReportLayoutPrintParams) {
            
            SAPbobsCOM.ReportLayoutPrintParams _ppireportlayoutprintparams = (ppIReportLayoutPrintParams as ReportLayoutPrintParamsSap).OriginalSapObject;
            reportlayoutsservice.Print(_ppireportlayoutprintparams);
            Execute(OriginalSapObject, "Print");
        }
        public void UpdatePrinterSettings(ReportLayout pIReportLayout) {
            
            SAPbobsCOM.ReportLayout _pireportlayout = (pIReportLayout as ReportLayoutSap).OriginalSapObject;
            reportlayoutsservice.UpdatePrinterSettings(_pireportlayout);
            Execute(OriginalSapObject, "UpdatePrinterSettings");
        }
        /// <summary>
        /// Releases the COM object through the shared Memory helper before clearing the field.
        /// </summary>
        public override void DisposeImp() {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, every forwarding method and any registered lambda dereference null.
            OriginalSapObject = null;
        }
        /// <summary>
        /// Returns the raw field, which is null once DisposeImp has run.
        /// </summary>
        public override object GetOriginalSapObject() {
            return reportlayoutsservice;
        }
        public override void SetOriginalSapObject(object newObject) {
            // The assignment goes through dynamic, so an object that cannot convert to
            // SAPbobsCOM.ReportLayoutsService fails here at runtime rather than at compile time.
            reportlayoutsservice = (dynamic)newObject;
        }
    }
}
