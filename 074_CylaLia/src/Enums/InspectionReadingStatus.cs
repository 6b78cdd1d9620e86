/*
 * Two inspection reading states: Started 1 and Closed 2.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum InspectionReadingStatus
    {
        Started = 1,
        Closed = 2
    }
}
