/*
 * Holds two parallel sets of licence-module identifier strings, one set per nested class;
 * LicenseTools.TranslatePFToSap matches a PFModules value and returns its SapModules counterpart.
 */
namespace CylaLia.Core.Licencing
{
    public class LicenseConsts
    {
        public sealed class SapModules
        {
            /// <summary>
            /// The switch matches these values as exact, case-sensitive strings, so changing a
            /// value here changes which input is accepted or returned.
            /// </summary>
            public const string ProfessionalLicenceUid = "PROFESSIONAL_MSS";
            public const string LimitedCrmUid = "CRM-LTD_MSS";
            public const string LimitedLogisticsUid = "LOGISTICS-LTD_MSS";
            public const string LimitedFinancialUid = "FINANCIALS-LTD_MSS";
            public const string IndirectAccessUid = "INDIRECT_MSS";
        }

        public sealed class PFModules
        {
            public const string CTProfessional = "CT_Professional";
            public const string CTLimitedCrm = "CT_LimitedCrm";
            public const string CTLimitedLogistics = "CT_LimitedLogistics";
            public const string CTLimitedFinancial = "CT_LimitedFinancial";
            public const string CTIndirectAccess = "CT_IndirectAccess";
        }
    }
}
