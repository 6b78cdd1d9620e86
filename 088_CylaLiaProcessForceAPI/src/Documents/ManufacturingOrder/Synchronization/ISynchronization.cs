/*
 * Internal contract for synchronizing manufacturing orders against a DI API production-order
 * origin, either in bulk or for one order by DocEntry, and for cancelling in the same two scopes;
 * every method returns an int.
 */
namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Synchronization
{
    internal interface ISynchronization
    {
        int Synchronize(SAPbobsCOM.BoProductionOrderOriginEnum originType, string Token, API.Documents.ProductionPlaning.ManufacturingOrder.ManufacturingOrder.SynchronizedSalesOrder syncSalesOrder, bool allMorsSynchronisation);
        int Synchronize(int morDocEntry, SAPbobsCOM.BoProductionOrderOriginEnum originType, string Token, API.Documents.ProductionPlaning.ManufacturingOrder.ManufacturingOrder.SynchronizedSalesOrder syncSalesOrder);
        int Cancel();
        int Cancel(int morDocEntry);
    }
}
