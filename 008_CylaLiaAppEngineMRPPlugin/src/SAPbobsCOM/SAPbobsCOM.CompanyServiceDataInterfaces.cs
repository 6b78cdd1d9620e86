/*
 * COM interop enum, identified by GUID and type identifier, whose members number from 0 and rise
 * by one in declaration order, so member order fixes the values.
 */
namespace SAPbobsCOM
{
	[System.Runtime.InteropServices.Guid("3ABEC889-E41B-4602-84C7-A3F2CBF75E03")]
	[System.Runtime.InteropServices.TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.CompanyServiceDataInterfaces")]
	public enum CompanyServiceDataInterfaces
	{
		csdiCompanyInfo = 0,
		csdiAdminInfo,
		csdiPeriodCategory,
		csdiPeriodCategoryParams,
		csdiFinancePeriod,
		csdiFinancePeriods,
		csdiFinancePeriodParams,
		csdiBlob,
		csdiBlobParams,
		csdiPathAdmin,
		csdiUserLicenseParams,
		csdiDecimalData,
		csdiItemPriceParams,
		csdiItemPriceReturnParams,
		csdiAdvancedGLAccountParams,
		csdiAdvancedGLAccountReturnParams
	}
}
