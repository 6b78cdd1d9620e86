/*
 * Yes/No filter with an extra All at 0, which is the default value.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum BulkChangeYesNoType
    {
        All = 0,
        Yes = 1,
        No = 2,
    }
}
