/*
 * Forwards company-service calls to the SAP COM object in companyservice, handing it the unwrapped
 * SAP objects held by the wrapper arguments. Each method then calls Execute with OriginalSapObject
 * and its own name. Getters wrap the returned COM object and record it in disposables, along with
 * a lambda that repeats the original call.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class CompanyServiceSap : BaseCOMBridge, CompanyService
    {
        public void SetBlob(BlobParams pIBlobParams, Blob pIBlob)
        {
            // Arguments must be BlobParamsSap and BlobSap instances; any other implementation
            // makes the as cast yield null and the property access throw.
            var sapBlobParams = (pIBlobParams as BlobParamsSap).OriginalSapObject;
            var sapBlob = (pIBlob as BlobSap).OriginalSapObject;
            companyservice.SetBlob(sapBlobParams, sapBlob);
            Execute((OriginalSapObject), "SetBlob");
        }

        public PathAdmin GetPathAdmin()
        {
            var sapObject = companyservice.GetPathAdmin().GetWrapper<SAPbobsCOM.PathAdmin>(this);
            // The descriptor keeps the wrapper together with a way to fetch the underlying SAP
            // value again.
            disposables.Add(new DisposeDecriptor() { BaseObject = sapObject, GetOriginSAPValueMethod = () => companyservice.GetPathAdmin(), NameMethod = "GetPathAdmin" });
            Execute((OriginalSapObject), "GetPathAdmin");
            return (PathAdmin)sapObject;
        }

        public void UpdatePathAdmin(PathAdmin pIPathAdmin)
        {
            var sapPathAdmin = (pIPathAdmin as PathAdminSap).OriginalSapObject;
            companyservice.UpdatePathAdmin(sapPathAdmin);
            Execute((OriginalSapObject), "UpdatePathAdmin");
        }

        public GeneralService GetGeneralService(string sServiceCode)
        {
            var sapOldServiceCode = sServiceCode;
            var sapObject = companyservice.GetGeneralService(sServiceCode).GetWrapper<SAPbobsCOM.GeneralService>(this);
            // The lambda replays the lookup for the same captured service code.
            disposables.Add(new DisposeDecriptor() { BaseObject = sapObject, GetOriginSAPValueMethod = () => companyservice.GetGeneralService(sapOldServiceCode), NameMethod = "GetGeneralService" });
            Execute((OriginalSapObject), "GetGeneralService");
            return (GeneralService)sapObject;
        }

        public void UpdateUserLicense(UserLicenseParams pIUserLicenseParams)
        {
            // The same cast rule applies: only UserLicenseParamsSap arguments work here.
            var sapUserLicenseParams = (pIUserLicenseParams as UserLicenseParamsSap).OriginalSapObject;
            companyservice.UpdateUserLicense(sapUserLicenseParams);
            Execute((OriginalSapObject), "UpdateUserLicense");
        }


    }
}
