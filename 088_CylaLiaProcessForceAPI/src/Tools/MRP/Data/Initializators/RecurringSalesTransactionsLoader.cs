namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public class RecurringSalesTransactionsLoader
    {
    }
}
