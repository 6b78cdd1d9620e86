/*
 * Holds the fixed string names of the document types the printer model works with.
 */
namespace CylaLia.WebAPI.Model.Printer
{
    public static class DocumentType
    {
        public static string GoodsReceiptPO = "GoodsReceiptPO";
        public static string StockTransfer = "StockTransfer";
        public static string StorageUnit = "StorageUnit";
    }
}
