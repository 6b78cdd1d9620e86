/*
 * Gathers, as constants, the string keys that name the four pick receipt matrices.
 */
namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    internal class PickReceiptConst
    {
        public const string RequiredItems = "preRqIMtx";
        public const string PickedItems = "prePcIMtx";
        public const string Relations = "preRelMtx";
        public const string BinAllocations = "preBinMtx";
    }
}
