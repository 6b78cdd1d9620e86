/*
 * Works out how much stock of an item is really free by building SQL that adds on-hand quantity to
 * negated rows for open SU documents and open pick lists, then reads the total as one scalar
 * through the connection. ManageSerial does this for one serial number in a warehouse. ManageNone
 * does it per warehouse or per bin and also reports the allocation alone. Optional flags decide
 * which subtracting UNION ALL branches are added before string.Format fills in item, warehouse or
 * bin and a lock hint. The warehouse total also subtracts a PF pick order allocation read by a
 * separate query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.Connection;
using CylaLia.Base.Extensions;
using CylaLia.Base.Extensions.Batches;
using CylaLia.Tools.Documents;
using CylaLia.Core2.DI.Database;
using CylaLia.WebAPI.Model.BusinessItem;
using SAPbobsCOM;

namespace CylaLia.Base.Tools
{
    public partial class ItemQuantityTools
    {
        public partial class ManageSerial
        {
            /// <summary>
            /// Get real available qty for serial and whs
            /// </summary>
            /// <param name="itemCode">Item code</param>
            /// <param name="serialNumber">serial number</param>
            /// <param name="whsCode">warehouse code</param>
            /// <param name="withoutSU">subtract quantity on open SU documents</param>
            public double GetRealAvailableQtyForSerialAndWhs(WMSConnection conn, string itemCode, string serialNumber, string whsCode,
                bool withoutSU = true)
            {
                StringBuilder sql = new StringBuilder();

                // The base branch sums OSRQ rows for this serial only where nothing is committed.
                // {0}, {1} and {2} are filled only after the optional branch is added, so both
                // branches share the same indexes. Example: 1 unit on hand and 1 on an open SU
                // line gives 1 + (-1) = 0.
                sql.Append(@"
SELECT SUM(T0.""OnHandQty"") FROM (
SELECT T1.""Quantity"" AS ""OnHandQty"" FROM ""OSRN"" T0
    INNER JOIN ""OSRQ"" T1 ON T1.""SysNumber"" = T0.""SysNumber"" AND T1.""ItemCode"" = T0.""ItemCode""
WHERE 
    T0.""ItemCode"" = N'{0}'
    AND T0.""DistNumber"" = N'{1}'
    AND (T1.""CommitQty"" IS NULL OR T1.""CommitQty"" = 0)
    AND T1.""WhsCode"" = N'{2}' ");

                // With the default true, open SU lines for this serial with manage type 'S' in the
                // warehouse are subtracted by negating U_Quantity.
                if (withoutSU)
                {
                    sql.Append(@" UNION ALL
SELECT -T1.""U_Quantity"" AS ""OnHandQty"" FROM ""@CT_WMS_OSTU"" T0
    INNER JOIN ""@CT_WMS_STU1"" T1 ON T1.""Code"" = T0.""Code""
WHERE
    T0.""U_Status"" = 'O'
    AND T0.""U_WhsCode"" = N'{2}' 
    AND T1.""U_ItemCode"" = N'{0}'
    AND T1.""U_ManageType"" = 'S'
    AND T1.""U_DistNumber"" = N'{1}'");
                }

                // The derived-table alias is appended last so any added UNION ALL branch stays
                // inside the subquery that the outer SUM covers.
                sql.Append(") T0");

                // Single quotes are doubled so each value stays inside its N'...' literal. A null
                // argument is formatted as an empty string.
                string query = string.Format(sql.ToString(), itemCode?.Replace("'", "''"), serialNumber?.Replace("'", "''"), whsCode?.Replace("'", "''"));

                return conn.ExecuteScalar<double>(query);
            }
        }

        public partial class ManageNone
        {
            /// <summary>
            /// Backing field for Manager, created on the first read.
            /// </summary>
            private static ManageNone _manager { get; set; }

            /// <summary>
            /// Shared instance, created lazily and returned unchanged on later reads.
            /// </summary>
            public static ManageNone Manager
            {
                get
                {
                    if (_manager == null)
                    {
                        _manager = new ManageNone();
                    }
                    return _manager;
                }
            }

            /// <summary>
            /// Get allocated quantity on PF pick order (if exists and not create else this function returns 0)
            /// </summary>
            private double GetItemAllocatedQtyOnPFPickOrder(TransactionWMS transaction, WMSConnection conn, string itemCode, string whsCode)
            {
                // Returns 0 when PF is not installed or when the BatchExtensions check passes for
                // this transaction, so the caller then subtracts nothing.
                if (!conn.IsPFInstalled || BatchExtensions.DisplayBatchAllocatedFromPFPickOrderQuery(conn, transaction))
                {
                    return 0;
                }
                // Sums unissued, positive POR2 quantities joined to their requested item line
                // through U_ReqItmLn, for PF orders that are not closed, with matching source
                // warehouse and item. Values go through ParamBuilder.ParseParameter instead of
                // quote doubling.
                var sql = $@"
SELECT SUM(T2.""U_Quantity"") FROM ""@CT_PF_OPOR"" T0
    INNER JOIN ""@CT_PF_POR1"" T1 ON T1.""DocEntry"" = T0.""DocEntry"" 
    INNER JOIN ""@CT_PF_POR2"" T2 ON T2.""DocEntry"" = T0.""DocEntry"" AND T2.""U_ReqItmLn"" = T1.""LineId""
WHERE
    T0.""U_Status"" <> 'C'
    AND T1.""U_SrcWhsCode"" = {ParamBuilder.ParseParameter(whsCode)}
    AND T1.""U_ItemCode"" = {ParamBuilder.ParseParameter(itemCode)}
    AND T2.""U_Quantity"" > 0
    AND T2.""U_Issued"" = 'N'
";
                return conn.ExecuteScalar<double>(sql);
            }

            /// <summary>
            /// Get list of locations with allocated SAP item from Pick Lists
            /// </summary>
            /// <param name="conn">WMSConnection</param>
            /// <param name="itemCode">item code</param>
            /// <param name="whsCode">Warehouse Code</param>
            private List<SimpleBusinessItem> GetListLocationWithAllocatedQtyNoneItem(WMSConnection conn, string itemCode, string whsCode)
            {

                // The inner query sums released plus picked quantity per bin, for open pick lists
                // whose PKL1 line is not closed. The outer query groups by BinCode again. Example:
                // rows (2 released, 1 picked) and (3, 0) in one bin give 6.
                var q = $@"
SELECT SUM(""Qty"") as ""AllocQty"", T0.""BinCode"" FROM (
SELECT SUM(T1.""RelQtty"" + T1.""PickQtty"") AS ""Qty"", T2.""BinCode"" FROM ""OPKL"" T0 {conn.GetWithNoLock()}
    INNER JOIN ""PKL2"" T1 {conn.GetWithNoLock()} ON T1.""AbsEntry"" = T0.""AbsEntry""
	INNER JOIN ""OBIN"" T2 {conn.GetWithNoLock()} ON T2.""AbsEntry"" = T1.""BinAbs""
    INNER JOIN ""PKL1"" T4 {conn.GetWithNoLock()} ON T1.""AbsEntry"" = T4.""AbsEntry"" AND T1.""PickEntry"" = T4.""PickEntry"" AND T4.""PickStatus"" <> 'C'
WHERE T0.""Status"" <> 'C'
    AND T1.""ItemCode"" = N'{itemCode?.Replace("'", "''")}'
	AND T2.""WhsCode"" = N'{whsCode?.Replace("'", "''")}'
GROUP BY T2.""BinCode""

) T0  
GROUP BY T0.""BinCode""
";
                int count;
                // The row count returned through count is not used.
                List<SimpleBusinessItem> rows = conn.ExecuteList(q, out count);
                return rows;
            }

            /// <summary>
            /// Gets real available QTY for Item and Whs on fresh data. (From SAP and WMS ST)
            /// </summary>
            /// <param name="conn">WMSConnection</param>
            /// <param name="itemCode">item code</param>
            /// <param name="whsCode">Warehouse code</param>
            /// <param name="includeSUQtyInResult">if false, quantity on open SU documents is subtracted from the result</param>
            /// <returns>Available quantity</returns>
            public double GetRealAvailableQtyForItemAndWhs(TransactionWMS transaction, WMSConnection conn, string itemCode, string whsCode,
                bool includeSUQtyInResult = false, bool skipSAPAllocationQuantity = false)
            {
                string q = "";
                // The PF allocation comes from its own query and is subtracted from the SQL total
                // at the end.
                double pfRQty = GetItemAllocatedQtyOnPFPickOrder(transaction, conn, itemCode, whsCode);


                string suQuery = string.Empty;
                string saapQuery = string.Empty;
                // Only inventory count transactions get the lock hint. For any other transaction
                // {2} is empty.
                string with = transaction == TransactionWMS.DocumentInventoryCount ? conn.GetWithNoLock() : "";

                // By default the open SU quantity for this item and warehouse is subtracted.
                // Passing true keeps it in the result.
                if (!includeSUQtyInResult)
                {
                    suQuery = @"UNION ALL
SELECT -SUM(T1.""U_Quantity"") as ""Qty"" FROM ""@CT_WMS_OSTU"" T0 {2}
    INNER JOIN ""@CT_WMS_STU1"" T1 {2} ON T1.""Code"" = T0.""Code"" AND T1.""U_ItemCode"" = N'{0}'
WHERE T0.""U_Status"" = 'O'
    AND T0.""U_WhsCode"" = N'{1}'  ";
                }

                // Subtracts released plus picked quantity on open pick lines that are not closed.
                // Item and warehouse are matched on the linked RDR1 sales order line, not on the
                // pick line.
                if (!skipSAPAllocationQuantity)
                {
                    saapQuery = @"UNION ALL 
SELECT -SUM(T1.""RelQtty"" + T1.""PickQtty"") AS ""Qty"" FROM ""OPKL"" T0 {2}
    INNER JOIN ""PKL1"" T1 {2} ON T1.""AbsEntry"" = T0.""AbsEntry"" AND T1.""PickStatus"" <> 'C'
	INNER JOIN ""RDR1"" T2 {2} ON T2.""DocEntry"" = T1.""OrderEntry"" AND T2.""LineNum"" = T1.""OrderLine""
WHERE T0.""Status"" <> 'C'
    AND T2.""ItemCode"" = N'{0}'
    AND T2.""WhsCode"" = N'{1}' ";
                }


                // The optional branches are joined into the string before formatting, so their
                // placeholders are filled as well. Example: OnHand 10, SU 2, pick 3, then PF 1
                // gives 10 - 2 - 3 - 1 = 4.
                q = string.Format(@"
SELECT SUM(""Qty"") FROM (
SELECT ""OnHand"" AS ""Qty"" FROM ""OITW"" T0 {2}
WHERE T0.""ItemCode"" = N'{0}'
    AND T0.""WhsCode"" = N'{1}'
" + suQuery + saapQuery +
") T0       \r\n"
                , itemCode?.Replace("'", "''"), whsCode?.Replace("'", "''"), with);

                // PF allocation is applied outside SQL because it is read by a separate query.
                return conn.ExecuteScalar<double>(q) - pfRQty;
            }

            /// <summary>
            /// Bin-level version: OIBQ on-hand for the bin, minus open SU lines whose header
            /// U_BinAbs is this bin, and optionally minus PKL2 pick allocation on the bin. The lock
            /// hint is always used, and binAbsEntry is inserted as an unquoted number.
            /// </summary>
            public double GetRealAvailableQtyForItemAndBin(WMSConnection conn, string itemCode, int binAbsEntry, bool skipSAPAllocationQuantity = false)
            {
                string q = string.Empty;
                if (!skipSAPAllocationQuantity)
                {
                    q = string.Format(@"
SELECT SUM(""Qty"") FROM (
SELECT ""OnHandQty"" AS ""Qty"" FROM ""OIBQ"" T0 {2}
    INNER JOIN ""OBIN"" T1 {2} ON T1.""AbsEntry"" = T0.""BinAbs""
WHERE T0.""ItemCode"" = N'{0}'
    AND T1.""AbsEntry"" = {1}

UNION ALL
SELECT -SUM(T1.""U_Quantity"") as ""Qty"" FROM ""@CT_WMS_OSTU"" T0 {2}
    INNER JOIN ""@CT_WMS_STU1"" T1 {2} ON T1.""Code"" = T0.""Code"" AND T1.""U_ItemCode"" = N'{0}'
WHERE T0.""U_Status"" = 'O'
    AND T0.""U_BinAbs"" = {1}  

UNION ALL 
SELECT -SUM(T1.""RelQtty"" + T1.""PickQtty"") AS ""Qty"" FROM ""OPKL"" T0 {2}
    INNER JOIN ""PKL2"" T1 {2} ON T1.""AbsEntry"" = T0.""AbsEntry""
    INNER JOIN ""PKL1"" T4 {2} ON T1.""AbsEntry"" = T4.""AbsEntry"" AND T1.""PickEntry"" = T4.""PickEntry"" AND T4.""PickStatus"" <> 'C'
WHERE T0.""Status"" <> 'C'
    AND T1.""ItemCode"" = N'{0}'
    AND T1.""BinAbs"" = {1}
) T0       \r\n"
                             , itemCode?.Replace("'", "''"), binAbsEntry, conn.GetWithNoLock());
                }
                else
                {
                    // Same query without the pick-list branch, so only SU quantity reduces the
                    // bin's on-hand.
                    q = string.Format(@"
SELECT SUM(""Qty"") FROM (
SELECT ""OnHandQty"" AS ""Qty"" FROM ""OIBQ"" T0 {2}
    INNER JOIN ""OBIN"" T1 {2} ON T1.""AbsEntry"" = T0.""BinAbs""
WHERE T0.""ItemCode"" = N'{0}'
    AND T1.""AbsEntry"" = {1}

UNION ALL
SELECT -SUM(T1.""U_Quantity"") as ""Qty"" FROM ""@CT_WMS_OSTU"" T0 {2}
    INNER JOIN ""@CT_WMS_STU1"" T1 {2} ON T1.""Code"" = T0.""Code"" AND T1.""U_ItemCode"" = N'{0}'
WHERE T0.""U_Status"" = 'O'
    AND T0.""U_BinAbs"" = {1}  

) T0       \r\n"
                                           , itemCode?.Replace("'", "''"), binAbsEntry, conn.GetWithNoLock());
                }

                return conn.ExecuteScalar<double>(q);
            }

            /// <summary>
            /// Get qty for allocation
            /// </summary>
            /// <param name="conn">conn</param>
            /// <param name="itemCode">item code</param>
            /// <param name="whsCode">warehouse code</param>
            public double GetAllocQtyForItemAndWhs(TransactionWMS transaction, WMSConnection conn, string itemCode, string whsCode)
            {

                // Has no on-hand branch and both branches are negated, so the result is zero or
                // negative: minus (pick allocation in the warehouse's bins plus open SU quantity).
                // Example: 4 allocated and 1 on SU gives -5. Unlike
                // GetRealAvailableQtyForItemAndWhs, the warehouse here is matched through the
                // bin's OBIN row.
                string q = string.Format(@"
SELECT SUM(""Qty"") FROM (
SELECT -SUM(T1.""RelQtty"" + T1.""PickQtty"") AS ""Qty"" FROM ""OPKL"" T0 {2}
    INNER JOIN ""PKL2"" T1 {2} ON T1.""AbsEntry"" = T0.""AbsEntry""
    INNER JOIN ""PKL1"" T4 {2} ON T1.""AbsEntry"" = T4.""AbsEntry"" AND T1.""PickEntry"" = T4.""PickEntry"" AND T4.""PickStatus"" <> 'C'
INNER JOIN ""OBIN"" T2 {2} ON T2.""AbsEntry"" = T1.""BinAbs""
WHERE T0.""Status"" <> 'C'
    AND T1.""ItemCode"" = N'{0}'
    AND T2.""WhsCode"" = N'{1}'

UNION ALL
SELECT  -SUM(T1.""U_Quantity"") as ""Qty"" FROM ""@CT_WMS_OSTU"" T0 {2}
    INNER JOIN ""@CT_WMS_STU1"" T1 {2} ON T0.""Code"" = T1.""Code"" AND T1.""U_ItemCode"" = N'{0}'
WHERE T0.""U_Status"" = 'O' 
    AND T0.""U_WhsCode"" = N'{1}'
) T0
", itemCode?.Replace("'", "''"), whsCode?.Replace("'", "''"), conn.GetWithNoLock());

                return conn.ExecuteScalar<double>(q);
            }
        }
    }
}
