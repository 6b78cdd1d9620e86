/*
 * Settable record linking a user name to a licence UID, with an assigned flag and an available
 * count.
 */
namespace CylaLia.License.Client.Models
{
    public class UserLicenseAssignment
    {
        public string LicenceUid { get; set; }
        public bool Assigned { get; set; }
        public int Available { get; set; }
        public string UserName { get; set; }
    }
}
