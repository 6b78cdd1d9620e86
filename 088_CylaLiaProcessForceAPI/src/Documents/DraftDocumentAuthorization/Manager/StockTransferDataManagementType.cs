/*
 * Lists how a stock transfer line tracks items; None is 0 and so is the default value.
 */
namespace CylaLia.ProcessForce.API.Documents.DraftDocumentAuthorization.Manager
{
    public enum StockTransferDataManagementType
    {
        None,
        SerialNumbers,
        Batches
    }
}
