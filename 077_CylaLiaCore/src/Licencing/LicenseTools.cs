/*
 * Converts a PFModules licence identifier into its SapModules equivalent through one static
 * switch, with PostSharp logging applied to the class's public members.
 */
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.Licencing
{
    /// <summary>
    /// The Log aspect wraps public members such as TranslatePFToSap, so calls are logged without
    /// code in the method body.
    /// </summary>
    [Log(ProfileName = "extreeme", AttributeTargetMemberAttributes = MulticastAttributes.Public)]
    public class LicenseTools
    {
        public static string TranslatePFToSap(string pfLicenceModUid)
        {
            switch (pfLicenceModUid)
            {
                case LicenseConsts.PFModules.CTProfessional:
                    return LicenseConsts.SapModules.ProfessionalLicenceUid;

                case LicenseConsts.PFModules.CTIndirectAccess:
                    return LicenseConsts.SapModules.IndirectAccessUid;

                case LicenseConsts.PFModules.CTLimitedLogistics:
                    return LicenseConsts.SapModules.LimitedLogisticsUid;

                case LicenseConsts.PFModules.CTLimitedFinancial:
                    return LicenseConsts.SapModules.LimitedFinancialUid;

                case LicenseConsts.PFModules.CTLimitedCrm:
                    return LicenseConsts.SapModules.LimitedCrmUid;

                // Unknown values, including null or differently cased input such as
                // "ct_professional", return an empty string instead of throwing.
                default:
                    return "";
            }
        }
    }
}
