/*
 * Adapts a SAP Business One DI COM ReportTypesService to the
 * CylaLia.BaseLayer.DI.ReportTypesService interface. Each call unwraps CylaLia arguments to their
 * SAP objects, forwards them to the held COM object, wraps any result with this bridge as owner,
 * then passes the method name to the base Execute. Calls that return an object also record a
 * DisposeDecriptor in the base disposables list, with a delegate that repeats the same COM call.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ReportTypesService))]
    class ReportTypesServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ReportTypesService
    {
        SAPbobsCOM.ReportTypesService reporttypesservice;
        string token;

        public SAPbobsCOM.ReportTypesService OriginalSapObject { get => reporttypesservice; private set => reporttypesservice = value; }

        public ReportTypesServiceSap(SAPbobsCOM.ReportTypesService __reporttypesservice)
        {
            reporttypesservice = __reporttypesservice;
        }
        
        public string Token { get => token; set => token = value; }

        public object GetDataInterface(ReportTypesServiceDataInterfaces enumMSDI)
        {
            // ConvertEnum maps the CylaLia enum value to
            // SAPbobsCOM.ReportTypesServiceDataInterfaces before the call, and the returned data
            // interface is wrapped with this bridge as owner.
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(reporttypesservice.GetDataInterface(enumMSDI.ConvertEnum<SAPbobsCOM.ReportTypesServiceDataInterfaces>()), this);
            return result;
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(reporttypesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
            return result;
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(reporttypesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
            return result;
        }
        public CylaLia.BaseLayer.DI.ReportType GetReportType(CylaLia.BaseLayer.DI.ReportTypeParams pIReportTypeParams)
        {
            // The argument must be a ReportTypeSap: for any other implementation, or null, the
            // as-cast yields null and reading OriginalSapObject throws NullReferenceException
            // before the COM call.
            var _pireporttypeparams = ((pIReportTypeParams as ReportTypeParamsSap).OriginalSapObject);
            var result = reporttypesservice.GetReportType(_pireporttypeparams).GetWrapper(this);
            // The delegate reads the reporttypesservice field only when it is invoked, so after
            // SetOriginalSapObject swaps the object it repeats GetReportType on the new one with
            // the same captured parameters.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return reporttypesservice.GetReportType(_pireporttypeparams); }, NameMethod = "GetReportType" });
            Execute(OriginalSapObject, "GetReportType");
            return result;
        }
        public CylaLia.BaseLayer.DI.ReportTypeParams AddReportType(CylaLia.BaseLayer.DI.ReportType pIReportType)
        {
            var _pireporttype = ((pIReportType as ReportTypeSap).OriginalSapObject);
            var result = reporttypesservice.AddReportType(_pireporttype).GetWrapper(this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return reporttypesservice.AddReportType(_pireporttype); }, NameMethod = "AddReportType" });
            Execute(OriginalSapObject, "AddReportType");
            return result;
        }
        public void UpdateReportType(CylaLia.BaseLayer.DI.ReportType pIReportType)
        {
            var _pireporttype = ((pIReportType as ReportTypeSap).OriginalSapObject);
            // Update and delete return nothing, so no descriptor is recorded and only Execute
            // follows the COM call.
            reporttypesservice.UpdateReportType(_pireporttype);
            Execute(OriginalSapObject, "UpdateReportType");
        }
        public void DeleteReportType(CylaLia.BaseLayer.DI.ReportType pIReportType)
        {
            var _pireporttype = ((pIReportType as ReportTypeSap).OriginalSapObject);
            reporttypesservice.DeleteReportType(_pireporttype);
            Execute(OriginalSapObject, "DeleteReportType");
        }
        public CylaLia.BaseLayer.DI.ReportTypesParams GetReportTypeList()
        {
            var result = reporttypesservice.GetReportTypeList().GetWrapper(this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return reporttypesservice.GetReportTypeList(); }, NameMethod = "GetReportTypeList" });
            Execute(OriginalSapObject, "GetReportTypeList");
            return result;
        }

        public override void DisposeImp()
        {
            // Setting OriginalSapObject to null also clears reporttypesservice, so any later
            // service call throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var result = reporttypesservice;
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked at run time, so an object that is not a
            // SAPbobsCOM.ReportTypesService throws here, while null is stored as is.
            reporttypesservice = (dynamic)newObject;
        }


    }
}
