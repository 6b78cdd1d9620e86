/*
 * Lists the sources a QC test can come from. The EnumType attribute pairs each numeric value with
 * the short code at the same position in its string array, so the two arrays must stay the same
 * length and in the same order.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    /// <summary>
    /// Source that created a QC test, stored as the codes of QCTestOriginConverter; an unknown
    /// code reads as Other.
    /// </summary>
    [EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19 },
        new[] { "MAN", "OTH", "PG", "PP", "PI", "SS", "SD", "SI", "MN", "MO", "MNFG", "MNRM", "BT", "ST", "GR", "PR", "IT", "SR", "CP" }, 2)]
    public enum QCTestOrigin
    {
        // Values run from 1 to 19 with no gaps, matching the attribute's arrays index by index.
        // For example, 9 pairs with "MN".
        CreatedManually = 1,
        Other = 2,
        AutoGoodsReceiptPO = 3,
        AutoPurchaseOrder = 4,
        AutoAPInvoice = 5,
        AutoSalesOrder = 6,
        AutoDelivery = 7,
        AutoARInvoice = 8,
        AutoManufacturingOrder = 9,
        AutoManufacturingOrderOperation = 10,
        AutoManufacturingOrderFinalGood = 11,
        AutoManufacturingOrderRawMaterial = 12,
        AutoBatchReTest = 13,
        AutoSerialReTest = 14,
        AutoGoodsReceipt = 15,
        AutoPickReceipt = 16,
        AutoInventoryTransfer = 17,
        AutoSalesReturn = 18,
        AutoComplaint = 19
    }
}
