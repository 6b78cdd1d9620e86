/*
 * Holds the string keys that name the complaint document's reason, batch, serial-number and
 * attachment matrices.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.Complaint
{
    class ComplaintConstants
    {
        internal const string Reasons = "cplRsnMtx";
        internal const string Batches = "cplBnMtx";
        internal const string SerialNumbers = "cplSnMtx";
        internal const string Attachments = "cplAttMtx";

    }
}
