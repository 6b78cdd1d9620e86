/*
 * Pairs an internal batch with a bin, given both by BinCode and by BinAbsEntry.
 */
namespace CylaLia.AppEngine.SerializationPlugin.Models
{
    public class SerializationReceiptBinData
    {
        public string InternalBatch { get;  set; }
        public string BinCode { get; set; }
        public int BinAbsEntry { get; set; }
    }
}
