using System;

namespace CylaLia.License.Data.Tools
{
    /// <summary>
    /// Enumeration for the possible common modules of ProFund and SAP Business One.
    /// </summary>
    [Flags]
    public enum PFAndSapCommonModules
    {
        /// <summary>
        /// Zero value, so a HasFlag check for Professional is always true.
        /// </summary>
        Professional = 0x0,

        // ReSharper disable FieldNameNotPascalCase
        /// <summary>CRM + ProFund</summary>
        LimitedCrm = 0x01,
        /// <summary>Logistics + CRM + ProFund</summary>
        LimitedLogistics = 0x02,
        /// <summary>Financial + ProFund</summary>
        LimitedFinancial = LimitedCrm + LimitedLogistics,
        /// <summary>
        /// LimitedFinancial is 0x03, the combination of LimitedCrm and LimitedLogistics.
        /// </summary>
        IndirectAccess = 0x04,

        /// <summary>ProFund only.</summary>
        None = 0x5,
        // ReSharper restore FieldNameNotPascalCase
    }
}
