/*
 * Reads single values from user tables with one equality query per call through QueryManager. Each
 * call sets the table, the returned columns and the filter columns, then passes filter values in
 * the same order as the filter columns. A lookup reads the returned row's columns and gives empty
 * strings when no row matches. Only the costing-code lookup also turns exceptions into an empty
 * string; the others let query errors reach the caller.
 */
using System;
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using static CylaLia.ProcessForce.API.Queries.Query;

namespace CylaLia.ProcessForce.API.Tools
{
    [Log]
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        static ItemUtils()
        {
            // Sets the IN-list limit of the batched lookups, so the 1000 applies to every user of
            // that field once this type is initialized.
            MAX_NUMBER_OF_IN_QEURY_ITEMS = 1000;
        }

        public static string GetItemCostingCode(string token, string itemCode, string revCode, string costCategory)
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = @"@CT_PF_OITC";
                qm.SetSimpleResultFields(new[] {"Code"});
                // The values passed below match these fields by position: item, revision, cost
                // category.
                qm.SetSimpleWhereFields(new[] {"U_ItemCode", "U_RevCode", "U_CostCategoryCode"});

                using (var recordset =
                    qm.ExecuteSimpleParameters(token, new object[] {itemCode, revCode, costCategory}))
                {
                    return recordset.RecordCount == 0 ? "" : recordset.Fields.Item("Code").Value;
                }
            }
            catch
            {
                // Any failure yields the same empty string as no match, so callers cannot tell the
                // two apart.
                return "";
            }
        }

        public static string GetDefaultBOMForMrp(string token, string itemCode)
        {
            return ItemDetailsQueries.GetDefaultMRPBomCode(token, itemCode);
        }

        public partial class Maintanance
        {
            public static string GetDownTimeReasonName(string token, string code)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = @"@CT_PF_ODTRS";
                qm.SetSimpleResultFields(new[] {"Name"});
                qm.SetSimpleWhereFields(new[] {"Code"});

                using (var recordset = qm.ExecuteSimpleParameters(token, new object[] {code}))
                {
                    // Index 0 is Name, the only result field set above.
                    return recordset.RecordCount == 0 ? "" : recordset.Fields.Item(0).Value;
                }
            }
        }

        public partial class ItemDetails
        {
            public static Tuple<string, string> GetItemDefaultRevision(string token, string itemCode)
            {
                // A null or empty item code returns an empty pair without running a query.
                if (string.IsNullOrEmpty(itemCode))
                    return Tuple.Create("", "");

                QueryManager qm = new QueryManager();

                qm.SimpleTableName = @"@CT_PF_IDT1";
                qm.SetSimpleResultFields(new[] { "U_Code", "U_Description" });
                qm.SetSimpleWhereFields(new[] { "U_ParentItemCode", "U_Default" });

                // Only rows flagged U_Default = Y qualify; Item1 is the revision code and Item2
                // its description.
                using (var recordset = qm.ExecuteSimpleParameters(token, new object[] { itemCode, "Y" }))
                {
                    return recordset.RecordCount == 0
                               ? Tuple.Create("", "")
                               : Tuple.Create(recordset.Fields.Item("U_Code").Value, recordset.Fields.Item("U_Description").Value);
                }
            }
        }
    
    
    }
    
    
}
