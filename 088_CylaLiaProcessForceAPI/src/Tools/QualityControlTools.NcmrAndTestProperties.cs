/*
 * Five static lookups each build a new QueryManager naming one table, one result column and one
 * filter column, run it with the caller's token and a single parameter, and return that column's
 * value. When no row matches, the int lookups return 0 and the string lookups return an empty
 * string. The methods share no state and can be called in any order.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.ProcessForce.API.Tools
{
    partial class QualityControlTools
    {
        public static int GetNcmrTransactionDocNumber(string token,int ncmrNo)  
        {
              
            QueryManager oQueryManager = new QueryManager();
            oQueryManager.SimpleTableName = "@CT_PF_ONTR";
            oQueryManager.SetSimpleResultFields(new string[] { "DocNum" });
            oQueryManager.SetSimpleWhereFields(new string[] { "DocEntry" });
            // The one-element parameter array fills the single where field, and the using block
            // disposes the recordset on both return paths.
            using (CTRecordset recordset = oQueryManager.ExecuteSimpleParameters(token, new object[] { ncmrNo }))
            {
                if (recordset.RecordCount == 0)
                    return 0;
                // The value is unboxed with a direct cast, so DocNum must come back as an int.
                return (int)recordset.Fields.Item("DocNum").Value;
            }
        }

        /// <summary>
        /// Runs the same DocEntry lookup as GetNcmrTransactionDocNumber but reads Series, so a
        /// caller needing both values runs two queries.
        /// </summary>
        public static int GetNcmrTransactionSeries(string token,int ncmrNo)
        {
            QueryManager oQueryManager = new QueryManager();
            oQueryManager.SimpleTableName = "@CT_PF_ONTR";
            oQueryManager.SetSimpleResultFields(new string[] { "Series" });
            oQueryManager.SetSimpleWhereFields(new string[] { "DocEntry" });
            using (CTRecordset recordset = oQueryManager.ExecuteSimpleParameters(token, new object[] { ncmrNo }))
            {
                if (recordset.RecordCount == 0)
                    return 0;
                return (int)recordset.Fields.Item("Series").Value;
            }

        }

        public static string GetTestPropertyTableCode(string token,string code)
        {
            QueryManager oQueryManager = new QueryManager();
            oQueryManager.SimpleTableName = "@CT_PF_OTPR";
            oQueryManager.SetSimpleResultFields(new string[] { "Code" });
            oQueryManager.SetSimpleWhereFields(new string[] { "U_TestPrpCode" });
            using (CTRecordset recordset = oQueryManager.ExecuteSimpleParameters(token, new object[] { code}))
            {
                if (recordset.RecordCount == 0)
                    return "";
                // Index 0 is the only requested result field, Code.
                return recordset.Fields.Item(0).Value;
            }
        }

        /// <summary>
        /// Runs the same U_TestPrpCode filter as GetTestPropertyTableCode but returns
        /// U_TestPrpName.
        /// </summary>
        public static string GetTestPropertyName(string token, string code)
        {
            QueryManager oQueryManager = new QueryManager();
            oQueryManager.SimpleTableName = "@CT_PF_OTPR";
            oQueryManager.SetSimpleResultFields(new string[] { "U_TestPrpName" });
            oQueryManager.SetSimpleWhereFields(new string[] { "U_TestPrpCode" });
            using (CTRecordset recordset = oQueryManager.ExecuteSimpleParameters(token, new object[] { code }))
            {
                if (recordset.RecordCount == 0)
                    return "";
                return recordset.Fields.Item(0).Value;
            }
        }

        public static string GetComplaintReasonTableCode(string token, string code)
        {
            QueryManager oQueryManager = new QueryManager();
            oQueryManager.SimpleTableName = "@CT_PF_OCRS";
            oQueryManager.SetSimpleResultFields(new string[] { "Code" });
            oQueryManager.SetSimpleWhereFields(new string[] { "U_RsnCode" });
            using (CTRecordset recordset = oQueryManager.ExecuteSimpleParameters(token, new object[] { code }))
            {
                if (recordset.RecordCount == 0)
                    return "";
                return recordset.Fields.Item(0).Value;
            }
        }
    }
}
