/*
 * Forwards company-service calls to the SAP COM companyservice object, wrapping returned COM
 * objects with Wrapper.GetWrapper using this as owner, and unwrapping wrapper arguments back to
 * their SAP objects. GetCompanyInfo and UpdateCompanyInfo then pass OriginalSapObject and the
 * method name to Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class CompanyServiceSap : BaseCOMBridge, CompanyService
    {
        [Log()]
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(companyservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        [Log()]
        public object GetBusinessService(ServiceTypes enumServiceType)
        {
            // The wrapper-side enum is converted to SAPbobsCOM.ServiceTypes before the COM call.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(companyservice.GetBusinessService(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ServiceTypes>(enumServiceType)), this);
        }

        [Log()]
        public CompanyInfo GetCompanyInfo()
        {
            var returnValue = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CompanyInfo>(companyservice.GetCompanyInfo(), this);
           
            // The lambda calls GetCompanyInfo on the COM object again, so the descriptor can fetch
            // the origin SAP value anew.
            disposables.Add(new DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => { return companyservice.GetCompanyInfo(); }, NameMethod = "GetCompanyInfo" });
            Execute(OriginalSapObject, "GetCompanyInfo");
            return returnValue;
        }

        [Log()]
        public void UpdateCompanyInfo(CompanyInfo pICompanyInfo)
        {
            // Anything other than a CompanyInfoSap, including null, makes the as-cast yield null
            // and this line throw NullReferenceException.
            var arg0 = (pICompanyInfo as CompanyInfoSap).OriginalSapObject;
            companyservice.UpdateCompanyInfo(arg0);
            Execute(OriginalSapObject, "UpdateCompanyInfo");
        }

    }
}
