/*
 * Carries whether a document was added, plus a text reason for failure.
 */
namespace CylaLia.ProcessForce.API.Actions.CreateDeliveryFromPickOrder
{
    public struct ResultData
    {
        public bool WasDocumentAdded { get; set; }
        public string FailureReason { get; set; }
    }
}
