/*
 * Embedded COM interop enum listing the sixteen data interface kinds of the company service; a
 * caller passes one to choose which data object to work with.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// The values are positional, from csdiCompanyInfo at 0 to csdiAdvancedGLAccountReturnParams at
    /// 15.
    /// </summary>
    [Guid("3ABEC889-E41B-4602-84C7-A3F2CBF75E03"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.CompanyServiceDataInterfaces")]
    public enum CompanyServiceDataInterfaces
    {
        /// <summary>
        /// Inserting or reordering members would shift every later value and break the match with
        /// the COM side.
        /// </summary>
        csdiCompanyInfo,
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
