using System;
using System.Linq;
using CylaLia.License.Data;
using CylaLia.License.Data.Tools;
using CylaLia.License.Data.Tools.KeyManagers;

namespace CylaLia.LicenseServer.API.Validation
{
    /// <summary>
    /// The checks a PF/SAP add-on licence file must pass before the licence managers load it.
    /// </summary>
    public static class LicenseValidator
    {
        /// <summary>
        /// The vendor's public key, the same one the NorraZo and Premium managers hold.
        /// </summary>
        internal const string VendorPublicKey = "<RSAKeyValue><Modulus>hwc1KJJOoxGlM7EXL+SvtB3bmMD6TtOsXcxxlcunUTLedB+iOyGFggwsMtmu0rHW6oL7eMF9xMcRYPDxZ4nPCiTvfuHNOZKSV6JG5sSvhP/wxL+VSULwuBqn0yV/U5Jmp8beLKkpkC2/u6olCKfzVd1u+r33e6D4JGWT58eIUZs=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        public static bool ValidateLicenceSignature(string licFileContent)
        {
            try
            {
                // A signature mismatch and an exception, such as malformed XML, both give false.
                return SignatureManager.VerifyXml(licFileContent, VendorPublicKey);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool CheckLicenseHardwareKey(LicenceFile licenceFile)
        {
            // The licence key may match any of the keys PFHardwareKey yields for this machine, not
            // only the first.
            return licenceFile != null && new PFHardwareKey().GetProperKeys().Contains(licenceFile.HardwareKey);
        }

        public static bool CheckLicenseProductType(string productCode, string licenceProduct)
        {
            // Case-insensitive and culture-invariant; two nulls compare equal.
            return string.Equals(productCode, licenceProduct, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool CheckSapVersionMatchLicenceVersion(string sapVersion, string licenceSapVersion)
        {
            // Case-insensitive and culture-invariant; two nulls compare equal.
            return string.Equals(sapVersion, licenceSapVersion, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool CheckifLocalizationMatchSapLocalization(string licenceLocalization, string companyLocalizationCode)
        {
            // Case-insensitive and culture-invariant; two nulls compare equal.
            return string.Equals(licenceLocalization, companyLocalizationCode, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool CheckPFLicenceExpired(DateTime validTo, DateTime today)
        {
            // A licence is still valid on its last day: a validTo equal to today gives false.
            return validTo < today;
        }

        public static bool CheckLicenseInstallationNo(LicenceFile licenceFile, string installNo)
        {
            // Exact, case-sensitive match.
            return licenceFile != null && licenceFile.InstallationNumber == installNo;
        }
    }
}
