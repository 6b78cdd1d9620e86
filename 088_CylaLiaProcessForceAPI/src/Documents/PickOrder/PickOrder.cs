/*
 * Defines an exception for a missing series and two classes that hold string constants. The first
 * set of codes names what a Pick Order's base document refers to, and the second names document
 * types. Callers compare and store these as plain strings, and nothing here checks that a value
 * belongs to either set.
 */
namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    using System;

    /// <summary>
    /// Raised when a series is null. It adds no members of its own and only passes the three usual
    /// constructor forms on to ApplicationException.
    /// </summary>
    public class SeriesNullException : ApplicationException
    {
        public SeriesNullException()
        {
        }

        public SeriesNullException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the exception that caused this one as InnerException, so the first failure is
        /// still reported.
        /// </summary>
        public SeriesNullException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    ///     Class includes definitions of the base document reference types of a Pick Order
    /// </summary>
    public sealed class PickOrderBaseDocumentReferenceType
    {
        /// <summary>
        /// All base reference codes are two letters long, so a stored value can be matched against
        /// these constants by plain string equality.
        /// </summary>
        public const string NotApplicable = "NA";
        public const string ManufacturingOrder = "HR";
        public const string ManufacturingOrderItem = "IT";
        public const string ManufacturingOrderCoProduct = "CP";
        public const string ManufacturingOrderScrap = "SC";
        public const string MaintenanceOrderMaterial = "MA";
    }

    /// <summary>
    ///     Class includes definitions for all Document Type
    /// </summary>
    public sealed class PickOrderDocumentType
    {
        #region SAP Document Type

        //A/R
        public const string Returns = "16";
        /// <summary>
        /// These are const fields, so C# copies their values into any assembly that uses them, and
        /// changing one means rebuilding those callers too.
        /// </summary>
        public const string ARDownPayment = "203";
        public const string Delivery = "15";
        public const string SalesOrders = "17";
        public const string ARInvoice = "13";
        public const string ARCorrectionInvoice = "165";
        public const string ARCorrectionInvoiceReversal = "166";
        public const string ARCreditMemo = "14";

        //A/P
        public const string GoodsReceiptPO = "20";
        public const string GoodsReturn = "21";
        public const string APDownPayment = "204";
        public const string APInvoice = "18";
        public const string APCorrectionInvoice = "163";
        public const string APCorrectionInvoiceReversal = "164";
        public const string APCreditMemo = "19";
        public const string LandedCosts = "69";

        //Cash
        public const string IncomingPayment = "24";
        public const string Deposit = "25";
        public const string VendorPayment = "46";
        public const string ChecksForPayment = "57";
        public const string PostdatedDeposit = "76";

        //Diverse
        public const string JournalEntry = "30";

        //Inventory
        public const string InventoryList = "58";
        public const string GoodsReceipt = "59";
        public const string GoodsIssue = "60";
        public const string WorkInstructions = "68";
        public const string InventoryValuation = "162";

        #endregion SAP Document Type
        /// <summary>
        /// These codes sit outside the SAP region. The nine-digit ones differ only in their last
        /// digit, and none is equal to any of the shorter codes above.
        /// </summary>
        public const string ProductionOrder = "202";
        public const string ManufacturingOrder = "999000001";

        //Production Transactions
        public const string PickOrder = "999000002";
        public const string PickReceipt = "999000003";

        //Maintenance DocTypes
        public const string MaintenanceOrder = "999000004";

        /// <summary>
        /// Each of these four eleven-digit codes differs from every other constant here, so a check
        /// on document type can tell issue from receipt and production from maintenance.
        /// </summary>
        public const string GoodsIsseFromProduction = "11111111111";
        public const string GoodsReceiptFromProduction = "11111112222";

        public const string GoodsIsseFromMaintenanceOrder = "11111113333";
        public const string GoodsReceiptFromMaintenanceOrder = "11111114444";
    }
}
