/*
 * Reads batch quantities for an item by building SQL text and fetching one number through
 * conn.ExecuteScalar. Variants cover every bin except one, a single bin, and the whole warehouse.
 * The bin and warehouse variants can subtract lines of open storage units (status 'O', manage type
 * 'B'). A separate method copies a bin's released and allocated quantities onto a business item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Base.Extensions;

namespace CylaLia.Base.Tools
{
    public partial class ItemQuantityTools
    {
        public partial class ManageBatch
        {

            /// <summary>
            /// Adds the batch's positive bin stock in every bin of the warehouse except
            /// apartFromBinAbs, minus open storage-unit lines in those same bins. Rows are grouped
            /// per batch record, only groups with a positive total are kept, and they are ordered
            /// by lowest system number first.
            /// </summary>
            private double GetBatchQtyOtherThanBin(CylaLia.Connection.WMSConnection conn, string itemCode, string distNumber, string whsCode, int apartFromBinAbs)
            {
                string queryString = @"
SELECT SUM(""OnHandQty"") AS ""OnHandQty"" FROM (
SELECT T0.""DistNumber"" , T1.""OnHandQty"" AS ""OnHandQty"", T0.""AbsEntry"", T2.""BinCode"" AS ""Loc"", T0.""SysNumber"" FROM ""OBTN"" T0 {4}
    INNER JOIN ""OBBQ"" T1 {4} ON T0.""AbsEntry"" = T1.""SnBMDAbs"" 
    INNER JOIN ""OBIN"" T2 {4} ON T1.""BinAbs"" = T2.""AbsEntry""
WHERE 
    T1.""ItemCode"" = N'{0}' 
		AND T0.""DistNumber"" = '{1}'
        AND T2.""AbsEntry"" <> {3}
        AND T1.""OnHandQty"" > 0
        AND T1.""WhsCode"" = '{2}'

UNION ALL
SELECT T0.""DistNumber"", -T1.""U_Quantity"" AS ""OnHandQty"", T0.""AbsEntry"", T2.""U_BinCode"" AS ""Loc"", T0.""SysNumber"" FROM ""@CT_WMS_OSTU"" T2 {4}
    INNER JOIN ""@CT_WMS_STU1"" T1 {4} ON T2.""Code"" = T1.""Code""
    LEFT JOIN ""OBTN"" T0 {4} ON T1.""U_SnOrBtnAbs"" = T0.""AbsEntry"" 
WHERE 
	T2.""U_BinAbs"" <> {3}
		AND T1.""U_DistNumber"" = '{1}'
	    AND T2.""U_WhsCode"" = '{2}'
	    AND T2.""U_Status"" = 'O' 
	    AND T1.""U_ItemCode"" = '{0}'
	    AND T1.""U_ManageType"" = 'B'
    	AND T1.""U_SnOrBtnAbs"" <> 0
) T0

GROUP BY
	T0.""DistNumber"", T0.""AbsEntry""
HAVING SUM(""OnHandQty"") > 0 
ORDER BY MAX(T0.""SysNumber"") ASC
";
                // Placeholders are {0} item, {1} batch number, {2} warehouse, {3} the bin to leave
                // out, and {4} the text from conn.GetWithNoLock after each table alias. The three
                // strings pass through EscapeSqlLiteral before they are inlined.
                var afq = String.Format(queryString, EscapeSqlLiteral(itemCode), EscapeSqlLiteral(distNumber), EscapeSqlLiteral(whsCode), apartFromBinAbs, conn.GetWithNoLock());
                var fq = conn.ExecuteScalar<double>(afq);
                return fq;
            }

            /// <summary>
            /// Without GROUP BY, the HAVING clause tests the whole sum. Bin stock 10 with open
            /// storage-unit lines of 4 gives 6. Lines of 12 give -2, which HAVING drops, so no row
            /// comes back.
            /// </summary>
            public double GetBatchQtyForBin(CylaLia.Connection.WMSConnection conn, string itemCode, string distNumber, string whsCode, int binAbsEntry, bool excludeSU = true)
            {
                StringBuilder queryString = new StringBuilder();
                queryString.Append(@"
SELECT SUM(""OnHandQty"") AS ""OnHandQty"" FROM (
SELECT T0.""DistNumber"" , T1.""OnHandQty"" AS ""OnHandQty"", T0.""AbsEntry"", T2.""BinCode"" AS ""Loc"", T0.""SysNumber"" FROM ""OBTN"" T0 {4}
    INNER JOIN ""OBBQ"" T1 {4} ON T0.""AbsEntry"" = T1.""SnBMDAbs"" 
    INNER JOIN ""OBIN"" T2 {4} ON T1.""BinAbs"" = T2.""AbsEntry""
WHERE 
    T1.""ItemCode"" = N'{0}' 
	    AND T0.""DistNumber"" = '{1}'
        AND T1.""OnHandQty"" > 0
        AND T1.""WhsCode"" = '{2}'
        AND T2.""AbsEntry"" = {3}");

                // When excludeSU is false, only bin stock is summed, so quantity held on open
                // storage units still counts.
                if (excludeSU == true)
                {
                    queryString.Append(@" UNION ALL
SELECT T0.""DistNumber"", -T1.""U_Quantity"" AS ""OnHandQty"", T0.""AbsEntry"", T2.""U_BinCode"" AS ""Loc"", T0.""SysNumber"" FROM ""@CT_WMS_OSTU"" T2 {4}
    INNER JOIN ""@CT_WMS_STU1"" T1 {4} ON T2.""Code"" = T1.""Code""
    LEFT JOIN ""OBTN"" T0 {4} ON T1.""U_SnOrBtnAbs"" = T0.""AbsEntry"" 
WHERE 
    T2.""U_Status"" = 'O' 
        AND T2.""U_WhsCode"" = '{2}'
		AND T2.""U_BinAbs"" = {3}
	    AND T1.""U_ItemCode"" = '{0}'
	    AND T1.""U_DistNumber"" = '{1}'
	    AND T1.""U_ManageType"" = 'B'
	    AND T1.""U_SnOrBtnAbs"" <> 0");
                }

                queryString.Append(@") T0
HAVING SUM(""OnHandQty"") > 0 
ORDER BY MAX(T0.""SysNumber"") ASC
");
                var afq = String.Format(queryString.ToString(), EscapeSqlLiteral(itemCode), EscapeSqlLiteral(distNumber), EscapeSqlLiteral(whsCode), binAbsEntry, conn.GetWithNoLock());
                var fq = conn.ExecuteScalar<double>(afq);
                return fq;
            }

            /// <summary>
            /// Sums warehouse batch quantity from OBTQ, with no positive filter or HAVING, so the
            /// total may be negative. Here {1} is the warehouse and {2} the batch number, which
            /// matches the argument order below.
            /// </summary>
            private double GetBatchQtyForWhs(CylaLia.Connection.WMSConnection conn, string itemCode, string distNumber, string whsCode, bool excludeSU = true)
            {
                var queryString = new StringBuilder();
                queryString.Append(@"SELECT SUM(T0.""Quantity"") FROM(
SELECT T0.""Quantity"" AS ""Quantity"" FROM ""OBTQ"" T0 INNER JOIN ""OBTN"" T1 ON T0.""MdAbsEntry"" = T1.""AbsEntry""
WHERE
    T1.""ItemCode"" = N'{0}'
    AND T0.""WhsCode"" = N'{1}'
    AND T1.""DistNumber"" = N'{2}'");

                if (excludeSU == true)
                {
                    queryString.Append(@" UNION ALL
SELECT -T1.""U_Quantity"" AS ""Quantity"" FROM ""@CT_WMS_OSTU"" T0
INNER JOIN ""@CT_WMS_STU1"" T1 ON T0.""Code"" = T1.""Code""
LEFT JOIN ""OBTN"" T2 ON T1.""U_SnOrBtnAbs"" = T2.""AbsEntry"" 
WHERE 
    T0.""U_WhsCode"" = '{1}'
    AND T0.""U_Status"" = 'O' 
    AND T1.""U_ItemCode"" = '{0}'
    AND T1.""U_DistNumber"" = N'{2}'
    AND T1.""U_ManageType"" = 'B'
    AND T1.""U_SnOrBtnAbs"" <> 0");
                }

                queryString.Append(@") T0");

                var afq = String.Format(queryString.ToString(), EscapeSqlLiteral(itemCode), EscapeSqlLiteral(whsCode), EscapeSqlLiteral(distNumber));
                var fq = conn.ExecuteScalar<double>(afq);

                return fq;
            }

            /// <summary>
            /// Childs must be a List&lt;SubBusinessItem&gt; with at least one entry, or the cast or
            /// index throws. Only the first property row whose BinAbs equals binAbs is used.
            /// Nothing changes unless its RelQtty is above zero.
            /// </summary>
            public void UpdateOpenQuantityWhenAllocated(BusinessItem value, int binAbs)
            {
                var subItem = ((List<SubBusinessItem>)value.Childs)[0].Properties.FirstOrDefault(k => k.GetValue<int>("BinAbs", 0) == binAbs);
                if (subItem != null && subItem.GetValue<double>("RelQtty", 0) > 0)
                {
                    // Open quantity is the released quantity not yet allocated. RelQtty 8 with
                    // Quantity 5 gives 3, and Quantity 10 is clamped to 0.
                    value["OpenQuantity"] = Math.Max(subItem.GetValue<double>("RelQtty", 0) - subItem.GetValue<double>("Quantity", 0), 0);
                    value["PreviousQuantity"] = subItem.GetValue<double>("Quantity", 0);
                    // Adds to the existing StockQuantity instead of replacing it, so repeated
                    // calls accumulate.
                    value["StockQuantity"] += value["OpenQuantity"];
                }
            }

        }
    }
}
