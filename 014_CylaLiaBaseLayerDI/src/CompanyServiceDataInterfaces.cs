/*
 * Selector for CompanyService.GetDataInterface, numbered 0 to 15 without gaps; each name without
 * its prefix matches an interface used in CompanyService signatures.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum CompanyServiceDataInterfaces
    {
        csdiCompanyInfo = 0,
        csdiAdminInfo = 1,
        csdiPeriodCategory = 2,
        csdiPeriodCategoryParams = 3,
        csdiFinancePeriod = 4,
        csdiFinancePeriods = 5,
        csdiFinancePeriodParams = 6,
        csdiBlob = 7,
        csdiBlobParams = 8,
        csdiPathAdmin = 9,
        csdiUserLicenseParams = 10,
        csdiDecimalData = 11,
        csdiItemPriceParams = 12,
        csdiItemPriceReturnParams = 13,
        csdiAdvancedGLAccountParams = 14,
        csdiAdvancedGLAccountReturnParams = 15,
    }
}
