/*
 * Checks user-defined field definitions in CUFD and reads a batch's user-defined field value for a
 * draft document line.
 */
using CylaLia.Connection;
using System;

using CylaLia.Core2.DI.Database;
namespace CylaLia.Base.Extensions
{
    public static class UDFExtensions
    {
        public static bool UDFExistInTable(this WMSConnection conn, string tableID, string udfName)
        {
            // Any count above zero means the alias is defined for that table.
            if (conn.ExecuteScalar<int>($@"SELECT COUNT(*) FROM ""CUFD"" WHERE ""TableID"" = '{tableID?.Replace("'", "''")}' AND ""AliasID"" = '{udfName?.Replace("'", "''")}'") > 0)
                return true;
            else return false;
        }

        public static object GetUDFValueForBatchInDraftDoc(this WMSConnection conn,  int docEntry, int lineNum, string batchNumber, string udfName)
        {
            // The column is U_ plus udfName with double quotes doubled, and the keys go through
            // ParamBuilder. DRF16 rows join ODBN batches by ObjAbs.
            var query = $@"
SELECT 
    T1.""U_{udfName?.Replace("\"", "\"\"")}"" 
FROM DRF16 T0 
INNER JOIN ODBN T1 ON  T1.""AbsEntry"" = T0.""ObjAbs""
WHERE 
    T0.""AbsEntry"" = { ParamBuilder.ParseParameter(docEntry) }
    AND T0.""LineNum"" = { ParamBuilder.ParseParameter(lineNum) }
    AND T1.""DistNumber"" = { ParamBuilder.ParseParameter(batchNumber) }
";

            var result = conn.ExecuteScalar<object>(query);
            // A null result becomes an empty string.
            return result != null ? result : "";
        }

        

    }
}
