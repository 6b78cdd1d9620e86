/*
 * Two operation modes; Add is 0 and so the default.
 */
namespace CylaLia.ProcessForce.API.Synchronization.ProductionOrder.Data
{
    public enum DataOperationMode
    {
        Add,
        Update
    }
}
