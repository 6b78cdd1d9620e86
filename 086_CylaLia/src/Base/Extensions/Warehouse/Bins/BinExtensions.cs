/*
 * Lists the receiving bins of one warehouse with their capacity limits and current quantity.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using System.Collections.Generic;

namespace CylaLia.Base.Extensions.Warehouse.Bins
{
    public static class BinExtensions
    {
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        public static List<SimpleBusinessItem> ReceivingBinLocationsDetails(this WMSConnection connection, string whsCode)
        {
            // A missing max weight becomes 0, a missing weight unit id -1 and unit text ''. BinQty
            // comes from a subquery and is NULL for a bin with no OIBQ rows. Rows sort by BinCode
            // when RecItemsBy is 0 and by AltSortCod when it is 1.
            string sql = string.Format(@"SELECT 
T0.""AbsEntry""
,T1.""RecvUpTo"" AS ""RecLimitType""
, T0.""MaxLevel"" AS ""MaxQty""
, COALESCE(T0.""MaxWeight1"", 0) AS ""MaxWgt""
, COALESCE(T0.""Wght1Unit"", -1) AS ""UnitId""
, COALESCE(T2.""UnitDisply"", '') AS ""Unit""
, (SELECT SUM(""OnHandQty"") FROM ""OIBQ"" T3 WHERE T3.""BinAbs"" = T0.""AbsEntry"" GROUP BY T3.""BinAbs"") AS ""BinQty""
FROM ""OBIN"" T0
INNER JOIN ""OWHS"" T1 ON T0.""WhsCode"" = T1.""WhsCode""
LEFT JOIN ""OWGT"" T2 ON T0.""Wght1Unit"" = T2.""UnitCode""
WHERE T1.""WhsCode"" = '{0}' AND T0.""ReceiveBin"" = 'Y'
ORDER BY 
            CASE WHEN T1.""RecItemsBy"" = 0 THEN T0.""BinCode"" END,
            CASE WHEN T1.""RecItemsBy"" = 1 THEN T0.""AltSortCod"" END
", EscapeSqlValue(whsCode));
            int records = 0;
            return connection.ExecuteList(sql, out records);
        }
    }
}
