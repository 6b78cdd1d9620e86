/*
 * Computes batch quantities for a warehouse item by building SQL strings and running them on the
 * given connection. It covers on-hand stock per bin or per warehouse, quantities already
 * allocated, and quantities held on open pick lists or PF pick orders. ManageBatch is reached
 * through its static Manager instance, created on first access. Each private method builds one
 * query, passes user strings through EscapeSqlLiteral, and returns either SimpleBusinessItem rows
 * or a scalar double. Open rows from the @CT_WMS_OSTU and @CT_WMS_STU1 tables enter the stock
 * queries as negative quantities, so the reported stock is on-hand minus those rows.
 * ListFieldsNameToChangeQty then looks for fields on a returned row that mirror its OnHandQty.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Extensions.Batches;
using CylaLia.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.Tools
{
    public partial class ItemQuantityTools
    {
        #region ManageBatch
        public partial class ManageBatch
        {
            /// <summary>
            /// Backing store for Manager; it stays null until Manager is first read, and the same
            /// instance is then returned on every later read.
            /// </summary>
            private static ManageBatch _manager { get; set; }
            public static ManageBatch Manager
            {
                get
                {
                    if (_manager == null)
                    {
                        _manager = new ManageBatch();

                    }
                    return _manager;
                }
            }
            /// <summary>
            /// Doubles each single quote so the value can sit inside a '...' SQL literal, for
            /// example O'Brien becomes O''Brien. A null input returns null, and interpolating null
            /// into the query text yields an empty literal ''.
            /// </summary>
            private static string EscapeSqlLiteral(string value)
            {
                return value?.Replace("'", "''");
            }
            /// <summary>
            /// Returns the allocated quantity per batch (AbsEntry, DistNumber) for one item in one
            /// warehouse location, oldest batch first by create date and then by SysNumber. Only
            /// batches whose summed AllocQty is positive come back. The default
            /// excludedBaseDocEntry of -1 means no document is excluded.
            /// </summary>
            private List<SimpleBusinessItem> GetListBatchWithAllocatedQty(TransactionWMS transaction, WMSConnection conn, string itemCode, string whsCode
                , int excludedBaseDocEntry = -1, string excludedBaseDocType = "")
            {
                // When the configuration flag for the current transaction is set, allocation is
                // ignored and an empty list is returned without querying, so callers treat every
                // batch as unallocated.
                if (transaction == TransactionWMS.StockTransfer && CustomConfigurationManager.GetReader(conn).ReadBoolValue("chbStockTransferSkipSAPAllocationQuantity"))
                {
                    return new List<SimpleBusinessItem>();
                }
                if (transaction == TransactionWMS.Delivery && CustomConfigurationManager.GetReader(conn).ReadBoolValue("DeliverySkipSAPAllocationQuantity"))
                {
                    return new List<SimpleBusinessItem>();
                }

                // Allocations from one base document are left out of the sum only when
                // excludedBaseDocEntry is positive. In that case excludedBaseDocType must parse as
                // an int, or int.Parse throws. For example, entry 120 with type "17" adds AND
                // (T0."DocEntry" != 120 OR T0."DocType" != 17).
                string extraFilter = excludedBaseDocEntry > 0 ? String.Format(" AND (T0.\"DocEntry\" != {0} OR T0.\"DocType\" != {1} )", excludedBaseDocEntry, int.Parse(excludedBaseDocType)) : String.Empty;

                string query = $@"
SELECT SUM(T1.""AllocQty"") as ""AllocQty"", T2.""AbsEntry"", T2.""DistNumber"" FROM ""OITL"" T0
	INNER JOIN ""ITL1"" T1 ON T1.""LogEntry"" = T0.""LogEntry""
	INNER JOIN ""OBTN"" T2 ON T2.""SysNumber"" = T1.""SysNumber"" AND T2.""ItemCode"" = T1.""ItemCode""
WHERE 
	T1.""ItemCode"" = '{EscapeSqlLiteral(itemCode)}'
	    AND T0.""LocCode"" = '{EscapeSqlLiteral(whsCode)}' {extraFilter}
GROUP BY 
		T2.""AbsEntry"", T2.""DistNumber""
HAVING SUM(T1.""AllocQty"") > 0
ORDER BY MAX(T2.""CreateDate"") ASC, MAX(T2.""SysNumber"") ASC
";
                int cnt;
                var result = conn.ExecuteList(query, out cnt);
                return result;
            }
            /// <summary>
            /// Sums picked plus released quantity per batch for one bin, counting only pick list
            /// rows whose line and header status are not 'C' and whose batch has Status '0'.
            /// Batches that are absent from open pick lists produce no row.
            /// </summary>
            private List<SimpleBusinessItem> GetListBatchWithPickAndRellQty(WMSConnection conn, string itemCode, int binAbsEntry)
            {
                string query = $@"
SELECT T0.""DistNumber"", T0.""AbsEntry"", SUM(T0.""Quantity"") as ""Quantity"" FROM (
SELECT T0.""DistNumber"", T0.""AbsEntry"", (T1.""PickQtty"" + T1.""RelQtty"") AS ""Quantity"" FROM ""PKL2"" T1   
    INNER JOIN ""PKL1"" T4 ON T1.""AbsEntry"" = T4.""AbsEntry"" AND T1.""PickEntry"" = T4.""PickEntry"" AND T4.""PickStatus"" <> 'C'
    INNER JOIN ""OPKL"" T3 ON T1.""AbsEntry"" = T3.""AbsEntry"" AND T3.""Status"" <> 'C'
    INNER JOIN ""OBIN"" T2 ON T1.""BinAbs"" = T2.""AbsEntry""
    INNER JOIN ""OBTN"" T0 ON T1.""SnBEntry"" = T0.""AbsEntry"" AND T0.""Status"" = '0'
WHERE 
	T2.""AbsEntry"" = {binAbsEntry}
	AND T1.""ItemCode"" = N'{EscapeSqlLiteral(itemCode)}'
) T0
GROUP BY	
		T0.""DistNumber"",  T0.""AbsEntry""
";
                int cnt;
                var result = conn.ExecuteList(query, out cnt);
                return result;
            }
            private List<SimpleBusinessItem> GetListBatchWithQtyOtherThanBin(WMSConnection conn, string itemCode, string whsCode, int apartFromBinAbs)
            {
                // The UNION ALL adds the open rows as negative OnHandQty before grouping. For
                // example, 10 in a bin and an open row of 4 give 6, while 10 and 10 give 0 and
                // HAVING drops the batch. The open rows are limited to ManageType 'B' with a
                // nonzero batch reference.
                string query = $@"
SELECT T0.""DistNumber"", SUM(""OnHandQty"") AS ""OnHandQty"", T0.""AbsEntry"" FROM (
SELECT T0.""DistNumber"" , T1.""OnHandQty"" AS ""OnHandQty"", T0.""AbsEntry"", T2.""BinCode"" AS ""Loc"", T0.""SysNumber"" FROM ""OBTN"" T0 
    INNER JOIN ""OBBQ"" T1 ON T0.""AbsEntry"" = T1.""SnBMDAbs"" 
    INNER JOIN ""OBIN"" T2 ON T1.""BinAbs"" = T2.""AbsEntry""
WHERE 
    T1.""ItemCode"" = N'{EscapeSqlLiteral(itemCode)}' 
        AND T2.""AbsEntry"" <> {apartFromBinAbs}
        AND T1.""OnHandQty"" > 0
        AND T1.""WhsCode"" = '{EscapeSqlLiteral(whsCode)}'

UNION ALL
SELECT T0.""DistNumber"", -T1.""U_Quantity"" AS ""OnHandQty"", T0.""AbsEntry"", T2.""U_BinCode"" AS ""Loc"", T0.""SysNumber"" FROM ""@CT_WMS_OSTU"" T2
    INNER JOIN ""@CT_WMS_STU1"" T1 ON T2.""Code"" = T1.""Code""
    LEFT JOIN ""OBTN"" T0 ON T1.""U_SnOrBtnAbs"" = T0.""AbsEntry"" 
WHERE 
	T2.""U_BinAbs"" <> {apartFromBinAbs}
	    AND T2.""U_WhsCode"" = '{EscapeSqlLiteral(whsCode)}'
	    AND T2.""U_Status"" = 'O' 
	    AND T1.""U_ItemCode"" = '{EscapeSqlLiteral(itemCode)}'
	    AND T1.""U_ManageType"" = 'B'
    	AND T1.""U_SnOrBtnAbs"" <> 0
) T0

GROUP BY
	T0.""DistNumber"", T0.""AbsEntry""
HAVING SUM(""OnHandQty"") > 0 
ORDER BY MAX(T0.""SysNumber"") ASC
";
                int cnt;
                var result = conn.ExecuteList(query, out cnt);
                return result;
            }
            /// <summary>
            /// Returns net stock per batch and bin (Loc) for the item in the warehouse. This
            /// variant includes entry, manufacture and expiry dates for ordering and display.
            /// </summary>
            private List<SimpleBusinessItem> GetListBatchWithLocationQty(WMSConnection conn, string itemCode, string whsCode)
            {

                // The leading sort expression comes from BatchTools for this item and is written
                // against alias T0. SysNumber is appended as the tie breaker, so batches with
                // equal sort keys keep a stable order.
                var orderByQueryBatch = BatchTools.Manager.GetOrderByQueryBatchQueue(conn, itemCode, "T0");

                // The PF column is added to both SELECT lists and the GROUP BY. Leaving it out of
                // any one of them would break the UNION column count or the grouping.
                var zaplataonPF = conn.IsPFInstalled ? ", T0.\"U_ExpiryTime\"" : "";
                // The lock hint from the connection is inserted after every table in this query.
                string nolock = conn.GetWithNoLock();
                string query = $@"
SELECT T0.""DistNumber"", SUM(""OnHandQty"") AS ""OnHandQty"", T0.""Loc"",  T0.""AbsEntry"", T0.""InDate"", T0.""MnfDate"", T0.""ExpDate"" {zaplataonPF} FROM (
SELECT T0.""DistNumber"" , T1.""OnHandQty"" AS ""OnHandQty"", T0.""AbsEntry"", T2.""BinCode"" AS ""Loc"", T0.""SysNumber"", T0.""InDate"", T0.""MnfDate"", T0.""ExpDate"" {zaplataonPF} FROM ""OBTN"" T0 {nolock}
    INNER JOIN ""OBBQ"" T1 {nolock} ON T0.""AbsEntry"" = T1.""SnBMDAbs"" 
    INNER JOIN ""OBIN"" T2 {nolock} ON T1.""BinAbs"" = T2.""AbsEntry""
WHERE 
    T1.""ItemCode"" = N'{EscapeSqlLiteral(itemCode)}' 
        AND T1.""OnHandQty"" > 0
        AND T1.""WhsCode"" = N'{EscapeSqlLiteral(whsCode)}'
UNION ALL
SELECT T0.""DistNumber"", -T1.""U_Quantity"" AS ""OnHandQty"", T0.""AbsEntry"", T2.""U_BinCode"" AS ""Loc"", T0.""SysNumber"", T0.""InDate"", T0.""MnfDate"", T0.""ExpDate"" {zaplataonPF} FROM ""@CT_WMS_OSTU"" T2 {nolock}
    INNER JOIN ""@CT_WMS_STU1"" T1 {nolock} ON T2.""Code"" = T1.""Code""
    LEFT JOIN ""OBTN"" T0 {nolock} ON T1.""U_SnOrBtnAbs"" = T0.""AbsEntry"" 
WHERE 
    T2.""U_Status"" = 'O' 
        AND T2.""U_WhsCode"" = N'{EscapeSqlLiteral(whsCode)}'
	    AND T1.""U_ItemCode"" = N'{EscapeSqlLiteral(itemCode)}'
	    AND T1.""U_ManageType"" = 'B'
	    AND T1.""U_SnOrBtnAbs"" <> 0
) T0

GROUP BY
	T0.""DistNumber"", T0.""Loc"", T0.""AbsEntry"", T0.""InDate"", T0.""MnfDate"", T0.""ExpDate"" {zaplataonPF}
HAVING SUM(""OnHandQty"") > 0 
ORDER BY {orderByQueryBatch}, MAX(T0.""SysNumber"") ASC
";
                int cnt;
                var result = conn.ExecuteList(query, out cnt);
                return result;
            }

            /// <summary>
            /// Fetches first-location batch stock through a configurable custom query instead of
            /// inline SQL. On any exception it logs and returns null, so callers must handle null
            /// as well as an empty list.
            /// </summary>
            private List<SimpleBusinessItem> GetListBatchWithLocationQtyFirst(TransactionWMS transactionWMS, WMSConnection conn, string itemCode, string whsCode, bool? stockTransferSkipSAPAllocationQuantity, bool? deliverySkipSAPAllocationQuantity)
            {
                bool isAllocationQueryEmpty = false;
                if (transactionWMS == TransactionWMS.StockTransfer)
                {
                    // A non-null override argument takes precedence. Only when it is null does the
                    // ?? fall back to reading the configuration flag, so passing false forces
                    // allocation to be used even if the flag is set.
                    if (stockTransferSkipSAPAllocationQuantity ?? CustomConfigurationManager.GetReader(conn).ReadBoolValue("chbStockTransferSkipSAPAllocationQuantity"))
                    {
                        isAllocationQueryEmpty = true;
                    }
                }
                if (transactionWMS == TransactionWMS.Delivery)
                {
                    if (deliverySkipSAPAllocationQuantity ?? CustomConfigurationManager.GetReader(conn).ReadBoolValue("DeliverySkipSAPAllocationQuantity"))
                    {
                        isAllocationQueryEmpty = true;
                    }
                }
                var orderByQueryBatch = BatchTools.Manager.GetOrderByQueryBatchQueue(conn, itemCode, "T0");
                var zaplataonPF = conn.IsPFInstalled ? ", T0.\"U_ExpiryTime\"" : "";
                // AllocUse is a SQL fragment handed to the custom query: the allocation column
                // T5."AllocQty" normally, or the literal 0 when allocation is skipped.
                string allocUse = !(isAllocationQueryEmpty) ? "T5.\"AllocQty\"" : "0";

                // These keys are the parameter names the custom query text is built from.
                // OrderByQueryBatch and AdditionalColsInQuery are passed as SQL fragments, not as
                // values.
                var parameters = new BusinessItem();
                parameters["ItemCode"] = itemCode;
                parameters["WhsCode"] = whsCode;
                parameters["AllocUse"] = allocUse;
                parameters["AdditionalColsInQuery"] = zaplataonPF;
                parameters["OrderByQueryBatch"] = orderByQueryBatch;
                try
                {
                    // The query is looked up for this transaction and the BatchItem_FirstLocation
                    // query type, with the parameters above.
                    var query = CustomQuery.CustomQueryManager.Manager.GetQuery(conn, null, transactionWMS, QueryTypeEnum.BatchItem_FirstLocation, parameters);
                    int cnt;
                    var result = conn.ExecuteList(query, out cnt);
                    return result;
                }
                catch (Exception ex)
                {
                    _log.Info($"First location query empty for transaction {transactionWMS} and item type B");
                    _log.Error(ex, ex.Message);
                    return null;
                }
            }

            /// <summary>
            /// Like GetListBatchWithLocationQty, but the negative open rows are limited to those
            /// whose Code appears in suCodesToExclude, and rows are ordered by batch InDate and
            /// then by SysNumber.
            /// </summary>
            private List<SimpleBusinessItem> GetListBatchWithLocationQtyIncludingSU(WMSConnection conn, string itemCode, string whsCode, List<string> suCodesToExclude)
            {
                string suCodesToExcludeString = "";

                // Each code is escaped and quoted, then joined into a parenthesised list, for
                // example ["A1","B'2"] becomes ('A1', 'B''2').
                if (suCodesToExclude.Count > 0)
                {
                    suCodesToExcludeString = String.Join(", ", suCodesToExclude.Select(s => "'" + EscapeSqlLiteral(s) + "'").ToArray());
                    suCodesToExcludeString = "(" + suCodesToExcludeString + ")";
                }
                else
                {
                    // An empty list still needs a valid IN (...) clause. Using ('') makes that
                    // branch match no codes, so no open rows are subtracted.
                    suCodesToExcludeString = "('')";
                }


                string query = $@"
SELECT T0.""DistNumber"", SUM(""OnHandQty"") AS ""OnHandQty"", T0.""Loc"",  T0.""AbsEntry"", T0.""CreateDate"" FROM (
SELECT T0.""DistNumber"" , T1.""OnHandQty"" AS ""OnHandQty"", T0.""AbsEntry"", T2.""BinCode"" AS ""Loc"", T0.""SysNumber"", T0.""InDate"" AS ""CreateDate"" FROM ""OBTN"" T0 
    INNER JOIN ""OBBQ"" T1 ON T0.""AbsEntry"" = T1.""SnBMDAbs"" 
    INNER JOIN ""OBIN"" T2 ON T1.""BinAbs"" = T2.""AbsEntry""
WHERE 
    T1.""ItemCode"" = N'{EscapeSqlLiteral(itemCode)}' 
        AND T1.""OnHandQty"" > 0
        AND T1.""WhsCode"" = '{EscapeSqlLiteral(whsCode)}'

UNION ALL

SELECT T0.""DistNumber"", -T1.""U_Quantity"" AS ""OnHandQty"", T0.""AbsEntry"", T2.""U_BinCode"" AS ""Loc"", T0.""SysNumber"", T0.""InDate"" AS ""CreateDate"" FROM ""@CT_WMS_OSTU"" T2
    INNER JOIN ""@CT_WMS_STU1"" T1 ON T2.""Code"" = T1.""Code""
    LEFT JOIN ""OBTN"" T0 ON T1.""U_SnOrBtnAbs"" = T0.""AbsEntry"" 
WHERE 
    T2.""U_Status"" = 'O' 
        AND T2.""U_WhsCode"" = '{EscapeSqlLiteral(whsCode)}'
	    AND T1.""U_ItemCode"" = '{EscapeSqlLiteral(itemCode)}'
	    AND T1.""U_ManageType"" = 'B'
	    AND T1.""U_SnOrBtnAbs"" <> 0
        AND T1.""Code"" IN {suCodesToExcludeString}

) T0

GROUP BY
	T0.""DistNumber"", T0.""Loc"", T0.""AbsEntry"", T0.""CreateDate""
HAVING SUM(""OnHandQty"") > 0 
ORDER BY MAX(T0.""CreateDate"") ASC, MAX(T0.""SysNumber"") ASC
";
                int cnt;
                var result = conn.ExecuteList(query, out cnt);
                return result;
            }


            /// <summary>
            /// Reads warehouse-level batch quantities instead of per-bin ones, so Loc holds the
            /// warehouse code. Open rows for the warehouse are subtracted as in the bin queries.
            /// </summary>
            private List<SimpleBusinessItem> GetListBatchWithQtyFromWhs(WMSConnection conn, string itemCode, string whsCode)
            {

                var orderByQueryBatch = BatchTools.Manager.GetOrderByQueryBatchQueue(conn, itemCode, "T0");

                var zaplataonPF = conn.IsPFInstalled ? ", T0.\"U_ExpiryTime\"" : "";
                string query = $@"
SELECT T0.""DistNumber"", SUM(""OnHandQty"") AS ""OnHandQty"", T0.""Loc"",  T0.""AbsEntry"", T0.""InDate"", T0.""MnfDate"", T0.""ExpDate"" {zaplataonPF} FROM (
SELECT T0.""DistNumber"", T1.""Quantity"" AS ""OnHandQty"", T0.""AbsEntry"", T1.""WhsCode"" AS ""Loc"", T0.""SysNumber"", T0.""InDate"", T0.""MnfDate"", T0.""ExpDate"" {zaplataonPF} FROM ""OBTN"" T0 
    INNER JOIN ""OBTQ"" T1 ON T0.""AbsEntry"" = T1.""MdAbsEntry""
WHERE 
    T1.""ItemCode"" = N'{EscapeSqlLiteral(itemCode)}' 
    AND T1.""WhsCode"" = N'{EscapeSqlLiteral(whsCode)}' 
    AND T1.""Quantity"" > 0
                                    
UNION ALL
SELECT T0.""DistNumber"", -T1.""U_Quantity"" AS ""OnHandQty"", T0.""AbsEntry"", T2.""U_WhsCode"" AS ""Loc"" , T0.""SysNumber"", T0.""InDate"", T0.""MnfDate"", T0.""ExpDate"" {zaplataonPF} FROM ""@CT_WMS_OSTU"" T2
    INNER JOIN ""@CT_WMS_STU1"" T1 ON T2.""Code"" = T1.""Code""
    LEFT JOIN ""OBTN"" T0 ON T1.""U_SnOrBtnAbs"" = T0.""AbsEntry"" 
WHERE 
    T2.""U_WhsCode"" = N'{EscapeSqlLiteral(whsCode)}'
    AND T2.""U_Status"" = 'O' 
    AND T1.""U_ItemCode"" = N'{EscapeSqlLiteral(itemCode)}'
    AND T1.""U_ManageType"" = 'B'
    AND T1.""U_SnOrBtnAbs"" <> 0
) T0

GROUP BY
    T0.""DistNumber"", T0.""AbsEntry"", T0.""Loc"", T0.""InDate"", T0.""MnfDate"", T0.""ExpDate"" {zaplataonPF}
HAVING SUM(""OnHandQty"") > 0 
ORDER BY {orderByQueryBatch}, MAX(T0.""SysNumber"") ASC     
";
                int cnt;
                var result = conn.ExecuteList(query, out cnt);
                return result;
            }


            /// <summary>
            /// Returns the total allocated quantity of one batch, identified by DistNumber, in one
            /// warehouse. The same configuration flags and exclusion rule as
            /// GetListBatchWithAllocatedQty apply, and a set flag returns 0 without querying.
            /// </summary>
            private double GetBatchAllocatedQty(TransactionWMS transaction, WMSConnection conn, string itemCode, string distNumber, string whsCode, int excludedBaseDocEntry = -1, string excludedBaseDocType = "")
            {
                if (transaction == TransactionWMS.StockTransfer && CustomConfigurationManager.GetReader(conn).ReadBoolValue("chbStockTransferSkipSAPAllocationQuantity"))
                {
                    return 0;
                }
                if (transaction == TransactionWMS.Delivery && CustomConfigurationManager.GetReader(conn).ReadBoolValue("DeliverySkipSAPAllocationQuantity"))
                {
                    return 0;
                }
                // The same rule holds here: excludedBaseDocType has to be numeric whenever
                // excludedBaseDocEntry is positive.
                string extraFilter = excludedBaseDocEntry > 0 ? String.Format(" AND (T0.\"DocEntry\" != {0} OR T0.\"DocType\" != {1} )", excludedBaseDocEntry, int.Parse(excludedBaseDocType)) : String.Empty;
                // Grouping by batch can still yield one row, and HAVING removes it when the summed
                // allocation is not positive.
                string query = $@"
SELECT SUM(T1.""AllocQty"") as ""AllocQty"" FROM ""OITL"" T0 {conn.GetWithNoLock()}
	INNER JOIN ""ITL1"" T1 {conn.GetWithNoLock()} ON T1.""LogEntry"" = T0.""LogEntry""
	INNER JOIN ""OBTN"" T2 {conn.GetWithNoLock()} ON T2.""SysNumber"" = T1.""SysNumber"" AND T2.""ItemCode"" = T1.""ItemCode""
WHERE 
	T1.""ItemCode"" = '{EscapeSqlLiteral(itemCode)}'
		AND T2.""DistNumber"" = '{EscapeSqlLiteral(distNumber)}'
	    AND T0.""LocCode"" = '{EscapeSqlLiteral(whsCode)}' {extraFilter}
GROUP BY 
		T2.""AbsEntry"", T2.""DistNumber"" 
HAVING SUM(T1.""AllocQty"") > 0
";
                return conn.ExecuteScalar<double>(query);
            }

            /// <summary>
            /// Returns how much of a batch is reserved on PF pick orders that are not closed. Only
            /// lines with a positive, not-yet-issued quantity for this item and source warehouse
            /// are counted.
            /// </summary>
            private double GetBatchAllocatedQtyOnPFPickOrder(TransactionWMS transaction, WMSConnection conn, string itemCode, string distNumber, string whsCode)
            {
                // This returns 0 without querying when PF is not installed, or when
                // BatchExtensions reports that the allocation is shown by the PF pick order query
                // for this transaction.
                if (!conn.IsPFInstalled || BatchExtensions.DisplayBatchAllocatedFromPFPickOrderQuery(conn, transaction))
                {
                    return 0;
                }
                // U_Quantity is summed over all open lines for the same batch and read as a
                // scalar.
                string query = $@"
SELECT COALESCE(SUM(T2.""U_Quantity""), 0) FROM ""@CT_PF_OPOR"" T0
    INNER JOIN ""@CT_PF_POR1"" T1 ON T1.""DocEntry"" = T0.""DocEntry"" 
    INNER JOIN ""@CT_PF_POR2"" T2 ON T2.""DocEntry"" = T0.""DocEntry"" AND T2.""U_ReqItmLn"" = T1.""LineId""
WHERE
    T0.""U_Status"" <> 'C'
    AND T1.""U_SrcWhsCode"" = {ParamBuilder.ParseParameter(whsCode)}
    AND T1.""U_ItemCode"" = {ParamBuilder.ParseParameter(itemCode)}
    AND T2.""U_Quantity"" > 0
    AND T2.""U_Issued"" = 'N'
    AND T2.""U_BnDistNumber"" = {ParamBuilder.ParseParameter(distNumber)}
";
                return conn.ExecuteScalar<double>(query);

            }
            private double GetBatchAllocatedQtyOnPFPickOrder(TransactionWMS transaction, WMSConnection conn, string itemCode, string distNumber, string whsCode, int binAbs)
            {
                if (!conn.IsPFInstalled || BatchExtensions.DisplayBatchAllocatedFromPFPickOrderQuery(conn, transaction))
                {
                    return 0;
                }
                var nolock = conn.GetWithNoLock();

                // COALESCE turns an empty match into 0, so the scalar read always sees a number.
                string query = $@"
SELECT COALESCE(SUM(T4.""U_Quantity""), 0) FROM ""@CT_PF_OPOR"" T0 {nolock}
    INNER JOIN ""@CT_PF_POR1"" T1 {nolock} ON T1.""DocEntry"" = T0.""DocEntry"" 
    INNER JOIN ""@CT_PF_POR2"" T2 {nolock} ON T2.""DocEntry"" = T0.""DocEntry"" AND T2.""U_ReqItmLn"" = T1.""LineId""
    INNER JOIN ""@CT_PF_POR5"" T4 {nolock} ON T4.""DocEntry"" = T0.""DocEntry"" AND T4.""U_SnAndBnLine"" = T2.""U_LineNum""  
WHERE
    T0.""U_Status"" <> 'C'
    AND T1.""U_SrcWhsCode"" = {ParamBuilder.ParseParameter(whsCode)} 
    AND T1.""U_ItemCode"" = {ParamBuilder.ParseParameter(itemCode)}
    AND T2.""U_Quantity"" > 0
    AND T2.""U_Issued"" = 'N' 
    AND T2.""U_BnDistNumber"" = {ParamBuilder.ParseParameter(distNumber)}
    AND T4.""U_BinAbsEntry"" = {ParamBuilder.ParseParameter(binAbs)}
";
                return conn.ExecuteScalar<double>(query);

            }

            /// <summary>
            /// Sums picked plus released quantity for one batch in one bin across open pick lists,
            /// returning 0 through COALESCE when nothing matches.
            /// </summary>
            private double GetBatchQtyPickAndRelForBin(WMSConnection conn, string itemCode, string distNumber, int binAbsEntry, int baseDocEntry = -1)
            {
                string query = $@"	
SELECT COALESCE(SUM(T1.""PickQtty"" + T1.""RelQtty""), 0) AS ""Quantity"" FROM ""PKL2"" T1 {conn.GetWithNoLock()}
    INNER JOIN ""PKL1"" T4 {conn.GetWithNoLock()} ON T1.""AbsEntry"" = T4.""AbsEntry"" AND T1.""PickEntry"" = T4.""PickEntry"" AND T4.""PickStatus"" <> 'C'
    INNER JOIN ""OPKL"" T3 {conn.GetWithNoLock()} ON T1.""AbsEntry"" = T3.""AbsEntry"" AND T3.""Status"" <> 'C'
    INNER JOIN ""OBIN"" T2 {conn.GetWithNoLock()} ON T1.""BinAbs"" = T2.""AbsEntry""
    INNER JOIN ""OBTN"" T0 {conn.GetWithNoLock()} ON T1.""SnBEntry"" = T0.""AbsEntry"" AND T0.""Status"" = '0'
WHERE 
	T2.""AbsEntry"" = {binAbsEntry}
	    AND T1.""ItemCode"" = N'{EscapeSqlLiteral(itemCode)}'
	    AND T0.""DistNumber"" = N'{EscapeSqlLiteral(distNumber)}'
";
                // -1 means no exclusion. Any other value removes pick lines whose OrderEntry
                // equals baseDocEntry, and the clause is appended after the WHERE conditions, so
                // it joins them with AND.
                if (baseDocEntry != -1)
                {
                    query = query + $"AND T4.\"OrderEntry\" != {baseDocEntry}";
                }
                return conn.ExecuteScalar<double>(query);
            }
        }
        #endregion
        /// <summary>
        /// Returns the names of header properties on the first row whose name contains "Field" and
        /// whose value equals that row's OnHandQty. An empty list returns no names.
        /// </summary>
        public static IEnumerable<string> ListFieldsNameToChangeQty(List<SimpleBusinessItem> listLocation)
        {
            IEnumerable<string> fields = new List<string>();
            var itm = listLocation.FirstOrDefault();
            if (itm is not null)
            {
                // The name match is case-sensitive, and OnHandQty itself is not picked up because
                // its name lacks "Field". For example, OnHandQty=5, Field3=5 and Field4=2 give
                // ["Field3"].
                fields = itm.Header.Where(prp => (prp.Name.IndexOf("Field") != -1) && prp.Value.Equals(itm.Header["OnHandQty"])).Select(prp => prp.Name).ToList();
            }
            return fields;
        }
    }
}
