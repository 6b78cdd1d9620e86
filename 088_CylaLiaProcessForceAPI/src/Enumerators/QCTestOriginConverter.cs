

/*
 * Translates QC test origins to and from the short codes stored for them. The two Convert
 * overloads must stay mirror images: an origin with a case in one needs the matching case in the
 * other, or a value written as a code no longer reads back as the same origin. Values that match
 * no case fall back to "OTH" and Other rather than failing.
 */
namespace CylaLia.ProcessForce.API.Enumerators
{
    
    public class QCTestOriginConverter
    {
        /// <summary>
        /// Every origin without its own case, Other included, becomes "OTH"; an enum member left
        /// out of this switch is written as "OTH" and later read back as Other, so its real origin
        /// is lost.
        /// </summary>
        public static string Convert(QCTestOrigin origin)
        {
            switch (origin)
            {
                case QCTestOrigin.CreatedManually:
                    return "MAN";
                case QCTestOrigin.AutoGoodsReceiptPO:
                    return "PG";
                case QCTestOrigin.AutoPurchaseOrder:
                    return "PP";
                case QCTestOrigin.AutoAPInvoice:
                    return "PI";
                case QCTestOrigin.AutoSalesOrder:
                    return "SS";
                case QCTestOrigin.AutoDelivery:
                    return "SD";
                case QCTestOrigin.AutoARInvoice:
                    return "SI";
                case QCTestOrigin.AutoManufacturingOrder:
                    return "MN";
                case QCTestOrigin.AutoManufacturingOrderOperation:
                    return "MO";
                case QCTestOrigin.AutoManufacturingOrderFinalGood:
                    return "MNFG";
                case QCTestOrigin.AutoManufacturingOrderRawMaterial:
                    return "MNRM";
                case QCTestOrigin.AutoBatchReTest:
                    return "BT";
                case QCTestOrigin.AutoSerialReTest:
                    // "ST" here means serial re-test, while the same text is the Started code in
                    // QCDocumentStatusConverter, so a code only has meaning together with the
                    // converter that wrote it.
                    return "ST";
                case QCTestOrigin.AutoGoodsReceipt:
                    return "GR";
                case QCTestOrigin.AutoPickReceipt:
                    return "PR";
                case QCTestOrigin.AutoInventoryTransfer:
                    return "IT";
                case QCTestOrigin.AutoSalesReturn:
                    return "SR";
                case QCTestOrigin.AutoComplaint:
                    return "CP";
                default:
                    return "OTH";
            }
        }
        /// <summary>
        /// Matching is exact and case-sensitive: "pg", " PG" with a leading space, or null all fall
        /// through to Other instead of throwing.
        /// </summary>
        public static QCTestOrigin Convert(string origin)
        {
            switch (origin)
            {
                case "MAN":
                    return QCTestOrigin.CreatedManually;
                case "PG":
                    return QCTestOrigin.AutoGoodsReceiptPO;
                case "PP":
                    return QCTestOrigin.AutoPurchaseOrder;
                case "PI":
                    return QCTestOrigin.AutoAPInvoice;
                case "SS":
                    return QCTestOrigin.AutoSalesOrder;
                case "SD":
                    return QCTestOrigin.AutoDelivery;
                case "SI":
                    return QCTestOrigin.AutoARInvoice;
                case "MN":
                    return QCTestOrigin.AutoManufacturingOrder;
                case "MO":
                    return QCTestOrigin.AutoManufacturingOrderOperation;
                // Codes are compared whole, so "MNFG" and "MNRM" never collide with the shorter
                // "MN", which maps only to the plain manufacturing-order origin.
                case "MNFG":
                    return QCTestOrigin.AutoManufacturingOrderFinalGood;
                case "MNRM":
                    return QCTestOrigin.AutoManufacturingOrderRawMaterial;
                case "BT":
                    return QCTestOrigin.AutoBatchReTest;
                case "ST":
                    return QCTestOrigin.AutoSerialReTest;
                case "GR":
                    return QCTestOrigin.AutoGoodsReceipt;
                case "PR":
                    return QCTestOrigin.AutoPickReceipt;
                case "IT":
                    return QCTestOrigin.AutoInventoryTransfer;
                case "SR":
                    return QCTestOrigin.AutoSalesReturn;
                case "CP":
                    return QCTestOrigin.AutoComplaint;
                default:
                    return QCTestOrigin.Other;
            }
        }

    }

}
