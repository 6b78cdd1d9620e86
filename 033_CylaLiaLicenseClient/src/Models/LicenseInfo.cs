/*
 * Plain data holder with six public string fields describing a license, with no logic or checks.
 */
namespace CylaLia.License.Client.Models
{
    public class LicenseInfo
    {
        public string LicenseUid;

        public string LicenseName;

        public string LocalizationCode;

        public string LocalizationDesc;

        public string InstallationNumber;

        public string SAPVersion;
    }
}
