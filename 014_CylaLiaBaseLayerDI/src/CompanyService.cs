/*
 * Entry point for company-level services. GetDataInterface builds a data object for a
 * CompanyServiceDataInterfaces value, and GetBusinessService and GetGeneralService hand out
 * further services. Most data pairs follow a get-then-update path: fetch CompanyInfo, AdminInfo,
 * PathAdmin, a period or a finance period, change it, then pass the object back to its Update
 * method.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CompanyService : IDisposable, IBaseSap
    {

        /// <summary>
        /// Returns object, so the caller must cast it to the interface that matches the chosen enum
        /// value.
        /// </summary>
        object GetDataInterface(CompanyServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(String bstrFileName);
        object GetDataInterfaceFromXMLString(String bstrXMLString);
        object GetBusinessService(ServiceTypes enumServiceType);
        CompanyInfo GetCompanyInfo();
        void UpdateCompanyInfo(CompanyInfo pICompanyInfo);
        AdminInfo GetAdminInfo();
        void UpdateAdminInfo(AdminInfo pIAdminInfo);
        /// <summary>
        /// Returns a PeriodCategoryParams for the new period, the same type that GetPeriod and
        /// GetFinancePeriods take as their argument.
        /// </summary>
        PeriodCategoryParams CreatePeriod(PeriodCategory pIPeriodCategory);
        PeriodCategoryParamsCollection GetPeriods();
        PeriodCategory GetPeriod(PeriodCategoryParams pIPeriodCategoryParams);
        void UpdatePeriod(PeriodCategory pIPeriodCategory);
        FinancePeriods GetFinancePeriods(PeriodCategoryParams pIPeriodCategoryParams);
        FinancePeriod GetFinancePeriod(FinancePeriodParams pIFinancePeriodParams);
        void UpdateFinancePeriod(FinancePeriod pIFinancePeriod);
        PeriodCategoryParams CreatePeriodWithFinanceParams(PeriodCategory pIPeriodCategory, FinancePeriodParams pIFinancePeriodParams);
        FeatureStatusCollection GetFeaturesStatus();
        Blob GetBlob(BlobParams pIBlobParams);
        /// <summary>
        /// Blob transfer is keyed by a BlobParams; SetBlob also takes the Blob content itself.
        /// </summary>
        void SetBlob(BlobParams pIBlobParams, Blob pIBlob);
        PathAdmin GetPathAdmin();
        void UpdatePathAdmin(PathAdmin pIPathAdmin);
        GeneralService GetGeneralService(String sServiceCode);
        void UpdateUserLicense(UserLicenseParams pIUserLicenseParams);
        void LoadBlobFromFile(BlobParams pIBlobParams);
        void SaveBlobToFile(BlobParams pIBlobParams);
        bool IsUserLicensed(String bstrUserName, String bstrLicType);
        String GetServiceMetaData(ServiceTypes ServiceCode);
        RoundedData RoundDecimal(DecimalData pIDecimalData);
        ItemPriceReturnParams GetItemPrice(ItemPriceParams pIItemPriceParams);
        AdvancedGLAccountReturnParams GetAdvancedGLAccount(AdvancedGLAccountParams pIAdvancedGLAccountParams);
    }
}
