/*
 * QC document states coded 1 to 5, from Created to Closed.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum QCDocumentStatus
    {
        Created = 1,
        Started = 2,
        OnHold = 3,
        WaitingNCMR = 4,
        Closed = 5
    }
}
