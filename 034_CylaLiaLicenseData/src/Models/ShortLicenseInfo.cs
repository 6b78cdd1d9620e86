/*
 * Compact summary of a license: days left, validity and trial flag.
 */
namespace CylaLia.License.Data.Models
{
    public class ShortLicenseInfo
    {
        public int DaysLeft;
        public bool IsValid;
        public bool IsTrial;
    }
}
