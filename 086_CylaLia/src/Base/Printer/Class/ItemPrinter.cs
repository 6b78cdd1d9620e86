/*
 * Builds the label data for one item: each constructor sets the item code, the management type and
 * the document kind, then fills ListItemDetails with ItemPrinterDetails entries. The BusinessItem
 * path reads single values from Header, while the SubBusinessItemContainer path walks sub-lines
 * and the batch, serial and bin allocation collections. PrinterDocType and Type must be set before
 * ImplementListItemDetails runs, because together they pick the branch. Serial-managed entries
 * always carry quantity 1.
 */
using CylaLia.Base.Printer.Interface;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;

namespace CylaLia.Base.Printer.Class
{
    public class ItemPrinter : IItemPrinter
    {
        public string ItemCode { get; set; }
        public string Type { get; set; }
        public string PrinterDocType { get; set; }
        /// <summary>
        /// Label lines to print. Every constructor creates this list empty before adding to it, so
        /// repeated construction never shares entries.
        /// </summary>
        public List<IItemPrinterDetails> ListItemDetails { get; set; }

        /// <summary>
        /// Builds exactly one detail from the given values, with no document kind set.
        /// </summary>
        public ItemPrinter(string itemCode, double quantity, string distNumber, string supplierBatch, DateTime expiryDate, DateTime vendorMnfDate, string type, string UoM, string cardCode)
        {
            ItemCode = itemCode;
            Type = type;
            PrinterDocType = "";
            ListItemDetails = new List<IItemPrinterDetails>();
            ListItemDetails.Add(new ItemPrinterDetails(quantity, distNumber, supplierBatch, expiryDate, vendorMnfDate, UoM, cardCode));
        }
        /// <summary>
        /// ItemCode and Type are required here, because those lookups are not guarded. If the
        /// PrinterDocType lookup throws, the empty value sends ImplementListItemDetails down its
        /// goods-receipt branch.
        /// </summary>
        public ItemPrinter(BusinessItem item)
        {
            ItemCode = item.Header["ItemCode"];
            Type = item.Header["Type"];
            try { PrinterDocType = item.Header["PrinterDocType"]; }
            catch { PrinterDocType = ""; }
            ListItemDetails = new List<IItemPrinterDetails>();
            ImplementListItemDetails(item, Type);

        }
        /// <summary>
        /// ManageType is optional. An empty Type lets the type checks fall through to their final
        /// else cases.
        /// </summary>
        public ItemPrinter(SubBusinessItemContainer item)
        {
            ItemCode = item.Properties["ItemCode"];
            PrinterDocType = "";
            try { Type = item.Properties["ManageType"]; }
            catch { Type = ""; }
            ListItemDetails = new List<IItemPrinterDetails>();
            ImplementListItemDetails(item, Type);
        }
        /// <summary>
        /// Same as the single-argument container constructor, except the caller's document kind
        /// decides which branch fills the details.
        /// </summary>
        public ItemPrinter(SubBusinessItemContainer item, string printerDocType)
        {
            ItemCode = item.Properties["ItemCode"];
            PrinterDocType = printerDocType;
            try { Type = item.Properties["ManageType"]; }
            catch { Type = ""; }
            ListItemDetails = new List<IItemPrinterDetails>();
            ImplementListItemDetails(item, Type);

        }
        /// <summary>
        /// Quantity and UoM are unguarded lookups and must exist in Header. When no document kind
        /// or GoodsReceiptPO is set, BN reads the batch fields, SN forces quantity 1 with the
        /// serial number, and any other type gets a plain line. GoodIssue, Delivery and PickOrder
        /// read DistNumber instead. Any other kind adds no detail.
        /// </summary>
        private void ImplementListItemDetails(BusinessItem item, string type)
        {
            double quantity = item.Header["Quantity"];
            string distNumber = "";
            string UoM = item.Header["UoM"];
            string batchNumber = "";
            // new DateTime(1, 1, 1) equals DateTime.MinValue and is passed as the "no date" value.
            DateTime expiryDate = new DateTime(01, 01, 01);
            DateTime vendorMnfDate = new DateTime(01, 01, 01);

            string cardCode = "";
            // CardCode is optional and stays empty if its lookup throws.
            try { cardCode = item.Header["CardCode"]; } catch { }
            if (string.IsNullOrEmpty(PrinterDocType) || PrinterDocType.Equals("GoodsReceiptPO", StringComparison.InvariantCultureIgnoreCase))
            {
                if (type.Equals("BN", StringComparison.InvariantCultureIgnoreCase))
                {
                    ListItemDetails.Add(new ItemPrinterDetails(quantity, item.Header["BatchNumber"], item.Header["SupplierBatch"], item.Header["ExpiryDate"], item.Header["VendorMnfDate"], UoM, cardCode));
                }
                else if (type.Equals("SN", StringComparison.InvariantCultureIgnoreCase))
                {
                    quantity = 1;
                    ListItemDetails.Add(new ItemPrinterDetails(quantity, item.Header["SerialNumber"], batchNumber, expiryDate, vendorMnfDate, UoM, cardCode));
                }
                else
                {
                    ListItemDetails.Add(new ItemPrinterDetails(quantity, distNumber, batchNumber, expiryDate, vendorMnfDate, UoM, cardCode));
                }
            }
            else if (PrinterDocType.Equals("GoodIssue", StringComparison.InvariantCultureIgnoreCase)
                || PrinterDocType.Equals("Delivery", StringComparison.InvariantCultureIgnoreCase)
                || PrinterDocType.Equals("PickOrder", StringComparison.InvariantCultureIgnoreCase))
            {
                string disstNumber = item.Header["DistNumber"];
                // Type and the type parameter hold the same value here, because each constructor
                // passes Type.
                if (Type.Equals("SN", StringComparison.InvariantCultureIgnoreCase))
                    quantity = 1;
                ListItemDetails.Add(new ItemPrinterDetails(quantity, disstNumber, batchNumber, expiryDate, vendorMnfDate, UoM, cardCode));
            }
        }
        /// <summary>
        /// Reads quantities from the container's sub-collections instead of from a single header
        /// value, so one item can yield many details.
        /// </summary>
        private void ImplementListItemDetails(SubBusinessItemContainer item, string type)
        {
            string batchNumber = "";
            string UoM = item.Properties["UoM"];
            string binCode = item.Properties["FirstLocation"];
            DateTime expiryDate = new DateTime(01, 01, 01);
            DateTime vendorMnfDate = new DateTime(01, 01, 01);

            // binCode starts from FirstLocation and is replaced by CardCode when that lookup
            // succeeds. It becomes the last argument of most details below.
            try { binCode = item.Properties["CardCode"]; }
            catch { }
            // With GoodsReceiptPO and an empty Type this test fails. The next test passes, but no
            // kind below matches, so nothing is added.
            if (string.IsNullOrEmpty(PrinterDocType) || (PrinterDocType.Equals("GoodsReceiptPO", StringComparison.InvariantCultureIgnoreCase) && !string.IsNullOrEmpty(Type)))
            {
                // Batch-managed items get one detail per sub-line, each with that sub-line's own
                // Quantity and DistNumber.
                if (type.Equals("B", StringComparison.InvariantCultureIgnoreCase))
                {
                    foreach (var li in item.SubLines)
                    {
                        ListItemDetails.Add(new ItemPrinterDetails(li.Properties["Quantity"], li.Properties["DistNumber"], batchNumber, expiryDate, vendorMnfDate, UoM, binCode));
                    }
                }
                else if (type.Equals("S", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Serial-managed items get one detail per sub-line, each with quantity 1.
                    foreach (var li in item.SubLines)
                    {
                        double q = 1;
                        ListItemDetails.Add(new ItemPrinterDetails(q, li.Properties["DistNumber"], batchNumber, expiryDate, vendorMnfDate, UoM, binCode));
                    }
                }
                else
                {
                    // Only the first sub-line is used, so SubLines must hold at least one entry.
                    ListItemDetails.Add(new ItemPrinterDetails(item.SubLines[0].Properties["Quantity"], item.SubLines[0].Properties["DistNumber"], batchNumber, expiryDate, vendorMnfDate, UoM, binCode));
                }
            }
            else if (!string.IsNullOrEmpty(PrinterDocType))
            {
                if (PrinterDocType.Equals("GoodIssue", StringComparison.InvariantCultureIgnoreCase)
                    || PrinterDocType.Equals("StockTransfer", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Prefers batches, then serials, then the line's own quantity.
                    if (item.BatchNumbers.Count != 0)
                    {
                        // iterator pairs the n-th batch with the n-th bin allocation. For example,
                        // with 3 batches and 2 allocations, the first two batches get bin codes.
                        // If the third lookup throws, binAl stays empty and iterator does not
                        // advance.
                        int iterator = 0;
                        foreach (var li in item.BatchNumbers)
                        {
                            string binAl = "";
                            if (item.BinAllocations.Count != 0)
                            {
                                try { binAl = item.BinAllocations[iterator].Properties["BinCode"]; ++iterator; }
                                catch { }
                            }

                            // Batch details here carry binAl, not binCode, as their last argument.
                            ListItemDetails.Add(new ItemPrinterDetails(li.Properties["Quantity"], li.Properties["DistNumber"], batchNumber, expiryDate, vendorMnfDate, UoM, binAl));
                        }
                    }
                    else if (item.SerialNumbers.Count != 0)
                    {
                        foreach (var sn in item.SerialNumbers)
                        {
                            double q = 1;
                            ListItemDetails.Add(new ItemPrinterDetails(q, sn.Properties["DistNumber"], batchNumber, expiryDate, vendorMnfDate, UoM, binCode));
                        }
                    }
                    else
                    {
                        string supplierBatch = "";
                        // With neither batches nor serials, one detail takes the whole line
                        // quantity with an empty number.
                        ListItemDetails.Add(new ItemPrinterDetails(item.Properties["Quantity"], supplierBatch, batchNumber, expiryDate, vendorMnfDate, UoM, binCode));
                        return;
                    }
                }
                else if (PrinterDocType.Equals("Delivery", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Delivery adds one detail per sub-line, and none when SubLines is empty.
                    if (item.SubLines.Count != 0)
                    {
                        foreach (var li in item.SubLines)
                        {
                            ListItemDetails.Add(new ItemPrinterDetails(li.Properties["Quantity"], li.Properties["DistNumber"], batchNumber, expiryDate, vendorMnfDate, UoM, binCode));
                        }
                    }
                }
                else if (PrinterDocType.Equals("PickOrder", StringComparison.InvariantCultureIgnoreCase))
                {
                    // PickOrder also prefers batches, then serials. Failing both, it uses the
                    // first bin allocation's quantity. If all three collections are empty, no
                    // detail is added.
                    if (item.BatchNumbers.Count != 0)
                    {
                        foreach (var li in item.BatchNumbers)
                        {
                            ListItemDetails.Add(new ItemPrinterDetails(li.Properties["Quantity"], li.Properties["DistNumber"], batchNumber, expiryDate, vendorMnfDate, UoM, binCode));
                        }
                    }
                    else if (item.SerialNumbers.Count != 0)
                    {
                        foreach (var sn in item.SerialNumbers)
                        {
                            double q = 1;
                            // Serial numbers here are read from the SerialNumber key, while the
                            // GoodIssue branch reads DistNumber.
                            ListItemDetails.Add(new ItemPrinterDetails(q, sn.Properties["SerialNumber"], batchNumber, expiryDate, vendorMnfDate, UoM, binCode));
                        }
                    }
                    else if (item.BinAllocations.Count != 0)
                    {
                        string distNumber = "";
                        ListItemDetails.Add(new ItemPrinterDetails(item.BinAllocations[0].Properties["Quantity"], distNumber, batchNumber, expiryDate, vendorMnfDate, UoM, binCode));
                    }
                }
            }
        }
    }
}
