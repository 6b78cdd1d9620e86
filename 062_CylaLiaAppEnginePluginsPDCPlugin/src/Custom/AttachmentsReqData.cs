/*
 * Requests attachments for a Mor document entry and item code, with three flags that choose
 * whether the Mor, BOM or item-details sources are included.
 */
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom
{
    public class AttachmentsReqData
    {
        public int MorDocEntry { get; set; }
        public string MorItemCode { get; set; }
        public bool attachmentsFromMor { get; set; }
        public bool attachmentsFromBOM { get; set; }
        public bool attachmentsFromItemDetails { get; set; }
    }
}
