/*
 * Holds two string constants, Properties and Attachments, for shared reference.
 */
namespace CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails
{
    class AdditionalBatchDetailsConst
    {
        public const string Properties="idtPrpMtx";
        public const string Attachments= "attMtx";

    }
}
