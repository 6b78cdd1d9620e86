/*
 * Static extension methods on WMSConnection answer single warehouse, bin, item, batch and serial
 * lookups by building SQL text and running it through ExecuteScalar, ExecuteList or
 * ExecuteMultiFieldQuery on the connection. String arguments are spliced into literals either
 * through the private Escape helper or through ParamBuilder.ParseParameter, while integer keys are
 * formatted in directly. The available-quantity methods hand off to the ManageNone and ManageBatch
 * managers and divide their result by a units-per-measure factor. The bin-based batch methods
 * first resolve the bin's warehouse with WhsCodeFromBin, and ItemExistsInBin resolves a bin code
 * through BinAbsEntry; otherwise each method runs on its own and nothing is kept between calls.
 */
using static CylaLia.Base.Tools.ItemQuantityTools.ManageBatch;
using static CylaLia.Base.Tools.ItemQuantityTools.ManageNone;
using CylaLia.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;
using System.Linq;
using ManageNone = CylaLia.Base.Tools.ItemQuantityTools.ManageNone;
using ManageBatch = CylaLia.Base.Tools.ItemQuantityTools.ManageBatch;

namespace CylaLia.Base.Extensions.Warehouse
{
    public static class WarehouseExtensions
    {
        /// <summary>
        /// Doubles each single quote so the value stays inside the surrounding SQL literal, e.g.
        /// O'Neil becomes O''Neil; a null argument stays null through the ?. operator, and
        /// interpolating or concatenating null into the query adds no text.
        /// </summary>
        private static string Escape(string value) => value?.Replace("'", "''");

        public static string WhsName(this WMSConnection connection, string whsCode)
        {
            return connection.ExecuteScalar<string>($"SELECT \"WhsName\" FROM \"OWHS\" WHERE \"WhsCode\" = N'{Escape(whsCode)}'");
        }

        public static bool BinEnabled(this WMSConnection connection, string whsCode)
        {
            // A BinActivat value of Y, compared case-insensitively, gives true; any other stored
            // value gives false.
            return connection.ExecuteScalar<string>($"SELECT T0.\"BinActivat\" FROM \"OWHS\" T0 WHERE T0.\"WhsCode\" = N'{Escape(whsCode)}'").Equals("Y", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Gets Bin's Absentry from given bincode or barcode
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="binCodeorBarCode"></param>
        /// <returns>Binabsentry</returns>
        public static int BinAbsEntry(this WMSConnection connection, string binCodeorBarCode, string whsCode = "")
        {
            int retVal = 0;
            // With a warehouse code the match is limited to that warehouse; the parentheses around
            // the BinCode/BarCode OR keep it from bypassing the WhsCode filter, so an equal code
            // in another warehouse is not picked up.
            if (!string.IsNullOrEmpty(whsCode))
            {
                retVal = connection.ExecuteScalar<int>("SELECT T0.\"AbsEntry\" FROM \"OBIN\" T0 WHERE T0.\"WhsCode\" = N'" + Escape(whsCode) + "' AND (T0.\"BinCode\" = N'" + Escape(binCodeorBarCode) + "' OR T0.\"BarCode\" = '" + Escape(binCodeorBarCode) + "') ");
            }
            else
            {
                // Without a warehouse the code is matched across every warehouse, so a code shared
                // by bins in two warehouses can match several rows and the query itself does not
                // choose between them.
                retVal = connection.ExecuteScalar<int>("SELECT T0.\"AbsEntry\" FROM \"OBIN\" T0 WHERE T0.\"BinCode\" = N'" + Escape(binCodeorBarCode) + "' OR T0.\"BarCode\" = '" + Escape(binCodeorBarCode) + "' ");
            }
            return retVal;
        }

        public static string BinCode(this WMSConnection connection, int absEntry)
        {
            // Zero is treated as no bin and returns an empty string without running a query.
            if (absEntry == 0)
                return "";
            return connection.ExecuteScalar<string>($"SELECT T0.\"BinCode\" FROM \"OBIN\" T0 WHERE T0.\"AbsEntry\" = {absEntry}");
        }

        /// <summary>
        /// Same filtering as BinAbsEntry, but returns the stored BinCode, so a scanned barcode
        /// comes back as the bin's code.
        /// </summary>
        public static string BinCode(this WMSConnection connection, string binCodeorBarCode, string whsCode = "")
        {
            string retVal = "";
            if (!string.IsNullOrEmpty(whsCode))
            {
                retVal = connection.ExecuteScalar<string>("SELECT T0.\"BinCode\" FROM \"OBIN\" T0 WHERE T0.\"WhsCode\" = N'" + Escape(whsCode) + "' AND (T0.\"BinCode\" = N'" + Escape(binCodeorBarCode) + "' OR T0.\"BarCode\" = '" + Escape(binCodeorBarCode) + "') ");
            }
            else
            {
                retVal = connection.ExecuteScalar<string>($"SELECT T0.\"BinCode\" FROM \"OBIN\" T0 WHERE T0.\"BinCode\" = N'{Escape(binCodeorBarCode)}' OR T0.\"BarCode\" = '{Escape(binCodeorBarCode)}' ");
            }
            return retVal;
        }

        public static string WhsCode(this WMSConnection connection, int binAbsEntry)
        {
            var sqlQuery = $"SELECT \"WhsCode\" FROM \"OBIN\" WHERE \"AbsEntry\" = {binAbsEntry}";
            return connection.ExecuteScalar<string>(sqlQuery);
        }

        public static string BatchDistNumber(this WMSConnection connection, int batchAbs)
        {
            return connection.ExecuteScalar<string>($"SELECT T0.\"DistNumber\" FROM \"OBTN\" T0 WHERE T0.\"AbsEntry\" = {batchAbs}");
        }

        public static string SerialNumber(this WMSConnection connection, int serialAbs)
        {
            return connection.ExecuteScalar<string>($"SELECT T0.\"DistNumber\" FROM \"OSRN\" T0 WHERE T0.\"AbsEntry\" = {serialAbs}");
        }

        public static bool IsLicensePlate(this WMSConnection connection, string code)
        {
            // The text from GetWithNoLock is placed right after the table alias; any count above
            // zero means the code exists in the storage table.
            return connection.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"@CT_WMS_OSTU\" T0 {connection.GetWithNoLock()} WHERE T0.\"U_Code\" = N'{Escape(code)}'") > 0;
        }

        public static bool ItemExists(this WMSConnection connection, string itemCode)
        {
            return connection.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"OITM\" T0 WHERE T0.\"ItemCode\" = N'{Escape(itemCode)}' ") > 0;
        }

        public static bool ItemExistsInWhs(this WMSConnection connection, string itemCode, string whsCode)
        {
            return connection.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"OITW\" T0 WHERE T0.\"ItemCode\" = N'{Escape(itemCode)}' AND T0.\"WhsCode\" = N'{Escape(whsCode)}'") > 0;
        }

        public static bool ItemExistsInBin(this WMSConnection connection, string itemCode, int binAbs)
        {
            // Only rows with positive OnHandQty count, so an item whose bin quantity has dropped
            // to zero gives false.
            return connection.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"OIBQ\" T0 WHERE T0.\"ItemCode\" = N'{Escape(itemCode)}' AND T0.\"BinAbs\" = {binAbs} AND T0.\"OnHandQty\" > 0") > 0;
        }

        public static bool ItemExistsInBin(this WMSConnection connection, string itemCode, string binCode, string whsCode)
        {
            // Resolves the code or barcode to a bin entry within the given warehouse through
            // BinAbsEntry, then applies the same positive-quantity check as the integer overload,
            // costing two queries.
            return connection.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"OIBQ\" T0 WHERE T0.\"ItemCode\" = N'{Escape(itemCode)}' AND T0.\"BinAbs\" = {BinAbsEntry(connection, binCode, whsCode)} AND T0.\"OnHandQty\" > 0") > 0;
        }

        public static double ItemOnHandQuantityForWhs(this WMSConnection connection, TransactionWMS transactionWMS, string itemCode, string whsCode, bool includeSUQtyInResult = false, double numPerMsr = 1.0, bool skipSAPAllocationQuantity = false)
        {
            // Divides the manager's quantity by numPerMsr to express it in the caller's unit, e.g.
            // 48 with numPerMsr 12 gives 4; with double division a numPerMsr of zero yields
            // infinity or NaN rather than an exception.
            return ManageNone.Manager.GetRealAvailableQtyForItemAndWhs(transactionWMS, connection, itemCode, whsCode, includeSUQtyInResult, skipSAPAllocationQuantity) / numPerMsr;
        }

        public static double ItemOnHandQuantityForBin(this WMSConnection connection, int binAbs, string itemCode, double numPerMsr = 1.0, bool skipSAPAllocationQuantity = false)
        {
            return ManageNone.Manager.GetRealAvailableQtyForItemAndBin(connection, itemCode, binAbs, skipSAPAllocationQuantity) / numPerMsr;
        }

        public static double BatchOnHandQuantityForWhs(this WMSConnection connection, TransactionWMS transactionWMS, string batch, string itemCode, string whsCode, double numPerMsr = 1.0, int excludedBaseDocEntry = -1, string excludedBaseDocType = "")
        {
            // The exclusion arguments are forwarded unchanged, so the defaults -1 and an empty
            // string reach the manager when the caller sets neither.
            return ManageBatch.Manager.GetRealAvailableQtyForBatchAndWhs(transactionWMS, connection, itemCode, batch, whsCode, excludedBaseDocEntry, excludedBaseDocType) / numPerMsr;
        }

        /// <summary>
        /// Same division by numPerMsr as the other wrappers, applied to the result of
        /// GetRealAvailableQtyForBatchAndWhsWithSU.
        /// </summary>
        public static double BatchOnHandQuantityForWhsWithSU(this WMSConnection connection, TransactionWMS transactionWMS, string batch, string itemCode, string whsCode, double numPerMsr = 1.0) => ManageBatch.Manager.GetRealAvailableQtyForBatchAndWhsWithSU(transactionWMS, connection, itemCode, batch, whsCode) / numPerMsr;

        public static double BatchOnHandQuantityForBin(this WMSConnection connection, TransactionWMS transactionWMS, string batch, string itemCode, int binAbs, double numPerMsr = 1.0, int baseDocEntry = -1, bool excludeSU = true, bool useBatchAllocated = true, int excludedBaseDocEntry = -1, string excludedBaseDocType = "", bool useOtherBins = true)
        {
            // The batch manager takes the warehouse as well as the bin, so it is looked up from
            // the bin entry first, adding one query per call.
            string whsCode = WhsCodeFromBin(connection, binAbs);
            // Every flag, including excludeSU, useBatchAllocated and useOtherBins, is forwarded as
            // given, and the result is divided by numPerMsr like the other wrappers.
            return ManageBatch.Manager.GetRealAvailableQtyForBatchAndBin(transactionWMS, connection, itemCode, batch, whsCode, binAbs, baseDocEntry, excludeSU, useBatchAllocated, excludedBaseDocEntry, excludedBaseDocType, useOtherBins) / numPerMsr;
        }

        public static double BatchOnHandQuantityForBinsWithSU(this WMSConnection connection, TransactionWMS transactionWMS, string batch, string itemCode, int binAbs, double numPerMsr = 1.0)
        {
            string whsCode = WhsCodeFromBin(connection, binAbs);
            return ManageBatch.Manager.GetRealAvailableQtyForBatchAndBinWithSU(transactionWMS, connection, itemCode, batch, whsCode, binAbs) / numPerMsr;
        }

        public static double BatchSAPOnHandQtyForBin(this WMSConnection connection, string batch, string itemCode, int binAbs)
        {
            // Reads the stored bin quantity for the batch directly from OBBQ without the manager
            // logic; because of the OnHandQty > 0 filter, an empty bin yields no row rather than a
            // zero row.
            string query = "SELECT T1.\"OnHandQty\" AS \"OnHandQty\" FROM \"OBTN\" T0 INNER JOIN \"OBBQ\" T1 ON T0.\"AbsEntry\" = T1.\"SnBMDAbs\"" +
                $"INNER JOIN \"OBIN\" T2 ON T1.\"BinAbs\" = T2.\"AbsEntry\" WHERE T1.\"ItemCode\" = N'{Escape(itemCode)}' AND T0.\"DistNumber\" = '{Escape(batch)}' AND T1.\"OnHandQty\" > 0 AND T2.\"AbsEntry\" = {binAbs}";
            return connection.ExecuteScalar<double>(query);
        }

        public static double ItemSAPOnHandQuantityForWhs(this WMSConnection connection, string itemCode, string whsCode, bool includeSUQtyInResult = false)
        {
            // Returns the OnHand column as stored, without the adjustments the manager-based
            // ItemOnHandQuantityForWhs applies.
            string query = "SELECT \"OnHand\" AS \"Qty\" FROM \"OITW\" T0 WHERE T0.\"ItemCode\" = N'" + Escape(itemCode) + "' AND T0.\"WhsCode\" = N'" + Escape(whsCode) + "'";

            return connection.ExecuteScalar<double>(query);
        }

        public static double ItemSAPOnHandQuantityForBin(this WMSConnection connection, int binAbs, string itemCode)
        {
            // Stored bin quantity for the item, again without manager logic; the join to OBIN only
            // keeps rows whose bin entry exists.
            string query = $"SELECT \"OnHandQty\" AS \"Qty\" FROM \"OIBQ\" T0 INNER JOIN \"OBIN\" T1 ON T1.\"AbsEntry\" = T0.\"BinAbs\" WHERE T0.\"ItemCode\" = N'{Escape(itemCode)}' AND T1.\"AbsEntry\" = {binAbs}";

            return connection.ExecuteScalar<double>(query);
        }

        public static double BatchSAPOnHandQtyforWhs(this WMSConnection connection, string batch, string itemcode, string whsCode)
        {
            // Joins the warehouse quantity row to its batch through MdAbsEntry and matches the
            // batch by DistNumber within the item.
            string query = "SELECT T0.\"Quantity\" AS \"Quantity\" FROM \"OBTQ\" T0 INNER JOIN \"OBTN\" T1 ON T0.\"MdAbsEntry\" = T1.\"AbsEntry\" WHERE T1.\"ItemCode\" = N'" + Escape(itemcode) + "' AND T0.\"WhsCode\" = N'" + Escape(whsCode) + "' AND T1.\"DistNumber\" = N'" + Escape(batch) + "'";
            return connection.ExecuteScalar<double>(query);
        }

        public static bool ReceivingBinEnabled(this WMSConnection connection, string whsCode)
        {
            // Same Y check as BinEnabled, applied to the RecBinEnab column.
            return connection.ExecuteScalar<string>($"SELECT \"RecBinEnab\" FROM \"OWHS\" WHERE \"WhsCode\" = '{Escape(whsCode)}'").Equals("Y", StringComparison.InvariantCultureIgnoreCase);
        }

        public static int SerialAbs(this WMSConnection connection, string itemCode, string distNumber)
        {
            // A non-empty item code narrows the match to that item; otherwise the serial number
            // alone is used and may match serials of several items.
            if (!string.IsNullOrEmpty(itemCode))
                return connection.ExecuteScalar<int>("SELECT T0.\"AbsEntry\" FROM \"OSRN\" T0 WHERE T0.\"ItemCode\" = " + ParamBuilder.ParseParameter(itemCode) + " AND T0.\"DistNumber\" = " + ParamBuilder.ParseParameter(distNumber));
            return connection.ExecuteScalar<int>("SELECT T0.\"AbsEntry\" FROM \"OSRN\" T0 WHERE T0.\"DistNumber\" = " + ParamBuilder.ParseParameter(distNumber));
        }

        public static List<SimpleBusinessItem> SerialAbs(this WMSConnection connection, string itemCode, List<string> distNumbers)
        {
            // Builds an IN list of escaped, quoted numbers and returns AbsEntry with DistNumber
            // per row so the caller can map each number to its entry; numbers not found produce no
            // row, and the row count output is discarded.
            return connection.ExecuteList("SELECT T0.\"AbsEntry\",T0.\"DistNumber\" FROM \"OSRN\" T0 WHERE T0.\"ItemCode\" = " + ParamBuilder.ParseParameter(itemCode) + " AND T0.\"DistNumber\" in (" + string.Join(",", distNumbers.Select(k => "'" + Escape(k) + "'").ToArray()) + ")", out _);
        }

        public static int BatchAbs(this WMSConnection connection, string itemCode, string distNumber)
        {
            // As in SerialAbs, the item filter applies only when an item code is given.
            if (!string.IsNullOrEmpty(itemCode))
                return connection.ExecuteScalar<int>("SELECT T0.\"AbsEntry\" FROM \"OBTN\" T0 WHERE T0.\"ItemCode\" = " + ParamBuilder.ParseParameter(itemCode) + " AND T0.\"DistNumber\" = " + ParamBuilder.ParseParameter(distNumber));
            return connection.ExecuteScalar<int>("SELECT T0.\"AbsEntry\" FROM \"OBTN\" T0 WHERE T0.\"DistNumber\" = " + ParamBuilder.ParseParameter(distNumber));
        }

        public static int SysNumberForBatch(this WMSConnection connection, string itemCode, string batchNumber)
        {
            // Returns the batch's SysNumber within the item; the item code is required here.
            return connection.ExecuteScalar<int>($"SELECT \"SysNumber\" FROM \"OBTN\" WHERE \"ItemCode\" = '{Escape(itemCode)}' AND \"DistNumber\" = '{Escape(batchNumber)}'");
        }

        public static int SysNumberForSerialNumber(this WMSConnection connection, string itemCode, string serialNumber)
        {
            // Same lookup as for batches, against the serial table OSRN.
            return connection.ExecuteScalar<int>($"SELECT \"SysNumber\" FROM \"OSRN\" WHERE \"ItemCode\" = '{Escape(itemCode)}' AND \"DistNumber\" = '{Escape(serialNumber)}'");
        }

        public static int SysNumberForSerialAbsEntry(this WMSConnection connection, string itemCode, int absEntry)
        {
            return connection.ExecuteScalar<int>($"SELECT \"SysNumber\" FROM \"OSRN\" WHERE \"ItemCode\" = '{Escape(itemCode)}' AND \"AbsEntry\" = '{absEntry}'");
        }

        public static List<SimpleBusinessItem> SysNumberForSerialNumber(this WMSConnection connection, string itemCode, List<string> serialNumbers)
        {
            // Like the list overload of SerialAbs, but returns SysNumber with DistNumber so each
            // serial can be matched back to its system number.
            return connection.ExecuteList($"SELECT \"SysNumber\",\"DistNumber\" FROM \"OSRN\" WHERE \"ItemCode\" = '{Escape(itemCode)}' AND \"DistNumber\" in ({string.Join(",", serialNumbers.Select(k => "'" + Escape(k) + "'").ToArray())})", out _);
        }

        public static int AbsEntryForSerialSysNumber(this WMSConnection connection, string itemCode, int absEntry)
        {
            // The absEntry argument is compared against SysNumber, so the caller passes a system
            // number and gets the matching AbsEntry back.
            return connection.ExecuteScalar<int>($"SELECT \"AbsEntry\" FROM \"OSRN\" WHERE \"ItemCode\" = '{Escape(itemCode)}' AND \"SysNumber\" = '{absEntry}'");
        }

        public static bool IsBin(this WMSConnection connection, string barOrBinCode)
        {
            // Matches either the bin code or the barcode in any warehouse, whereas IsBinCode below
            // accepts the bin code only.
            return connection.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"OBIN\" WHERE \"BinCode\" = N'{Escape(barOrBinCode)}' OR \"BarCode\" = '{Escape(barOrBinCode)}'") > 0;
        }

        public static bool IsBinCode(this WMSConnection connection, string binBarCode)
        {
            return connection.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"OBIN\" WHERE \"BinCode\" = N'{Escape(binBarCode)}'") > 0;
        }

        public static bool IsAllowPickListWithEmptyBinLocation(this WMSConnection connection)
        {
            // Company-wide setting read from the single OADM row; EqualsICIC compares it with Y.
            return connection.ExecuteScalar<string>("SELECT \"EmptyPKL\" FROM \"OADM\"").EqualsICIC("Y");
        }

        public static bool IsBlockNegativeInventoryBy(this WMSConnection connection)
        {
            // Another company-wide OADM flag, read with the same Y comparison.
            return connection.ExecuteScalar<string>("SELECT \"BlockZeroQ\" FROM \"OADM\"").EqualsICIC("Y");
        }

        public static bool IsWarehouse(this WMSConnection connection, string whsCode)
        {
            return connection.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"OWHS\" WHERE \"WhsCode\" = N'{Escape(whsCode)}'") > 0;
        }

        public static string WhsCodeFromBin(this WMSConnection connection, string binCode)
        {
            // Besides bin code and barcode, a bin row also matches when its WhsCode equals the
            // argument, so a warehouse code with bins returns itself; a warehouse without bins
            // finds no row here, unlike WhsCodeFromBinOrBarOrWhsCode.
            return connection.ExecuteScalar<string>($"SELECT \"WhsCode\" FROM \"OBIN\" WHERE \"BinCode\" = N'{Escape(binCode)}' OR \"BarCode\" = '{Escape(binCode)}' OR \"WhsCode\" = N'{Escape(binCode)}'");
        }

        public static string WhsCodeFromBin(this WMSConnection connection, int binAbsEntry)
        {
            return connection.ExecuteScalar<string>($"SELECT \"WhsCode\" FROM \"OBIN\" WHERE \"AbsEntry\" = N'{binAbsEntry}'");
        }

        public static string WhsCodeFromBinOrBarOrWhsCode(this WMSConnection connection, string binOrBarOrWhsCode)
        {
            // The left join keeps warehouses that have no bins, so the final OR on T0.WhsCode
            // still finds them; only warehouses with Inactive = 'N' qualify, and a warehouse with
            // many bins gives one row per bin, all carrying the same code.
            return connection.ExecuteScalar<string>(
                $@"
SELECT T0.""WhsCode"" FROM ""OWHS"" T0
LEFT OUTER JOIN ""OBIN"" T1 on T0.""WhsCode"" = T1.""WhsCode""
WHERE T0.""Inactive"" = 'N' AND (T1.""BinCode"" = N'{Escape(binOrBarOrWhsCode)}' 
    OR T1.""BarCode"" = '{Escape(binOrBarOrWhsCode)}' 
    OR T1.""WhsCode"" = N'{Escape(binOrBarOrWhsCode)}' 
    OR T0.""WhsCode"" = N'{Escape(binOrBarOrWhsCode)}')
");
        }

        public static bool IsCopyAllOpenRowsFromSourceDocument(this WMSConnection connection)
        {
            // Unlike the other flag checks, the Y comparison here uses the current culture.
            return connection.ExecuteScalar<string>("SELECT \"BackOrder\" FROM \"OADM\"").Equals("Y", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Gets first assigned BinCode on the Pick List lines for Pick And Pack document.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="pickAbs">PickAbs of specyfic Lines</param>
        /// <param name="pickLineNum">PickEntry of specyfic Lines</param>
        /// <returns>First Assigned BinCode</returns>
        public static string FirstBinCodeLineForPickAndPack(this WMSConnection connection, int pickAbs, int pickLineNum)
        {
            // Only allocations with RelQtty above zero qualify, and TOP 1 keeps a single row for
            // the pick line.
            string strReturn = connection.ExecuteScalar<string>(
                $@"
SELECT TOP 1 T2.""BinCode"" 
FROM ""PKL2"" T0 
INNER JOIN ""OBIN"" T2 ON T0.""BinAbs"" = T2.""AbsEntry"" 
WHERE T0.""AbsEntry"" = '{pickAbs}' 
      AND T0.""PickEntry"" = '{pickLineNum}'
      AND T0.""RelQtty"" > 0 ");
            // Null or empty results both become an empty string, so callers receive a non-null
            // value.
            if (!string.IsNullOrEmpty(strReturn))
            {
                return strReturn;
            }
            else
            {
                return "";
            }
        }

        public static string FirstBinCodeLineForDelivery(this WMSConnection connection, string whsCode, int pickAbs, int pickLineNum)
        {
            // Same lookup as for pick and pack but without the RelQtty filter, so allocations with
            // zero released quantity also count.
            string strReturn = connection.ExecuteScalar<string>(
                $@"
SELECT TOP 1 T2.""BinCode"" 
FROM ""PKL2"" T0 
INNER JOIN ""OBIN"" T2 ON T0.""BinAbs"" = T2.""AbsEntry"" 
WHERE T0.""AbsEntry"" = '{pickAbs}' 
      AND T0.""PickEntry"" = '{pickLineNum}' ");
            // With no bin row the warehouse code passed in is returned instead, so callers get
            // either a bin code or that warehouse code.
            if (!string.IsNullOrEmpty(strReturn))
            {
                return strReturn;
            }
            return whsCode;
        }

        public static bool IsBatchNumber(this WMSConnection connection, string checkBatchNumber)
        {
            // Null or empty input returns false without querying; otherwise any batch with that
            // number for any item counts.
            if (string.IsNullOrEmpty(checkBatchNumber))
                return false;
            return connection.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"OBTN\" {connection.GetWithNoLock()} WHERE \"DistNumber\" = '{Escape(checkBatchNumber)}' ") > 0;
        }

        public static int CountWhsWhereItem(this WMSConnection conncetion, string itemCode)
        {
            // Counts item-warehouse rows with positive OnHand; the inner joins drop rows whose
            // warehouse has no OWHS entry.
            return conncetion.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"OITM\" T0 INNER JOIN \"OITW\" T1 ON T0.\"ItemCode\" = T1.\"ItemCode\" INNER JOIN \"OWHS\" T2 ON T1.\"WhsCode\" = T2.\"WhsCode\" WHERE T0.\"ItemCode\" = N'{Escape(itemCode)}' AND T1.\"OnHand\" > 0");
        }

        public static int CountBinWhereItemInWhs(this WMSConnection connection, string itemCode, string whsCode)
        {
            // Counts bins in the warehouse that hold a positive quantity of the item.
            return connection.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"OBIN\" T0 INNER JOIN \"OIBQ\" T1 ON T0.\"AbsEntry\" = T1.\"BinAbs\" WHERE T1.\"WhsCode\" = '{Escape(whsCode)}' AND T1.\"ItemCode\" = N'{Escape(itemCode)}' AND T1.\"OnHandQty\" > 0 ");
        }

        public static int CountBinWhereItemBatchInWhs(this WMSConnection connection, string itemCode, string batchNumber, string whsCode)
        {
            // OBTN is joined on both item and entry so the batch number is matched only within the
            // item.
            string query = @"
SELECT COUNT(*) FROM ""OBIN"" T0 
    INNER JOIN ""OBBQ"" T1 ON T0.""AbsEntry"" = T1.""BinAbs""
    INNER JOIN ""OBTN"" T2 ON T2.""ItemCode"" = T1.""ItemCode"" AND T2.""AbsEntry"" = T1.""SnBMDAbs""
WHERE T1.""WhsCode"" = " + ParamBuilder.ParseParameter(whsCode) + @"
    AND T1.""ItemCode"" = " + ParamBuilder.ParseParameter(itemCode) + @"
    AND T1.""OnHandQty"" > 0
    AND T2.""DistNumber"" = " + ParamBuilder.ParseParameter(batchNumber) + @"
";
            return connection.ExecuteScalar<int>(query);
        }

        public static int CountOfBatchNumber(this WMSConnection connection, string batchNumber, string itemCode = "")
        {
            // Without an item code the count covers that batch number across all items, so a
            // result above one shows the number is shared.
            if (!string.IsNullOrEmpty(itemCode))
                return connection.ExecuteScalar<int>("SELECT COUNT(*) FROM \"OBTN\" WHERE \"DistNumber\" = " + ParamBuilder.ParseParameter(batchNumber) + " AND \"ItemCode\" = " + ParamBuilder.ParseParameter(itemCode));
            return connection.ExecuteScalar<int>("SELECT COUNT(*) FROM \"OBTN\" WHERE \"DistNumber\" = " + ParamBuilder.ParseParameter(batchNumber));
        }

        public static int CountOfSerialNumber(this WMSConnection connection, string serialNumber, string itemCode = "")
        {
            // Same optional item filter as CountOfBatchNumber, over serial numbers.
            if (!string.IsNullOrEmpty(itemCode))
                return connection.ExecuteScalar<int>("SELECT COUNT(*) FROM \"OSRN\" WHERE \"DistNumber\" = " + ParamBuilder.ParseParameter(serialNumber) + " AND \"ItemCode\" = " + ParamBuilder.ParseParameter(itemCode));
            return connection.ExecuteScalar<int>("SELECT COUNT(*) FROM \"OSRN\" WHERE \"DistNumber\" = " + ParamBuilder.ParseParameter(serialNumber));
        }

        public static string WhsCodeFromSU(this WMSConnection connection, string lplCode)
        {
            // Reads status and warehouse of the storage unit in one query as a header of named
            // fields.
            var data = connection.ExecuteMultiFieldQuery($"SELECT \"U_Status\" as \"Status\", \"U_WhsCode\" as \"WhsCode\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = '{Escape(lplCode)}' ");
            // A status of C, in any case, raises an exception whose translated message embeds the
            // code, e.g. SU 'X1' closed.
            if ((data.Header.Count > 0) && (data.Header["Status"].ToString().Equals("C", StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new Exception(string.Format(connection.Translator().Translate("SU '{0}' closed"), lplCode));
            }
            // Any other status returns the stored warehouse code.
            return data.Header["WhsCode"];
        }

        public static bool IsSerialNumber(this WMSConnection connection, string checkSerialNumber)
        {
            if (string.IsNullOrEmpty(checkSerialNumber))
                return false;
            return connection.ExecuteScalar<int>($"SELECT COUNT(*) FROM \"OSRN\" WHERE \"DistNumber\" = '{Escape(checkSerialNumber)}' ") > 0;
        }

        public static double ReturnAvailableBatchOnHandQTy(this WMSConnection connection, string itemCode, string cardCode, string batch)
        {
            // Sums transaction log quantities for the batch on documents of types '15' and '16'
            // for the business partner and negates the total, so a net negative becomes positive:
            // log rows of -10 and +3 sum to -7 and return 7.
            var query = $@"
SELECT -SUM(T1.""Quantity"") as ""OnHandQty"" FROM ""OITL"" T0
INNER JOIN ""ITL1"" T1 ON T1.""LogEntry"" = T0.""LogEntry""
INNER JOIN ""OBTN"" T2 ON T2.""SysNumber"" = T1.""SysNumber"" AND T2.""ItemCode"" = T1.""ItemCode""
WHERE T1.""ItemCode"" = N'{Escape(itemCode)}'
    AND(T0.""DocType"" = '15' OR T0.""DocType"" = '16')
    AND T0.""CardCode"" = N'{Escape(cardCode)}'
    AND T2.""DistNumber"" = N'{Escape(batch)}'
";

            return connection.ExecuteScalar<double>(query);
        }

        public static double ReturnAvailableSerialOnHandQTy(this WMSConnection connection, string itemCode, string cardCode, string serialNumber)
        {
            // Same negated sum as for batches, with the serial matched through OSRN.
            var query = $@"
SELECT -SUM(T1.""Quantity"") as ""OnHandQty"" FROM ""OITL"" T0
INNER JOIN ""ITL1"" T1 ON T1.""LogEntry"" = T0.""LogEntry""
INNER JOIN ""OSRN"" T2 ON T2.""SysNumber"" = T1.""SysNumber"" AND T2.""ItemCode"" = T1.""ItemCode""
WHERE T1.""ItemCode"" = N'{Escape(itemCode)}'
    AND(T0.""DocType"" = '15' OR T0.""DocType"" = '16')
    AND T0.""CardCode"" = N'{Escape(cardCode)}'
    AND T2.""DistNumber"" = N'{Escape(serialNumber)}'
";

            return connection.ExecuteScalar<double>(query);
        }

        public static double ReturnAvailableNoneManagedOnHandQty(this WMSConnection connection, string itemCode, string cardCode, int docEntry)
        {
            // Reads OpenQty of the item's line on one document entry for the business partner; if
            // the item appears on several lines, the query returns several rows and does not add
            // them up.
            var query = $@"
SELECT T1.""OpenQty"" as ""OnHandQty"" FROM ""ODLN"" T0
INNER JOIN ""DLN1"" T1 ON T1.""DocEntry"" = T0.""DocEntry""
WHERE T1.""ItemCode"" = N'{Escape(itemCode)}'
    AND T0.""CardCode"" = N'{Escape(cardCode)}'
	AND T0.""DocEntry"" = '{docEntry}'
";
            return connection.ExecuteScalar<double>(query);
        }

        public static int DefaultBinAbsForWarehouse(this WMSConnection conn, string whsCode)
        {
            // Returns the warehouse's default bin entry.
            return conn.ExecuteScalar<int>($"SELECT \"DftBinAbs\" FROM \"OWHS\" WHERE \"WhsCode\" = N'{Escape(whsCode)}' ");
        }

        public static bool BinCodeBelongWhs(this WMSConnection conn, string binCode, string whsCode)
        {
            // Matches the bin code only, not the barcode, and only within the given warehouse.
            return conn.ExecuteScalar<int>("SELECT COUNT(\"AbsEntry\") FROM \"OBIN\" WHERE \"BinCode\" = N'" +
                                           Escape(binCode) + "' AND \"WhsCode\" = N'" + Escape(whsCode) + "' ") > 0;
        }

        public static SimpleBusinessItem BinData(this WMSConnection connection, string binCodeorBarCode)
        {
            // Returns the bin's entry, aliased BinAbs, with its code and warehouse as one item;
            // BinDataList runs the same query but returns every matching row, so matches in
            // several warehouses all come back.
            return connection.ExecuteMultiFieldQuery($"SELECT T0.\"AbsEntry\" as \"BinAbs\", T0.\"BinCode\", T0.\"WhsCode\" FROM \"OBIN\" T0 WHERE T0.\"BinCode\" = N'{Escape(binCodeorBarCode)}' OR T0.\"BarCode\" = '{Escape(binCodeorBarCode)}' ");
        }

        public static List<SimpleBusinessItem> BinDataList(this WMSConnection connection, string binCodeOrBarCode)
        {
            return connection.ExecuteList($"SELECT T0.\"AbsEntry\" as \"BinAbs\", T0.\"BinCode\", T0.\"WhsCode\" FROM \"OBIN\" T0 WHERE T0.\"BinCode\" = N'{Escape(binCodeOrBarCode)}' OR T0.\"BarCode\" = '{Escape(binCodeOrBarCode)}' ", out _);
        }

        public static List<SimpleBusinessItem> GetWarehouseListForBatchNumber(this WMSConnection connection, string itemCode, string batchNumber)
        {
            int i = 0;
            // GROUP BY collapses the batch's quantity rows to one row per warehouse that holds a
            // positive quantity.
            string query = @"
SELECT T0.""WhsCode"" FROM OBTQ T0
    INNER JOIN OBTN T1 ON T1.""SysNumber"" = T0.""SysNumber"" and T1.""ItemCode"" = T0.""ItemCode""
WHERE
    T1.""DistNumber"" = '" + Escape(batchNumber) + @"' 
    AND T0.""ItemCode"" = '" + Escape(itemCode) + @"'
    AND T0.""Quantity"" > 0
GROUP BY T0.""WhsCode""
";
            return connection.ExecuteList(query, out i);
        }

        public static string GetWarehouseForSerialNumber(this WMSConnection connection, string itemCode, string serialNumber)
        {
            // Finds the serial's warehouse through OSRQ; there is no quantity filter, so a row is
            // returned even when the stored quantity is zero.
            string query = "SELECT T1.\"WhsCode\" FROM OSRN T0" +
                @"
	INNER JOIN ""OSRQ"" T1 ON T1.""SysNumber"" = T0.""SysNumber"" AND T1.""ItemCode"" = T0.""ItemCode""
WHERE 
	T0.""ItemCode"" = '" + Escape(itemCode) + @"'
	AND T0.""DistNumber"" = '" + Escape(serialNumber) + @"'
";
            return connection.ExecuteScalar<string>(query);
        }

        public static string GetWarehouseForItemCode(this WMSConnection connection, string itemCode)
        {
            // Returns a warehouse where the item has positive OnHand; with no ordering, any of
            // several such warehouses may come back.
            return connection.ExecuteScalar<string>($"SELECT T2.\"WhsCode\" FROM \"OITM\" T0 INNER JOIN \"OITW\" T1 ON T0.\"ItemCode\" = T1.\"ItemCode\" INNER JOIN \"OWHS\" T2 ON T1.\"WhsCode\" = T2.\"WhsCode\" WHERE T0.\"ItemCode\" = N'{Escape(itemCode)}' AND T1.\"OnHand\" > 0 ");
        }

        public static bool IsWarehouseEnabledForItem(this WMSConnection connection, string whsCode, string itemCode)
        {
            string query = @"SELECT ""WhsCode"" FROM ""OITW"" WHERE ""ItemCode"" = '" + Escape(itemCode) + @"' AND ""WhsCode"" = '" + Escape(whsCode) + @"'";
            // True when an OITW row links the item to the warehouse, whatever its quantity; a null
            // or empty result means false.
            return !string.IsNullOrEmpty(connection.ExecuteScalar<string>(query));
        }

        public static int GetDfltBinForItem(this WMSConnection connection, string whsCode, string itemCode)
        {
            // The nested isnull picks the item's default bin for the warehouse first, then its
            // item group's default for that warehouse, then the warehouse default: with null, 5
            // and 2 the result is 5, and with null, null and 2 it is 2.
            string query = @"select isnull(t1.""DftBinAbs"", isnull(t3.""DftBinAbs"", t2.""DftBinAbs"")) from OITM t0 WITH (NOLOCK)
left outer join OITW t1 WITH (NOLOCK) on t0.""ItemCode""=t1.""ItemCode"" and t1.""WhsCode""= N'" + Escape(whsCode) + @"'
left outer join OIGW t3 WITH (NOLOCK) on t0.""ItmsGrpCod""=t3.""ItmsGrpCod"" and t3.""WhsCode""= N'" + Escape(whsCode) + @"'
left outer join owhs t2 WITH (NOLOCK) on t2.""WhsCode""= N'" + Escape(whsCode) + @"'
where t0.""ItemCode"" = N'" + Escape(itemCode) + "'";
            return connection.ExecuteScalar<int>(query);
        }
    }
}
