/*
 * Follow-up sources coded 0 to 3, so Header is the default.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum FollowUpSource
    {
        Header = 0,

        Findings = 1,

        Values = 2,

        AspectPoint = 3
    }
}
