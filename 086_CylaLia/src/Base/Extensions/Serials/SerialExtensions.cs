/*
 * Extension methods on WMSConnection for serial numbers. They find serials recorded against a
 * document, check whether a serial exists at all or for one item, and find the bin that holds a
 * serial. SerialsForDocument escapes its strings as the batch variant does, and the other methods
 * pass values through Parameters.ParseParameter. SerialBinCode first resolves the serial's
 * AbsEntry through SerialAbs.
 */
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.Base.Tools;
using CylaLia.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;

namespace CylaLia.Base.Extensions.Serials
{
    public static class SerialExtensions
    {
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Same query as BatchesForDocument but joined to OSRN, returning distinct serial number
        /// and AbsEntry rows for the document entry, type, item and serial number.
        /// </summary>
        public static List<SimpleBusinessItem> SerialsForDocument(this WMSConnection conection, int docEntry, int docType, string itemCode, string distNumber)
        {
            string sql = string.Format(@"SELECT DISTINCT T2.""DistNumber"", T1.""MdAbsEntry"" AS ""AbsEntry"" FROM ""OITL"" T0
INNER JOIN ""ITL1"" T1 ON T0.""LogEntry"" = T1.""LogEntry""
INNER JOIN ""OSRN"" T2 ON T1.""MdAbsEntry"" = T2.""AbsEntry"" 
WHERE T0.""DocEntry"" = {0} AND T0.""DocType"" = {1} AND T0.""ItemCode"" = N'{2}' AND T2.""DistNumber"" = N'{3}'", docEntry, docType, EscapeSqlValue(itemCode), EscapeSqlValue(distNumber));
            int records = 0;
            return conection.ExecuteList(sql, out records);
        }
        public static bool SerialExists(this WMSConnection connection, string serialNumber)
        {
            string parsedSerialNumber = Parameters.ParseParameter(serialNumber);
            // The text from Parameters.ParseParameter is placed in the query as-is, with no quotes
            // added here. Any OSRN row with this number, for any item, makes the result true.
            string query = $@"SELECT COUNT(*) FROM ""OSRN"" WHERE ""DistNumber"" = {parsedSerialNumber}";
            int count = connection.ExecuteScalar<int>(query);
            return count > 0;
        }
        public static bool SerialExists(this WMSConnection connection, string serialNumber, string itemCode)
        {
            string parsedSerialNumber = Parameters.ParseParameter(serialNumber);
             string parsedItemCode = Parameters.ParseParameter(itemCode);
            // True only when the serial number exists for this item code.
            string query = $@"SELECT COUNT(*) FROM ""OSRN"" WHERE ""DistNumber"" = {parsedSerialNumber} AND ""ItemCode"" = { parsedItemCode}";
            int count = connection.ExecuteScalar<int>(query);
            return count > 0;
        }
        public static string SerialBinCode(this WMSConnection connection, string serialNumber, string itemCode)
        {
            int serialAbsEntry = connection.SerialAbs(itemCode, serialNumber);
            // A serial that SerialAbs does not resolve to a positive AbsEntry gives an empty
            // string without running the bin query.
            if (serialAbsEntry <= 0) return string.Empty;
            string pSerialNumber = Parameters.ParseParameter(serialAbsEntry);
            // Only bins holding a positive on-hand quantity of that serial are considered.
            string query = $@"SELECT 
                        T2.""BinCode""  
                        FROM ""OSRN"" T0
                            INNER JOIN ""OSBQ"" T1 ON T0.""AbsEntry"" = T1.""SnBMDAbs"" AND T0.""AbsEntry"" = N'{pSerialNumber}' 
                            INNER JOIN ""OBIN"" T2 ON T1.""BinAbs"" = T2.""AbsEntry"" 
                        WHERE T1.""OnHandQty"" > 0";
            return connection.ExecuteScalar<string>(query);
        }
    }
}
