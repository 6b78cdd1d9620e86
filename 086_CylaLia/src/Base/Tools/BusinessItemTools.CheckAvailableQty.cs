/*
 * Checks whether a business item line can be filled from stock, returning 0 when it passes, 1 when
 * on-hand stock is below the requested quantity, and 2 when the line lacks a positive quantity, a
 * DistNumber, or a bin where one is required. The header's Type picks the path: BN lines query
 * batch stock, SN lines are only checked for a DistNumber, and all other types query item stock.
 * When BinEnabled is set, stock is read for the bin, otherwise for the warehouse.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using System;
using System.Linq;
using CylaLia.Tools.Documents;

namespace CylaLia.Base.Tools
{
    public partial class BusinessItemTools
    {
        /// <summary>
        /// alreadySelectedQty is used only on the BN path without bins, where it is added to the
        /// requested quantity.
        /// </summary>
        public static int CheckAvailableQty(TransactionWMS transactionWMS, WMSConnection conn, BusinessItem itemData, double alreadySelectedQty)
        {
            string type = itemData.Header["Type"];
            bool isManagedByBatch = false;
            // BinEnabled and BinAbsEntry are optional header fields; when absent they stay false
            // and 0.
            if (itemData.Header.Count(pr => pr.Name.Equals("BinEnabled", StringComparison.InvariantCultureIgnoreCase)) > 0)
                isManagedByBatch = itemData.Header["BinEnabled"];


            int binAbsEntry = 0;
            if (itemData.Header.Count(pr => pr.Name.Equals("BinAbsEntry", StringComparison.InvariantCultureIgnoreCase)) > 0)
                binAbsEntry = itemData.Header["BinAbsEntry"];

            // This header Quantity is the required amount in every stock comparison below.
            double reborQuantity = itemData.Header["Quantity"];
            bool notZeroQty = false;



            if (type.Equals("BN", StringComparison.InvariantCultureIgnoreCase))
            {
                bool hasQuantity = itemData.Header["Quantity"] > 0;
                bool hasDistNumber = !string.IsNullOrEmpty(itemData.Header["DistNumber"]);
                notZeroQty = hasQuantity && hasDistNumber;
                if (isManagedByBatch)
                {
                    // A bin-enabled line needs a positive bin entry; if it has none, notZeroQty
                    // turns false, no stock is queried and the method returns 2.
                    notZeroQty = notZeroQty && binAbsEntry > 0;
                    if (notZeroQty)
                    {
                        string bnBatchNumber = itemData.Header["DistNumber"].ToString();
                        string bnItemCode = itemData["ItemCode"].ToString();
                        if (WarehouseExtensions.BatchOnHandQuantityForBin(conn, transactionWMS, bnBatchNumber, bnItemCode, binAbsEntry, 1, -1, true, true, -1, "", true) < reborQuantity)
                            return 1;
                    }
                }
                else
                {
                    bool result = notZeroQty;
                    if (result)
                    {
                        string bnBatchNumber = itemData.Header["DistNumber"].ToString();
                        string bnItemCode = itemData["ItemCode"].ToString();
                        string bnWhsCode = itemData["WhsCode"].ToString();
                        double currentWhsQty = WarehouseExtensions.BatchOnHandQuantityForWhs(conn, transactionWMS, bnBatchNumber, bnItemCode, bnWhsCode, 1, -1, "");
                        // Example: 10 on hand, 4 requested and 7 already selected gives 11, which
                        // exceeds 10, so the method returns 1.
                        if (currentWhsQty < reborQuantity || currentWhsQty < (reborQuantity + alreadySelectedQty))
                            return 1;

                    }
                }
            }
            else if (type.Equals("SN", StringComparison.InvariantCultureIgnoreCase))
            {
                // Serial lines have no stock query, so this path can only end in 0 or 2.
                notZeroQty = !string.IsNullOrEmpty(itemData.Header["DistNumber"]);
                if (isManagedByBatch)
                    notZeroQty = notZeroQty && binAbsEntry > 0;
            }
            else
            {
                notZeroQty = itemData.Header["Quantity"] > 0;
                if (isManagedByBatch)
                {
                    notZeroQty = notZeroQty && binAbsEntry > 0;
                    if (notZeroQty)
                    {
                        string itemCode = itemData["ItemCode"].ToString();
                        if (WarehouseExtensions.ItemOnHandQuantityForBin(conn, binAbsEntry, itemCode, 1, false) < reborQuantity)
                            return 1;
                    }
                }
                else
                {
                    bool result = notZeroQty;
                    if (result)
                    {
                        string itemCode = itemData["ItemCode"].ToString();
                        string whsCode = itemData["WhsCode"].ToString();
                        if (WarehouseExtensions.ItemOnHandQuantityForWhs(conn, transactionWMS, itemCode, whsCode, false, 1, false) < reborQuantity)
                            return 1;
                    }
                }
            }

            // A stock shortage has already returned 1, so reaching this line means only the input
            // checks decide between 2 and 0.
            if (!notZeroQty)
                return 2;
        
            return 0;
        }
    }
}
