/*
 * Holds a named, numbered family whose member list starts empty and is observable, so bound views
 * see added members, and whose verification label starts as Not Verified.
 */
using System.Collections.ObjectModel;

namespace CylaLia.ServiceManager.LicenseServerSettings.Forms
{
    public class Family
    {
        public Family()
        {

            Members = new ObservableCollection<FamilyMember>();
            VerifiedNotVerified = "Not Verified";
        }
        public string Name { get; set; }
        public string VerifiedNotVerified { get; set; }
        public int ID { get; set; }
        public ObservableCollection<FamilyMember> Members { get; set; }
    }
}
