/*
 * Short string codes tagging document transaction types, visible only inside this assembly, plus a
 * public enum recording whether an object originates in SAP or PF.
 */
namespace CylaLia.ProcessForce.API.Tools.DocumentTransactionTypes
{
    internal static class DocumentTransactionType
    {
        public const string GoodsReceiptPO = "PG"; //GoodsReceiptPO
        public const string PurchaseOrder = "PP";//PurchaseOrder
        public const string APInvoice = "PI";//APInvoice
        public const string SalesOrder = "SS"; //Sales Order
        public const string Delivery = "SD";//Delivery
        public const string ARInvoice = "SI";//ARInvoice
        public const string ManufacturingOrder = "MN";//ManufacturingOrder
        public const string ManufacturingOrderOperation = "MO";//ManufacturingOrderOperation
        /// <summary>
        /// These two codes are four characters long where every other code here has two, and they
        /// share the "MN" prefix with ManufacturingOrder, so a prefix test on "MN" matches all
        /// three.
        /// </summary>
        public const string ManufacturingOrderFinalGood = "MNFG";//ManufacturingOrderFinalGood
        public const string ManufacturingOrderRawMaterial = "MNRM";//ManufacturingOrderRawMaterial
        public const string BatchReTest = "BT"; //Batch ReTest
        public const string SerialReTest = "ST"; //Serial ReTest
        public const string GoodsReceipt = "GR"; //Goods Receipt
        public const string PickReceipt = "PR"; //Pick Receipt
        public const string InventoryTransfer = "IT"; //Inventory Transfer
        public const string SalesReturn = "SR"; //Sales Return
        public const string Complaint = "CP"; //Complaint
    }

    /// <summary>
    /// Values start at 1, so default(ObjectOriginEnum) is 0 and matches neither member.
    /// </summary>
    public enum ObjectOriginEnum { SAP = 1, PF = 2 }
}
