/*
 * QC test results coded 1 to 3, matching the first three codes of PassFailType.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum QCTestStatus
    {
        ToBeDeterminate = 1,

        Passed = 2,

        Failed = 3
    }
}
