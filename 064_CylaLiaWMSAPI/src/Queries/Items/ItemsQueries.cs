/*
 * Looks up unit-of-measure values for items and picks first-in-first-out bins for items held in
 * warehouses. Each query goes through a QueryManager, runs with the caller's token and reads the
 * returned CTRecordset. The batch lookup splits item/warehouse pairs by manage type. It fills one
 * of two SQL templates with an OR-joined filter and the connection's no-lock hint, then maps each
 * item to the bin code of its oldest stocked bin. The single-item overload runs a parameterized
 * query instead and hands back the open recordset, ordered oldest bin first.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Server.Tools;
using CylaLia.WMS.API.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Queries.Items
{
    public class ItemsQueries
    {
        /// <summary>
        /// Template for manage type N: {0} is the item/warehouse filter on the log table, {1} is
        /// text placed before the on-hand test and must end in AND when not empty, and {2} is the
        /// no-lock hint. The CTE finds each bin's earliest log date per item for action types 1, 19
        /// and 4. ROW_NUMBER then ranks an item's stocked, unrestricted bins by that date, and
        /// RowNum = 1 keeps only the oldest. Column 2 is BinCode.
        /// </summary>
        private const string FIFOBinsWitnOnHandQtyNone = @"
with ""SNB"" as
(
SELECT T1.""BinAbs"", MIN(T1.""SnBMDAbs"") AS ""BIN_TRANSDATE_VIEW_COL_SNBMDABS_ALIAS"", MIN(T0.""DocDate"") AS ""BIN_TRANSDATE_VIEW_COL_BINTRANSDATE_ALIAS"",T0.""ItemCode""
		FROM  ""OILM"" T0  {2}
									INNER  JOIN ""OBTL"" T1  {2} ON  T1.""MessageID"" = T0.""MessageID""
								WHERE T0.""ActionType"" IN(1 ,19 ,4 )   AND  ({0})   
								GROUP BY T1.""BinAbs"",T0.""ItemCode""
)
select * from (
SELECT top 9999 T0.""ItemCode"",T1.""AbsEntry"",T1.""BinCode"",T1.""BinCode"" AS ""Loc""
,ROW_NUMBER() OVER (PARTITION BY T0.""ItemCode"" ORDER BY min(T2.""BIN_TRANSDATE_VIEW_COL_BINTRANSDATE_ALIAS"")) AS ""RowNum""
FROM  ""OIBQ"" T0 {2} 
										   JOIN ""OBIN"" T1  {2} ON  T1.""AbsEntry"" = T0.""BinAbs"" 
										  JOIN ""SNB"" T2  {2} ON  T2.""BinAbs"" = T0.""BinAbs"" and T2.""ItemCode"" = T0.""ItemCode""
									WHERE {1} T0.""OnHandQty"" > 0  AND  T1.""RtrictType"" NOT IN(1,3,4) 
								GROUP BY T0.""ItemCode"",T1.""AbsEntry"",T2.""BIN_TRANSDATE_VIEW_COL_BINTRANSDATE_ALIAS"",T1.""BinCode""
								ORDER BY T2.""BIN_TRANSDATE_VIEW_COL_BINTRANSDATE_ALIAS""
) T20 where ""RowNum"" = 1
";
        /// <summary>
        /// Template for manage type S: {0} is the filter and {1} the no-lock hint. Bins are ranked
        /// per item by earliest log date among action types 1, 19 and 20 where OSBQ shows OnHandQty
        /// above zero, and RowNum = 1 keeps the oldest. Column 2 is the bin code (Loc), the same
        /// position as in the N template.
        /// </summary>
        private const string FIFOBinsWitnOnHandQtySerial = @"
SELECT ""ItemCode"",""AbsEntry"",""Loc"", ""DocDate"" FROM (

SELECT T1.""AbsEntry"" ""AbsEntry"",T1.""BinCode"" AS ""Loc"", min(T2.""DocDate"") ""DocDate"", min(T2.""ItemCode"") ""ItemCode"",
		ROW_NUMBER() OVER (PARTITION BY T2.""ItemCode"" ORDER BY min(T2.""DocDate"")) AS ""RowNum""
						FROM  ""OBTL"" T0  {1}  
						LEFT OUTER  JOIN ""OBIN"" T1  {1} ON  T0.""BinAbs"" = T1.""AbsEntry""    
						LEFT OUTER  JOIN ""OILM"" T2  {1} ON  T0.""MessageID"" = T2.""MessageID""   
						LEFT OUTER JOIN  ""OSBQ"" T3  {1} ON T0.""BinAbs"" = T3.""BinAbs"" and T2.""ItemCode"" =T3.""ItemCode"" 
						WHERE ({0})  AND  T2.""ActionType"" IN(1,19,20) 
						 and T3.""OnHandQty"" > 0
						group by t1.""AbsEntry"",T2.""ItemCode"",T1.""BinCode""						
) T10 WHERE T10.""RowNum"" = 1";

        /// <summary>
        /// Returns the first column of the first row from the ItemGetUomBaseQty query, or 1.0 when
        /// no row comes back, so an unmatched unit acts as a factor of one.
        /// </summary>
        public static double GetItemBaseQtyForUom(string token, Boolean isHana, string itemCode, string uomCode)
        {
            double logFactor = 1.0;

            QueryManager qm = new QueryManager();
            qm.CommandText = WMSAPIResourceManager.GetResource(isHana, "ItemGetUomBaseQty");
            qm.AddParameter("ItemCode", itemCode);
            qm.AddParameter("UomCode", uomCode);
            using (CTRecordset rs = qm.Execute(token)) { 
                if (rs.RecordCount > 0) {
                    logFactor = rs.Fields.Item(0).Value;
                }
            }

            return logFactor;
        }

        /// <summary>
        /// Returns the first column of the first row from the UomEntryFromUomCode query, or 0 when
        /// no row matches uomCode.
        /// </summary>
        public static int GetUomEntryFromUomCode(string token, Boolean isHana, string uomCode)
        {
            int retVal = 0;

            QueryManager qm = new QueryManager();
            qm.CommandText = WMSAPIResourceManager.GetResource(isHana, "UomEntryFromUomCode");
            qm.AddParameter("UomCode", uomCode);

            using (CTRecordset rs = qm.Execute(token))
            {
                if (rs.RecordCount > 0)
                {
                    retVal = rs.Fields.Item(0).Value;
                }
            }

            return retVal;
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Doubles single quotes so a value stays inside its quoted literal, e.g. AB'1 becomes
            // AB''1; null passes through and ends up as the empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string GetWhereGroups(IEnumerable<ItemWhsManage> items, string itemCode = "ItemCode", string whsCode = "WhsCode")
        {
            // Each pair is wrapped in parentheses, so joining with a bare "or" still gives valid
            // SQL: pairs (A, W1) and (B, W2) give (col='A' and whs='W1')or(col='B' and whs='W2').
            // An empty sequence gives an empty string.
            string query = string.Join("or", items
                .Select(k => @"(" + itemCode + "='" + EscapeSqlLiteral(k.ItemCode) + @"' and " + whsCode + "='" + EscapeSqlLiteral(k.WhsCode) + @"')"));
            return query;
        }

        public static Dictionary<ItemWhsManage, string> GetItemFIFOBinsWitnOnHandQtyBatches(CylaLia.Connection.WMSConnection conn, List<ItemWhsManage> itemWhsManages)
        {
            Dictionary<ItemWhsManage, string> ret = new Dictionary<ItemWhsManage, string>();
            // Returning here keeps an empty filter out of the templates.
            if (!itemWhsManages.Any())
            {
                return ret;
            }
            
            // Only N and S are queried; pairs with any other ManageType get no entry in the
            // result.
            List<string> manageTypes = new List<string>();
            manageTypes.Add("N");
            manageTypes.Add("S");

            // One QueryManager serves both passes. Only CommandText changes and no parameters are
            // added, because GetWhereGroups inlines the values.
            QueryManager qm = new QueryManager();
            string noLock = conn.GetWithNoLock();
            manageTypes.ForEach(mt =>
            {
                var items = itemWhsManages.Where(k => k.ManageType == mt);
                if (items.Any())
                {
                    string whereItemCode = string.Empty;
                    string havingItemCode = string.Empty;
                    string query = string.Empty;
                    if (mt == "N")
                    {
                        whereItemCode = GetWhereGroups(items, @"T0.""ItemCode""", @"T0.""LocCode""");
                        // An empty prefix leaves the WHERE clause starting directly at the on-hand
                        // test.
                        havingItemCode = "";
                        query = string.Format(FIFOBinsWitnOnHandQtyNone, whereItemCode, havingItemCode, noLock);
                    }
                    else if (mt == "S")
                    {
                        whereItemCode = GetWhereGroups(items, @"T2.""ItemCode""", @"T2.""LocCode""");
                        query = string.Format(FIFOBinsWitnOnHandQtySerial, whereItemCode, noLock);
                    }
                    qm.CommandText = query;
                    // The using covers the following if statement, so the recordset is disposed
                    // after its rows are read.
                    using (CTRecordset rs = qm.Execute(conn.Token))
                    if (rs.RecordCount > 0)
                    {
                        while (!rs.EoF)
                        {
                            string rowItemCode = rs.Fields.Item(0).Value;
                            // The warehouse comes from the first input pair with this item code.
                            // If one item appears for several warehouses in the same pass, every
                            // row maps to that first warehouse, and First throws if no pair
                            // matches.
                            string whsCode = items.First(k => k.ItemCode == rowItemCode).WhsCode;
                            ItemWhsManage itemWhsManage = new ItemWhsManage(){ItemCode = rs.Fields.Item(0).Value, WhsCode = whsCode};
                            string val;
                            ret.TryGetValue(itemWhsManage, out val);
                            // A key is added only when no non-empty bin is stored for it, so when
                            // several rows share a key the first one read wins.
                            if (string.IsNullOrEmpty(val))
                            {
                                // The value is column 2, which holds the bin code in both
                                // templates.
                                ret.Add(new ItemWhsManage() { ItemCode = rs.Fields.Item(0).Value, WhsCode = whsCode}, rs.Fields.Item(2).Value);
                            }
                            rs.MoveNext();
                        }
                    }

                }
            });

            return ret;
        }

        /// <summary>
        /// The caller owns the returned recordset and must dispose it. S returns AbsEntry and the
        /// earliest date per bin. N returns bin details, OnHandQty and the earliest log date, and
        /// it includes bins with negative OnHandQty because its test is &lt;&gt; 0. Both queries
        /// list the oldest bin first.
        /// </summary>
        public static CTRecordset GetItemFIFOBinsWitnOnHandQtyBatches(CylaLia.Connection.WMSConnection conn, string manageType, string itemCode, string whsCode)
        {
            QueryManager queryManager = new QueryManager();
            string noLock = conn.GetWithNoLock();
            switch (manageType)
            {
                case "S":
                    queryManager.CommandText = @"
SELECT T1.""AbsEntry"", min(T2.""DocDate"")
						FROM  ""OBTL"" T0 " + noLock + @"  
						LEFT OUTER  JOIN ""OBIN"" T1 " + noLock + @" ON  T0.""BinAbs"" = T1.""AbsEntry""    
						LEFT OUTER  JOIN ""OILM"" T2 " + noLock + @" ON  T0.""MessageID"" = T2.""MessageID""   
						LEFT OUTER JOIN  ""OSBQ"" T3 " + noLock + @" ON T0.""BinAbs"" = T3.""BinAbs"" and T2.""ItemCode"" =T3.""ItemCode"" 
						WHERE T2.""LocCode"" = (@WhsCode)  AND  T2.""ItemCode"" = (@ItemCode)  AND  T2.""ActionType"" IN(1,19,20) 
						 and T3.""OnHandQty"" > 0
						group by t1.""AbsEntry""  
						ORDER BY min(T2.""DocDate"") ASC";
                    break;
                case "N":
                    // The LEFT JOIN keeps bins that have no matching log rows; their date column
                    // is null.
                    queryManager.CommandText = @"
with ""SNB"" as
(
SELECT T1.""BinAbs"", MIN(T1.""SnBMDAbs"") AS ""BIN_TRANSDATE_VIEW_COL_SNBMDABS_ALIAS"", MIN(T0.""DocDate"") AS ""BIN_TRANSDATE_VIEW_COL_BINTRANSDATE_ALIAS"" FROM  ""OILM"" T0 " + noLock + @"
									INNER  JOIN ""OBTL"" T1 " + noLock + @" ON  T1.""MessageID"" = T0.""MessageID""
								WHERE T0.""ActionType"" IN(1 ,19 ,4 )   AND  T0.""LocCode"" = @WhsCode  AND  T0.""ItemCode"" = @ItemCode   
								GROUP BY T1.""BinAbs""
)
SELECT T1.""AbsEntry"", T1.""BinCode"", T1.""AltSortCod"", T1.""NoAutoAllc"", T0.""OnHandQty"", T2.""BIN_TRANSDATE_VIEW_COL_BINTRANSDATE_ALIAS"" AS ""BIN_TRANSDATE_VIEW_COL_BINTRANSDATE_ALIAS"", T1.""RtrictType"" FROM  ""OIBQ"" T0 " + noLock + @" 
										 INNER  JOIN ""OBIN"" T1 " + noLock + @" ON  T1.""AbsEntry"" = T0.""BinAbs""
										LEFT OUTER  JOIN ""SNB"" T2 " + noLock + @" ON  T2.""BinAbs"" = T0.""BinAbs""
									WHERE T0.""ItemCode"" = @ItemCode  AND  T0.""WhsCode"" = @WhsCode  AND  T0.""OnHandQty"" <> 0  AND  T1.""RtrictType"" NOT IN(1,3,4) 
									ORDER BY T2.""BIN_TRANSDATE_VIEW_COL_BINTRANSDATE_ALIAS""";
                    break;
            }
            // Both parameters are added whichever query was chosen; each query text references
            // @ItemCode and @WhsCode.
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("WhsCode", whsCode);
            return queryManager.Execute(conn.Token);
        }
    }
}
