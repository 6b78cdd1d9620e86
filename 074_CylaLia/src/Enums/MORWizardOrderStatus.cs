/*
 * Order states in the MOR wizard, coded 1 to 5, with Created last.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MORWizardOrderStatus
    {
        Generated = 1,
        Scheduled = 2,
        Running = 3,
        Failure = 4,
        Created = 5
    }
}
