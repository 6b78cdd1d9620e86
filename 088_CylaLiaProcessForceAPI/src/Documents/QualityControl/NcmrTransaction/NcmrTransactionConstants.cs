/*
 * Names of the NcmrTransaction document's child matrices for defects, reasons and attachments.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction
{
    internal class NcmrTransactionConstants
    {
        public const string Defects = "NTrDefMtx";
        public const string Reasons = "NTrRsnMtx";
        public const string Attachments = "NTrAttMtx";
    }
}
