/*
 * Plain holder pairing an internal batch with a bin's code and integer entry.
 */
namespace CylaLia.Base.Serialization.Model
{
    internal class SerializationReceiptBinData
    {
        public string InternalBatch { get; set; }
        public string BinCode { get; set; }
        public int BinAbsEntry { get; set; }
    }
}
