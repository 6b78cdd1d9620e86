/*
 * Four closing-code categories, coded 1 to 4.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum ClosingCodeType
    {
        ActionCode = 1,
        CauseCode = 2,
        FailureCode = 3,
        Problem = 4,
    }
}
