/*
 * Operation states coded 1 to 4, from NotStarted to Finished.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum PFOperationStatus
    {
        NotStarted = 1,
        Started = 2,
        Holded = 3,
        Finished = 4,
    }
}
