/*
 * Lists draft document types; StockTransfer is the only member and has the explicit value 67.
 */
namespace CylaLia.ProcessForce.API.Documents.DraftDocumentAuthorization.Manager
{
    public enum DraftDocumentType
    {
        StockTransfer = 67,
    }
}
