/*
 * Groups pick-receipt document-type codes as string constants in a sealed class.
 */
namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    public sealed class PickReceiptDocumentType
    {
        public const string PurchaseOrder = "22";
    }
}
