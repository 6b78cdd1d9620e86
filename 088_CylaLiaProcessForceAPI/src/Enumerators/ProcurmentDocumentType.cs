/*
 * Plain zero-based choice between a procurement order and a request.
 */
namespace CylaLia.ProcessForce.API.Enumerators
{
    public enum ProcurmentDocumentType
    {
        Order = 0,
        Request = 1
    }
}
