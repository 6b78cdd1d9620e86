/*
 * Pick states: Open 1, Started 2, Closed 3.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum PickStatus
    {
        Open = 1,
        Started = 2,
        Closed = 3
    }
}
