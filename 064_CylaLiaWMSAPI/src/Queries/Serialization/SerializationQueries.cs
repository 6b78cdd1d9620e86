/*
 * Finds the default revision code for a parent item in the @CT_PF_IDT1 table.
 */
using CylaLia.Core2.DI;
using CylaLia.Core2.DI.Database;
using CylaLia.WMS.API.Model.StoregeUnit;

namespace CylaLia.WMS.API.Queries.Serialization
{
    public class SerializationQueries
    {
        public static string GetDefaultRevisionForItem(string token,string itemCode)
        {
            var result = string.Empty;
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_IDT1";
            queryManager.SetSimpleResultFields("U_Code");
            queryManager.SetSimpleWhereFields("U_ParentItemCode", "U_Default");
            // The arguments fill the where fields in order: the item code matches U_ParentItemCode
            // and Y matches U_Default.
            using (CTRecordset cTRecordset = queryManager.ExecuteSimpleParameters(token,itemCode,"Y"))
            {
                // With no match the empty string is returned; with several, only the first row's
                // code is used.
                if (cTRecordset.RecordCount > 0)
                {
                    result = cTRecordset.Fields.Item(0).Value;
                }
            }
            return result;
        }
    }
}
