/*
 * Supplies three document type names as static strings, each value matching its field name.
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
