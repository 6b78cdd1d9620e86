/*
 * Looks up bin-location data for items in warehouses, plus an account's type, by running queries
 * with the caller's token. Most methods read the first column of the returned rows. They fall back
 * to 0, an empty string or an empty list when no rows come back.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Queries;

namespace CylaLia.Core.DI.Tools
{
    using System.Collections.Generic;
    using PostSharp.Patterns.Diagnostics;

    public partial class ItemUtils
    {
        [Log]
        public static int GetDefaultItemBinLocationForWarehouse(string token, string whsCode, string itemCode)
        {
            // 0 is returned both when the warehouse check fails and when no default bin row
            // exists, so callers cannot tell those cases apart.
            var defaultValue = 0;
            // The bin query runs only when CkeckBinEbabledWarehouse returns true for this
            // warehouse.
            var checkBinWarehouse = CkeckBinEbabledWarehouse(token, whsCode);
            if (checkBinWarehouse)
            {
                // The using block disposes the result set even if reading the value throws.
                using (var ds =
                    Core.DI.Queries.Query.Queries.GetDfltBinForItem(token, whsCode, itemCode))
                {
                    if (ds.RecordCount > 0)
                        defaultValue = ds.Fields.Item(0).Value;
                }
            }
            return defaultValue;
        }

        public static string GetAcctType(string token, string AcctCode)
        {
            // Reads ActType from OACT for the row whose AcctCode matches.
            return CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(token, "OACT", "ActType", "AcctCode", AcctCode);
        }

        [Log]
        public static string GetBinCode(string token, int binAbsEntry)
        {
            try
            {
                string returnValue = "";
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "OBIN";
                qm.SetSimpleResultFields(new string[] { "BinCode" });
                qm.SetSimpleWhereFields(new string[] { "AbsEntry" });
                // Builds a one-field query on OBIN that selects BinCode where AbsEntry equals
                // binAbsEntry.
                var ds = qm.ExecuteSimpleParameters(token, binAbsEntry);
                if (ds.RecordCount == 0)
                    returnValue = string.Empty;
                else
                    returnValue = ds.Fields.Item(0).Value.ToString();
                ds.CleanMemory();
                return returnValue;
            }
            catch (System.Exception ee)
            {
                // Rethrows with the same message and keeps the caught exception as InnerException.
                throw new System.Exception(ee.Message, ee);
            }
        }

        [Log]
        public static int GetItemLastBinLocation(string token,string itemCode,string whsCode)
        {
            // The fixed arguments 1, 19 and "Y" go unchanged to the query helper, and only the
            // first row's first column is used.
            var ds = Core.DI.Queries.Query.Queries.GetItemLastBinLocation(token, itemCode, whsCode,1,19,"Y");
            int returnValue = 0;
            if (ds.RecordCount > 0)
                returnValue = ds.Fields.Item(0).Value;
            ds.CleanMemory();
            return returnValue;
        }

        [Log]
        public static List<int> GetItemCurrentBinLocation(string token, string itemCode,string whsCode)
        {
            List<int> binsFromItemBalance = new List<int>();
            var ds = Core.DI.Queries.Query.Queries.GetItemCurrentBinLocation(token, itemCode, whsCode);
            try
            {
                if (ds.RecordCount > 0)
                {
                    // The field is fetched once, and each pass reads its value for the current
                    // row. MoveNext then advances until EoF, so one entry is added per row,
                    // duplicates included.
                    var fld = ds.Fields.Item(0);
                    while (!ds.EoF)
                    {
                        binsFromItemBalance.Add(fld.Value);
                        ds.MoveNext();
                    }
                }
                ds.CleanMemory();
                return binsFromItemBalance;
            }
            catch (System.Exception ee)
            {
                throw new System.Exception(ee.Message, ee);
            }
        }
    }
}
