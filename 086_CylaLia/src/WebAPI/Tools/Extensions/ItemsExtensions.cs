/*
 * Static extension methods on WMSConnection that read item master data. They resolve an item code
 * from a scanned code, barcode, batch, serial or substitute code, and classify items by batch or
 * serial management. They also read units of measure and their conversions, find the single bin
 * that holds stock, and report flags such as active, sales BOM or catch weight. Most methods build
 * one SQL string, with values passed through EscapeSql or a ParseParameter helper, and run it
 * through ExecuteScalar or ExecuteList. GetWithNoLock supplies the table hint. No state is kept
 * between calls; only GetItemCode and GetManageSerialMethodOnReleaseOnly call other methods of
 * this class.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Extensions;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;
using System.Linq;
using ParamBuilder = CylaLia.Core2.DI.Database.ParamBuilder;

namespace CylaLia.WebAPI.Tools.Extensions
{
    /// <summary>
    /// Has no fields, so each result depends only on the arguments and the database contents at the
    /// moment of the call.
    /// </summary>
    public static class ItemsExtensions
    {
        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in a SQL literal: O'Brien
        /// becomes O''Brien. Null comes back as null, which interpolation and string.Format both
        /// turn into empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        public static bool IsWarehouseItem(this WMSConnection connection, string itemCode)
        {
            // Counts matching rows whose InvntItem is 'Y', so an unknown code or a non-inventory
            // item both give false instead of an error.
            return connection.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"OITM\" T0 WHERE T0.\"InvntItem\" = 'Y' AND T0.\"ItemCode\" = N'{EscapeSql(itemCode)}'") > 0;
        }

        /// <summary>
        /// Tries several sources in turn and stops at the first that gives a non-empty code: item
        /// code or CodeBars, then the OBCD barcodes, then batch or serial numbers if configured,
        /// then the partner's substitute code.
        /// </summary>
        public static string GetItemCode(this WMSConnection connection, string itemCodeOrCodeBars, string cardCode = "")
        {
            var itemCode = "";
            // A null or empty scan returns "" without touching the database.
            if (string.IsNullOrEmpty(itemCodeOrCodeBars))
            {
                return itemCode;
            }

            var escapedCode = EscapeSql(itemCodeOrCodeBars);
            // The UNION merges matches on the item code, the CodeBars column and the OBCD barcode
            // table and removes duplicates, so an item found by several routes yields one row.
            itemCode = connection.ExecuteScalar<string>($@"
                SELECT ""ItemCode"" FROM ""OITM"" T0 {connection.GetWithNoLock()} WHERE (T0.""ItemCode"" = N'{escapedCode}' OR T0.""CodeBars"" = N'{escapedCode}')
                UNION
                SELECT ""ItemCode"" FROM ""OBCD"" T1 {connection.GetWithNoLock()} WHERE T1.""BcdCode"" = '{escapedCode}'
            ");
            // This fallback runs only when nothing matched and the
            // CommonCheckBatchOrSerialWhenScanItem setting is true. Batch is checked before
            // serial, so a value known as both resolves through OBTN.
            if (string.IsNullOrEmpty(itemCode) && CustomConfigurationManager.GetReader(connection).ReadBoolValue("CommonCheckBatchOrSerialWhenScanItem"))
            {
                if (WarehouseExtensions.IsBatchNumber(connection, itemCodeOrCodeBars))
                {
                    itemCode = connection.GetItemCodeFromBatchNumber(itemCodeOrCodeBars);
                }
                else if (WarehouseExtensions.IsSerialNumber(connection, itemCodeOrCodeBars))
                {
                    itemCode = connection.GetItemCodeFromSerialNumber(itemCodeOrCodeBars);
                }
            }

            // The substitute lookup needs a cardCode. With the default "" the search ends here,
            // and the result of the earlier queries is returned unchanged.
            if (string.IsNullOrEmpty(itemCode) &&
                !string.IsNullOrEmpty(cardCode))
            {
                // Reuses escapedCode from the first query and matches the Substitute column for
                // this business partner in OSCN.
                itemCode = connection.ExecuteScalar<string>($"SELECT \"ItemCode\" FROM \"OSCN\" WHERE \"CardCode\" = '{EscapeSql(cardCode)}' AND \"Substitute\" = '{escapedCode}'");
            }

            return itemCode;
        }

        /// <summary>
        /// Batch takes precedence: an item with both ManBtchNum and ManSerNum set to 'Y' reports
        /// 'B'. Neither set gives 'N'.
        /// </summary>
        public static string GetManageType(this WMSConnection connection, string itemCode)
        {
            return connection.ExecuteScalar<string>($@"SELECT CASE WHEN ""ManBtchNum"" = 'Y' THEN 'B' WHEN ""ManSerNum"" = 'Y' THEN 'S' ELSE 'N' END  FROM ""OITM"" {connection.GetWithNoLock()} WHERE ""ItemCode"" = N'{EscapeSql(itemCode)}'");
        }

        /// <summary>
        /// Same B/S/N rule as GetManageType for many items in one round trip. Each code goes
        /// through Parameters.ParseParameter and is joined with commas into the IN list.
        /// </summary>
        public static List<SimpleBusinessItem> GetManageTypes(this WMSConnection connection, List<string> itemCodes)
        {
            var sql = $@"
SELECT ""ItemCode"",CASE WHEN ""ManBtchNum"" = 'Y' THEN 'B' WHEN ""ManSerNum"" = 'Y' THEN 'S' ELSE 'N' END as ""ManageType""  FROM ""OITM"" {connection.GetWithNoLock()} WHERE ""ItemCode"" in ({string.Join(",", itemCodes.Select(k => Parameters.ParseParameter(k)).ToList())})";
            // The row count output is not used; the returned rows each carry ItemCode and
            // ManageType in their header.
            var x = connection.ExecuteList(sql, out var recordCount);
            return x;
        }

        public static string GetManageMethod(this WMSConnection connection, string itemCode)
        {
            return connection.ExecuteScalar<string>($@"SELECT ""MngMethod"" FROM ""OITM"" {connection.GetWithNoLock()} WHERE ""ItemCode"" = N'{EscapeSql(itemCode)}'");
        }

        public static int GetIssuePriBy(this WMSConnection connection, string itemCode)
        {
            return connection.ExecuteScalar<int>($@"SELECT ""IssuePriBy"" FROM ""OITM"" {connection.GetWithNoLock()} WHERE ""ItemCode"" = N'{EscapeSql(itemCode)}'");
        }

        /// <summary>
        /// Takes two separate queries: true only when MngMethod matches "R" and the manage type
        /// matches "S", both compared through EqualsICIC.
        /// </summary>
        public static bool GetManageSerialMethodOnReleaseOnly(this WMSConnection connection, string itemCode)
        {
            return connection.GetManageMethod(itemCode).EqualsICIC("R") && connection.GetManageType(itemCode).EqualsICIC("S");
        }

        public static string GetManageTypeWMS(this WMSConnection connection, string itemCode)
        {
            // Same precedence as GetManageType but spelled 'BN', 'SN' and 'None'.
            return connection.ExecuteScalar<string>($@"SELECT CASE WHEN ""ManBtchNum"" = 'Y' THEN 'BN' WHEN ""ManSerNum"" = 'Y' THEN 'SN' ELSE 'None' END  FROM ""OITM"" {connection.GetWithNoLock()} WHERE ""ItemCode"" = N'{EscapeSql(itemCode)}'");
        }

        public static string GetItemCodeFromBatchNumber(this WMSConnection connection, string distNumber)
        {
            // Matches the batch number against DistNumber in OBTN; the serial variant below does
            // the same against OSRN.
            return connection.ExecuteScalar<string>($@"SELECT ""ItemCode"" FROM ""OBTN"" {connection.GetWithNoLock()} WHERE ""DistNumber"" ='{EscapeSql(distNumber)}'");
        }

        public static string GetItemCodeFromSerialNumber(this WMSConnection connection, string distNumber)
        {
            return connection.ExecuteScalar<string>($@"SELECT ""ItemCode"" FROM ""OSRN"" {connection.GetWithNoLock()} WHERE ""DistNumber"" ='{EscapeSql(distNumber)}'");
        }

        /// <summary>
        /// Builds one of two queries and returns the item row only when exactly one row comes back.
        /// The lock hint is built locally: " WITH (NOLOCK)" normally, and empty when
        /// connection.IsHana is true.
        /// </summary>
        public static SimpleBusinessItem GetItemDetails(this WMSConnection connection, string itemCode)
        {
            var nolock = " WITH (NOLOCK)";
            if (connection.IsHana)
            {
                nolock = string.Empty;
            }

            string sql = "";
            // Joins the default revision row (U_Default = 'Y') from @CT_PF_IDT1 and reads
            // U_CTSRSerialization, defaulting to 'N'. Purchase and sales UoM fall back to 'BOX'
            // when the unit is -1 or missing. For example, SUoMEntry -1 gives RealSalesUoM '' but
            // SalesUoM 'BOX'.
            if (connection.IsPFInstalled)
            {
                // In the format string, {0} is the escaped item code and {1} is the lock hint
                // placed after each of the first two tables.
                sql = string.Format(@"SELECT 
T0.""ItemCode"",
COALESCE(T0.""ItemName"", '') AS ""ItemName"",
CASE WHEN iuom.""UomEntry"" != -1 THEN iuom.""UomCode"" ELSE '' END AS ""UoM"", 
CASE WHEN suom.""UomEntry"" != -1 THEN suom.""UomCode"" ELSE '' END AS ""RealSalesUoM"",
CASE WHEN puom.""UomEntry"" != -1 THEN puom.""UomCode"" ELSE 'BOX' END AS ""PurchaseUoM"",
CASE WHEN suom.""UomEntry"" != -1 THEN suom.""UomCode"" ELSE 'BOX' END AS ""SalesUoM"",
CASE WHEN T0.""ManBtchNum"" = 'Y' THEN 'B'
	 WHEN T0.""ManSerNum"" = 'Y' THEN 'S'
     WHEN T0. ""ManBtchNum"" = 'N' AND T0.""ManSerNum"" = 'N' THEN 'N'
END AS ""ManageType"",
T0.""NumInSale"",
COALESCE(T1.""U_Code"", '') AS ""Revision"",
COALESCE(T1.""U_Description"", '') AS ""RevisionName"",
T0.""OnHand"" AS ""TotalQty"",
T0.""InvntItem"" AS ""InventoryItem"",
T0.""InvntryUom"" AS ""InvntryUom"",
T0.""BuyUnitMsr"" AS ""BuyUnitMsr"",
T0.""SalUnitMsr"" AS ""SalUnitMsr"",
COALESCE(T0.""U_CTSRSerialization"", 'N') AS ""SerializationEnabled""
FROM ""OITM"" T0 {1}
    LEFT JOIN  ""@CT_PF_IDT1"" T1 {1} ON T0.""ItemCode"" = T1.""U_ParentItemCode""  AND T1.""U_Default"" = 'Y'
    LEFT JOIN ""OUOM"" iuom ON iuom.""UomEntry"" = T0.""IUoMEntry""
    LEFT JOIN ""OUOM"" suom ON suom.""UomEntry"" = T0.""SUoMEntry""
    LEFT JOIN ""OUOM"" puom ON puom.""UomEntry"" = T0.""PUoMEntry""
WHERE ""ItemCode"" = N'{0}' ", EscapeSql(itemCode), nolock);
            }
            else
            {
                // Without the revision table, Revision and RevisionName are fixed to '',
                // SerializationEnabled is fixed to 'N', all UoM fallbacks are '', and SalUnitMsr
                // is not selected.
                sql = string.Format(@"SELECT 
T0.""ItemCode"",
COALESCE(T0.""ItemName"", '') AS ""ItemName"",
CASE WHEN iuom.""UomEntry"" != -1 THEN iuom.""UomCode"" ELSE '' END AS ""UoM"", 
CASE WHEN suom.""UomEntry"" != -1 THEN suom.""UomCode"" ELSE '' END AS ""RealSalesUoM"",
CASE WHEN puom.""UomEntry"" != -1 THEN puom.""UomCode"" ELSE '' END AS ""PurchaseUoM"",
CASE WHEN suom.""UomEntry"" != -1 THEN suom.""UomCode"" ELSE '' END AS ""SalesUoM"",
CASE WHEN T0.""ManBtchNum"" = 'Y' THEN 'B'
	 WHEN T0.""ManSerNum"" = 'Y' THEN 'S'
     WHEN T0.""ManBtchNum"" = 'N' AND T0.""ManSerNum"" = 'N' THEN 'N'
END AS ""ManageType"",
T0.""NumInSale"",
'' AS ""Revision"",
'' AS ""RevisionName"",
T0.""OnHand"" AS ""TotalQty"",
T0.""InvntItem"" AS ""InventoryItem"",
T0.""InvntryUom"" AS ""InvntryUom"",
T0.""BuyUnitMsr"" AS ""BuyUnitMsr"",
'N' AS ""SerializationEnabled""
FROM ""OITM""  T0 {1}
    LEFT JOIN ""OUOM"" iuom ON iuom.""UomEntry"" = T0.""IUoMEntry""
    LEFT JOIN ""OUOM"" suom ON suom.""UomEntry"" = T0.""SUoMEntry""
    LEFT JOIN ""OUOM"" puom ON puom.""UomEntry"" = T0.""PUoMEntry""
WHERE ""ItemCode"" = N'{0}' ", EscapeSql(itemCode), nolock);
            }

            var returnRecordCount = 0;
            var items = connection.ExecuteList(sql, out returnRecordCount);
            // Zero rows, or several rows (for example, more than one default revision joined in
            // the first branch), both give null.
            if (items.Count == 1)
            {
                return items.FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Returns the bin AbsEntry only when exactly one bin in the warehouse holds a positive
        /// quantity of that batch for the item; otherwise it returns -1.
        /// </summary>
        public static int GetIsOneBinAbsBatchNumber(this WMSConnection connection, string itemCode, string distNumber, string whsCode)
        {
            var nolock = connection.GetWithNoLock();
            var escapedWhsCode = EscapeSql(whsCode);
            var escapedItemCode = EscapeSql(itemCode);
            var escapedDistNumber = EscapeSql(distNumber);
            // The first pass only counts. For example, a batch split over bins 4 and 9 gives 2,
            // and the method returns -1 without a second query.
            var recordCount = connection.ExecuteScalar<int>($@"SELECT COUNT(*) FROM ""OBIN"" T0 {nolock} INNER JOIN ""OBBQ"" T1 {nolock} ON T0.""AbsEntry"" = T1.""BinAbs"" INNER JOIN ""OBTN"" T2 {nolock} ON T2.""AbsEntry"" = T1.""SnBMDAbs"" WHERE T1.""WhsCode"" = N'{escapedWhsCode}' AND T1.""ItemCode"" = N'{escapedItemCode}' AND T1.""OnHandQty"" > 0 AND T2.""DistNumber"" = N'{escapedDistNumber}'");
            if (recordCount == 1)
            {
                // The same joins and filters run again to fetch the single bin's AbsEntry, now
                // known to be unique.
                return connection.ExecuteScalar<int>($@"SELECT T0.""AbsEntry"" FROM ""OBIN"" T0 {nolock} INNER JOIN ""OBBQ"" T1 {nolock} ON T0.""AbsEntry"" = T1.""BinAbs"" INNER JOIN ""OBTN"" T2 {nolock} ON T2.""AbsEntry"" = T1.""SnBMDAbs"" WHERE T1.""WhsCode"" = N'{escapedWhsCode}' AND T1.""ItemCode"" = N'{escapedItemCode}' AND T1.""OnHandQty"" > 0 AND T2.""DistNumber"" = N'{escapedDistNumber}'");
            }

            return -1;
        }

        public static int GetBinAbsSerialNumber(this WMSConnection connection, string itemCode, string serialNumber, string whsCode)
        {
            // Unlike the batch variant, this does not count matches first. It returns whatever
            // ExecuteScalar yields for the serial's bin with positive on-hand stock.
            return connection.ExecuteScalar<int>($@"SELECT T0.""AbsEntry"" FROM ""OBIN"" T0 INNER JOIN ""OSBQ"" T1 {connection.GetWithNoLock()} ON T0.""AbsEntry"" = T1.""BinAbs"" INNER JOIN ""OSRN"" T2 {connection.GetWithNoLock()} ON T2.""AbsEntry"" = T1.""SnBMDAbs"" WHERE T1.""WhsCode"" = N'{EscapeSql(whsCode)}' AND T1.""ItemCode"" = N'{EscapeSql(itemCode)}'  AND  T1.""OnHandQty"" > 0 AND T2.""DistNumber"" = N'{EscapeSql(serialNumber)}'");
        }

        public static string GetDistNumberForBatchAbsEntry(this WMSConnection connection, int absEntry)
        {
            // absEntry is written as a quoted literal and compared with the AbsEntry column.
            return connection.ExecuteScalar<string>($@"SELECT ""DistNumber"" FROM ""OBTN"" {connection.GetWithNoLock()} WHERE ""AbsEntry"" = '{absEntry}' ");
        }

        public static int GetSysNumberForBatchAbsEntry(this WMSConnection connection, int absEntry)
        {
            return connection.ExecuteScalar<int>($@"SELECT ""SysNumber"" FROM ""OBTN"" {connection.GetWithNoLock()} WHERE ""AbsEntry"" = '{absEntry}' ");
        }

        public static int GetAbsEntryForItemSysNumber(this WMSConnection connection, string itemCode, int sysNumber)
        {
            // Both values go through Parameters.ParseParameter, and no lock hint is added here.
            return connection.ExecuteScalar<int>("SELECT \"AbsEntry\" FROM \"OSRN\" WHERE \"SysNumber\" = " + Parameters.ParseParameter(sysNumber) + " AND \"ItemCode\" = " + Parameters.ParseParameter(itemCode));
        }

        public static int GetAbsEntryForItemSerialNumber(this WMSConnection connection, string itemCode, string serialNumber)
        {
            return connection.ExecuteScalar<int>("SELECT \"AbsEntry\" FROM \"OSRN\" WHERE \"DistNumber\" = " + Parameters.ParseParameter(serialNumber) + " AND \"ItemCode\" = " + Parameters.ParseParameter(itemCode));
        }

        public static int GetBinAbsItem(this WMSConnection connection, string itemCode, string whsCode)
        {
            // The reserved quantities enter as negative Qty through UNION ALL, so the outer GROUP
            // BY and HAVING can add them to the on-hand rows of the same bin. Field1 and Field2
            // repeat BinCode and the net quantity.
            var sql = @"
SELECT T0.""AbsEntry"", T0.""BinCode"", SUM(T0.""Qty"") AS ""OnHandQty"", T0.""BinCode"" AS ""Field1"", SUM(T0.""Qty"") AS ""Field2""  FROM ( 
SELECT DISTINCT T0.""AbsEntry"", T0.""BinCode"", SUM(T1.""OnHandQty"") AS ""Qty"" FROM ""OBIN"" T0 
    INNER JOIN ""OIBQ"" T1 ON T0.""AbsEntry"" = T1.""BinAbs"" 
WHERE T1.""WhsCode"" = " + Parameters.ParseParameter(whsCode) + @" 
    AND T1.""ItemCode"" = " + Parameters.ParseParameter(itemCode) + @" 
    AND T1.""OnHandQty"" > 0 
GROUP BY 
    T0.""AbsEntry"", T0.""BinCode"" 

UNION ALL 
SELECT T0.""U_BinAbs"" AS ""AbsEntry"", T0.""U_BinCode"" AS ""BinCode"", -SUM(T1.""U_Quantity"") AS ""Qty"" FROM ""@CT_WMS_OSTU"" T0 
    INNER JOIN ""@CT_WMS_STU1"" T1 ON T0.""Code"" = T1.""Code"" AND T1.""U_ItemCode"" = " + Parameters.ParseParameter(itemCode) + @" 
WHERE T0.""U_Status"" = 'O' 
    AND T0.""U_WhsCode"" = " + Parameters.ParseParameter(whsCode) + @" 
GROUP BY 
    T0.""U_BinAbs"", T0.""U_BinCode"" 
) T0 
GROUP BY 
    T0.""AbsEntry"", T0.""BinCode"" 
HAVING SUM(""Qty"") > 0  
ORDER BY ""OnHandQty"" DESC
";
            int recordCount = 0;
            List<SimpleBusinessItem> x = connection.ExecuteList(sql, out recordCount);
            // Exactly one remaining bin gives its AbsEntry; no bin or several bins give -1.
            if (x.Count == 1)
            {
                return x.FirstOrDefault().Header["AbsEntry"];
            }

            return -1;
        }

        public static bool ItemIsSalesBom(this WMSConnection connection, string itemCode)
        {
            // Counts OITT rows whose Code is the item and whose TreeType is 'S'; any match gives
            // true.
            return connection.ExecuteScalar<int>($@"SELECT COUNT(*) FROM ""OITT"" {connection.GetWithNoLock()} WHERE ""Code"" = '{EscapeSql(itemCode)}' AND ""TreeType"" = 'S'") > 0;
        }

        public static double GetQtyPerPackadeForItem(this WMSConnection connection, string itemCode)
        {
            // Reads SalPackUn from OITM as a double.
            var sql = string.Format("SELECT \"SalPackUn\" FROM OITM {1} WHERE \"ItemCode\" = N'{0}'", EscapeSql(itemCode), connection.GetWithNoLock());
            return connection.ExecuteScalar<double>(sql);
        }

        public static bool IsInventoryItem(this WMSConnection connection, string itemCode)
        {
            var sql = string.Format("SELECT \"InvntItem\" FROM OITM {1} WHERE \"ItemCode\" = N'{0}'", EscapeSql(itemCode), connection.GetWithNoLock());
            var x = connection.ExecuteScalar<string>(sql);
            // Compares with "Y" exactly and case-sensitively on the scalar that ExecuteScalar
            // returns.
            return x.Equals("Y");
        }

        public static bool IsSalesItem(this WMSConnection connection, string itemCode)
        {
            var sql = string.Format("SELECT \"SellItem\" FROM OITM {1} WHERE \"ItemCode\" = N'{0}'", EscapeSql(itemCode), connection.GetWithNoLock());
            var x = connection.ExecuteScalar<string>(sql);
            return x.Equals("Y");
        }

        public static DateTime WarmingExpiryDateForItem(this WMSConnection connection, string itemCode)
        {
            var sql = string.Format("SELECT \"U_ExpWarn\" FROM \"@CT_PF_OIDT\" {1} WHERE \"U_ItemCode\" = N'{0}'", EscapeSql(itemCode), connection.GetWithNoLock());
            var x = connection.ExecuteScalar<int>(sql);
            var now = DateTime.Today;
            return now.AddDays(x);
        }

        public static int GetItemUomGroupEntry(this WMSConnection connection, string itemCode)
        {
            // Reads UgpEntry for the item from OITM.
            return connection.ExecuteScalar<int>("SELECT \"UgpEntry\" FROM \"OITM\" " + connection.GetWithNoLock() + " WHERE \"ItemCode\" = '" + EscapeSql(itemCode) + "'");
        }

        /// <summary>
        /// Runs two steps: the barcode's UomEntry for this item from OBCD, then the UGP1 row for
        /// that group and entry.
        /// </summary>
        public static double GetItemDefaultQtyFromUomBarcode(this WMSConnection connection, string itemCode, string itemBarcode, int uomGroup)
        {
            var nolock = connection.GetWithNoLock();
            var uomEntry = connection.ExecuteScalar<int>("SELECT \"UomEntry\" FROM \"OBCD\" " + nolock + " WHERE \"BcdCode\" = '" + EscapeSql(itemBarcode) + "' AND \"ItemCode\" = '" + EscapeSql(itemCode) + "'");
            var SimpleBusinessItem = connection.ExecuteMultiFieldQuery($@"SELECT * FROM ""UGP1"" {nolock} WHERE ""UgpEntry"" = {uomGroup} AND ""UomEntry"" = {uomEntry}");
            // No UGP1 row for the pair leaves the header empty, and 0.0 is returned instead of a
            // base quantity.
            if (SimpleBusinessItem.Header.Count > 0)
            {
                return SimpleBusinessItem.Header.GetValue<double>("BaseQty");
            }
            else
            {
                return 0.0;
            }
        }

        public static double GetItemBaseQtyCodeFromUom(this WMSConnection connection, string itemCode, string uom)
        {
            var nolock = connection.GetWithNoLock();
            // Because the WHERE clause filters on T2.ItemCode, a UoM code with no OBCD barcode row
            // for this item yields no row even though the joins are LEFT joins.
            return connection.ExecuteScalar<double>("SELECT \"T0\".\"BaseQty\" FROM \"UGP1\" \"T0\" " + nolock + " LEFT JOIN \"OUOM\" \"T1\" " + nolock + " ON (\"T0\".\"UomEntry\"= \"T1\".\"UomEntry\") LEFT JOIN \"OBCD\" \"T2\" " + nolock + " ON (\"T0\".\"UomEntry\"= \"T2\".\"UomEntry\") WHERE \"T1\".\"UomCode\" = '" + EscapeSql(uom) + "' AND \"T2\".\"ItemCode\" = '" + EscapeSql(itemCode) + "'");
        }

        public static string GetItemUomCodeFromUomBarcode(this WMSConnection connection, string itemCode, string itemBarcode, int uomGroup)
        {
            var nolock = connection.GetWithNoLock();
            // Returns the UoM code of the unit attached to this barcode for this item.
            return connection.ExecuteScalar<string>("SELECT \"T1\".\"UomCode\" FROM \"OBCD\" \"T0\" " + nolock + " LEFT JOIN \"OUOM\" \"T1\" " + nolock + " ON (\"T0\".\"UomEntry\"= \"T1\".\"UomEntry\") WHERE \"BcdCode\" = '" + EscapeSql(itemBarcode) + "' AND \"ItemCode\" = '" + EscapeSql(itemCode) + "'");
        }

        public static string GetItemUomCodeFromUomBarName(this WMSConnection connection, string itemCode, string itemBarcode, int uomGroup)
        {
            var nolock = connection.GetWithNoLock();
            return connection.ExecuteScalar<string>("SELECT \"T1\".\"UomCode\" FROM \"OBCD\" \"T0\" " + nolock + " LEFT JOIN \"OUOM\" \"T1\" " + nolock + " ON (\"T0\".\"UomEntry\"= \"T1\".\"UomEntry\") WHERE \"BcdCode\" = '" + EscapeSql(itemBarcode) + "' AND \"ItemCode\" = '" + EscapeSql(itemCode) + "'");
        }

        public static string GetItemUomCodeFromBarCode(this WMSConnection connection, string BarCode)
        {
            var nolock = connection.GetWithNoLock();
            // Looks up the barcode alone, for whichever item owns it, and returns the code of its
            // unit.
            return connection.ExecuteScalar<string>("SELECT \"T1\".\"UomCode\" FROM \"OBCD\" \"T0\" LEFT JOIN \"OUOM\" \"T1\" " + nolock + " on (\"T0\".\"UomEntry\" = \"T1\".\"UomEntry\") WHERE \"T0\".\"BcdCode\" = '" + EscapeSql(BarCode) + "'");
        }

        public static int GetUomEntryByUomCode(this WMSConnection connection, string uomCode)
        {
            return connection.ExecuteScalar<int>("SELECT \"T0\".\"UomEntry\" FROM  \"OUOM\" \"T0\" " + connection.GetWithNoLock() + " WHERE \"UomCode\" = '" + EscapeSql(uomCode) + "'");
        }

        public static string GetUomCodeByUomEntry(this WMSConnection connection, int uomEntry)
        {
            // -1 is treated as no unit here, matching the != -1 checks in the queries above, so it
            // returns an empty string without a query.
            if (uomEntry == -1)
            {
                return string.Empty;
            }

            return connection.ExecuteScalar<string>($@"SELECT ""T0"".""UomCode"" FROM ""OUOM"" ""T0"" {connection.GetWithNoLock()} WHERE ""UomEntry"" = {uomEntry}");
        }

        public static bool IsSerializedItem(this WMSConnection connection, string itemCode)
        {
            // Passes the item code as the named parameter @ItemCode through QueryManager and runs
            // it on connection.Token. The using block disposes the recordset on every path.
            var query = new QueryManager();
            query.CommandText = @"SELECT ""U_CTSRSerialization"" FROM OITM " + connection.GetWithNoLock() + " WHERE \"ItemCode\" = @ItemCode";
            query.AddParameter("ItemCode", itemCode);
            using (var rs = query.Execute(connection.Token))
            {
                // An unknown item gives false; otherwise the first field is compared with "Y"
                // ignoring case.
                if (rs.RecordCount == 0)
                {
                    return false;
                }

                return rs.Fields.Item(0).Value.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public static bool IsSerializedItemByDistNumber(this WMSConnection connection, string distNumber)
        {
            var query = new QueryManager();
            var nolock = connection.GetWithNoLock();
            // Goes from a serial DistNumber in OSRN to its item's flag. The WHERE on T2 makes the
            // LEFT JOIN keep only items that have that serial.
            query.CommandText = @"SELECT ""U_CTSRSerialization"" FROM OITM T1 " + nolock + " LEFT JOIN OSRN T2 " + nolock + " ON (T1.\"ItemCode\"=T2.\"ItemCode\") WHERE T2.\"DistNumber\" = @DistNumber";
            query.AddParameter("DistNumber", distNumber);
            using (var rs = query.Execute(connection.Token))
            {
                if (rs.RecordCount == 0)
                {
                    return false;
                }

                return rs.Fields.Item(0).Value.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Returns true only when the query yields 1. Validity is checked before frozen state. With
        /// validFor 'Y', the item is active only between validFrom and validTo. With frozenFor 'Y',
        /// it is inactive inside the frozen range. Otherwise it is active. Null bounds become
        /// 1899-01-01 or 9999-01-01, leaving that side open.
        /// </summary>
        public static bool IsItemActive(this WMSConnection connection, string itemCode)
        {
            var paramItemCode = Parameters.ParseParameter(itemCode);
            var nolock = connection.GetWithNoLock();
            var oldQuery = @"SELECT
CASE 
	WHEN T0.""validFor"" = 'Y' 
		THEN(CASE
				WHEN ISNULL(T0.""validFrom"", '1899-01-01') <= CAST(CURRENT_TIMESTAMP AS DATE) AND CAST(CURRENT_TIMESTAMP AS DATE) <= ISNULL(T0.""validTo"", '9999-01-01')
				THEN 1
				ELSE 0 END)
	WHEN T0.""frozenFor"" = 'Y'
		THEN(CASE
				WHEN ISNULL(T0.""frozenFrom"", '1899-01-01') <= CAST(CURRENT_TIMESTAMP AS DATE) AND CAST(CURRENT_TIMESTAMP AS DATE) <= ISNULL(T0.""frozenTo"", '9999-01-01')
				THEN 0
				ELSE 1 END)
	ELSE 1
END
FROM ""OITM"" T0 " + nolock + @"
WHERE T0.""ItemCode"" = " + paramItemCode;

            // Same logic as oldQuery, with IFNULL in place of ISNULL; this variant runs when
            // connection.IsHana is true.
            var newQuery = @"SELECT
CASE 
	WHEN T0.""validFor"" = 'Y' 
		THEN(CASE
				WHEN IFNULL(T0.""validFrom"", '1899-01-01') <= CAST(CURRENT_TIMESTAMP AS DATE) AND CAST(CURRENT_TIMESTAMP AS DATE) <= IFNULL(T0.""validTo"", '9999-01-01')
				THEN 1
				ELSE 0 END)
	WHEN T0.""frozenFor"" = 'Y'
		THEN(CASE
				WHEN IFNULL(T0.""frozenFrom"", '1899-01-01') <= CAST(CURRENT_TIMESTAMP AS DATE) AND CAST(CURRENT_TIMESTAMP AS DATE) <= IFNULL(T0.""frozenTo"", '9999-01-01')
				THEN 0
				ELSE 1 END)
	ELSE 1
END
FROM ""OITM"" T0 " + nolock + @"
WHERE T0.""ItemCode"" = " + paramItemCode;

            if (connection.IsHana)
            {
                // For example, validFor 'Y' with validTo set to yesterday makes the CASE yield 0,
                // so the item is reported inactive.
                return connection.ExecuteScalar<int>(newQuery) == 1;
            }

            return connection.ExecuteScalar<int>(oldQuery) == 1;
        }

        public static bool IsCatchWeightItem(this WMSConnection connection, string itemCode)
        {
            // True only for batch-managed items with UgpEntry -1 whose U_CTCatchWeight equals "Y"
            // ignoring case. A missing item or a failed condition gives false.
            var sql = $@"
SELECT ""U_CTCatchWeight"" FROM ""OITM"" {connection.GetWithNoLock()} WHERE ""ManBtchNum"" = 'Y' AND ""UgpEntry"" = -1  AND ""ItemCode"" = {Parameters.ParseParameter(itemCode)}";
            return string.Equals(connection.ExecuteScalar<string>(sql), "Y", StringComparison.InvariantCultureIgnoreCase);
        }

         public static List<string> GetCatchWeightItems(this WMSConnection connection, List<string> itemCodes)
        {
            // Applies the same conditions in SQL, but with an exact 'Y', and returns only the item
            // codes that pass, in the order the query returns them.
            var sql = $@"
SELECT ""ItemCode"" FROM ""OITM"" {connection.GetWithNoLock()} WHERE ""ManBtchNum"" = 'Y' AND ""UgpEntry"" = -1 AND ""U_CTCatchWeight"" = 'Y' AND ""ItemCode"" in ({string.Join(",", itemCodes.Select(k => Parameters.ParseParameter(k)).ToList())})";
            var returnRecordCount = 0;
            var x = connection.ExecuteList(sql, out returnRecordCount);
            return x.Select(k => k.Header.GetValue<string>("ItemCode")).ToList();
        }

        public static string GetInventoryUoM(this WMSConnection connection, string itemCode)
        {
            var nolock = connection.GetWithNoLock();
            // Returns the inventory unit code, or '' when IUoMEntry is -1 or has no OUOM row.
            return connection.ExecuteScalar<string>($@"SELECT CASE WHEN iuom.""UomEntry"" != -1 THEN iuom.""UomCode"" ELSE '' END AS ""IUoMCode"" 
            FROM ""OITM"" i {nolock} 
            LEFT JOIN ""OUOM"" iuom {nolock} ON iuom.""UomEntry"" = i.""IUoMEntry"" 
            WHERE ""ItemCode"" = {Parameters.ParseParameter(itemCode)}");


        }
        public static string GetCatchWeightInventoryUoM(this WMSConnection connection, string itemCode)
        {

            // Always returns "BOX" without a query, the same text the first GetItemDetails query
            // uses as its purchase and sales UoM fallback.
            return "BOX";
        }

        public static int GetItemGroupForItem(this WMSConnection conn, string itemCode)
        {
            // Uses the ParamBuilder alias from Core2 for the item code, unlike the Parameters
            // helper used earlier in this class.
            return conn.ExecuteScalar<int>("SELECT \"ItmsGrpCod\" FROM \"OITM\" " + conn.GetWithNoLock() + " WHERE \"ItemCode\" = " + ParamBuilder.ParseParameter(itemCode));
        }

        public static int GetPkl2LinNum(this WMSConnection conn, int absEntry, int pickEntry, string itemCode, int snBEntry, int binAbs)
        {
            // All five key columns (AbsEntry, PickEntry, ItemCode, SnBEntry and BinAbs) must match
            // for a PKL2 line number to be returned.
            return conn.ExecuteScalar<int>("select \"Pkl2LinNum\" from \"PKL2\" " + conn.GetWithNoLock() + " where \"AbsEntry\" = " + ParamBuilder.ParseParameter(absEntry) + " and \"PickEntry\" = " + ParamBuilder.ParseParameter(pickEntry) + " and \"ItemCode\" = " + ParamBuilder.ParseParameter(itemCode) + " and \"SnBEntry\" = " + ParamBuilder.ParseParameter(snBEntry) + " and \"BinAbs\" = " + ParamBuilder.ParseParameter(binAbs));
        }

        public static SimpleBusinessItem GetMinimumStockAttributes(this WMSConnection conn, string itemCode)
        {
            // Joins OADM with ON 1=1 so the item row also carries the BlockZeroQ value from OADM.
            string sql = string.Format(@"SELECT
T0.""ItemCode"",
T0.""MinLevel"",
T0.""ByWh"",
T1.""BlockZeroQ""
FROM ""OITM"" T0 {0}
INNER JOIN ""OADM"" T1 ON 1=1
WHERE T0.""ItemCode"" = {1}", conn.GetWithNoLock(), ParamBuilder.ParseParameter(itemCode));

            int returnRecordCount = 0;
            var items = conn.ExecuteList(sql, out returnRecordCount);
            // A missing item gives null. So does a second OADM row, because it would double the
            // result to two rows.
            if (items.Count == 1)
            {
                return items[0];
            }

            return null;
        }
    }
}
