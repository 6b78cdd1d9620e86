/*
 * Weight document states coded 1 to 3, from Started to Closed.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum WeightDocumentStatus
    {
        Started = 1,
        Finished = 2,
        Closed = 3,
    }
}
