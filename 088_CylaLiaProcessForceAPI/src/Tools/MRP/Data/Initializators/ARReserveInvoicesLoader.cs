/*
 * Declares an empty class with no members, fields or behavior.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators
{
    public class ARReserveInvoicesLoader
    {
    }
}
