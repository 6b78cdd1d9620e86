/*
 * Yes is 1 and No is 2, so 0 is neither, unlike All in BulkChangeYesNoType.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum YesNoType
    {
        Yes = 1,
        No = 2,
    }
}
