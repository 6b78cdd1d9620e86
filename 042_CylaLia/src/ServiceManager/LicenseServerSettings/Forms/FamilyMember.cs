/*
 * Plain data holder for one member: a name, three bool flags and an int, all left at their
 * defaults by the empty constructor.
 */
namespace CylaLia.ServiceManager.LicenseServerSettings.Forms
{
    public class FamilyMember
    {
        public string Name { get; set; }
        public bool Diffrent { get; set; }
        public bool DiffrentUser { get; set; }
        public bool DiffrentPass { get; set; }
        public int BaseIDE { get; set; }
        public FamilyMember()
        {
        }
    }
}
