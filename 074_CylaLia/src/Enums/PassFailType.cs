/*
 * Pass/fail outcomes coded 1 to 4, with ToBeDeterminate first.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum PassFailType
    {
        ToBeDeterminate = 1,
        Passed = 2,
        Failed = 3,
        NotAffect = 4
    }
}
