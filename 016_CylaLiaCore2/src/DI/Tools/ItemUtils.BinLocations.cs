/*
 * Looks up bin-location and phantom data for items, either through simple single-table queries on
 * OBIN and OITM or through shared prebuilt queries, passing the token through to the query layer.
 * Each method opens a recordset, reads its first or named column, and releases it with CleanMemory
 * or a using block. The methods are static and share no state.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core2.DI.Database;

namespace CylaLia.Core2.DI.Tools
{
    public partial class ItemUtils
    {
        public static string GetBinCode(string token, int binAbsEntry)
        {
            string binCode = "";

            try
            {
                using (QueryManager qm = new QueryManager())
                {
                    qm.SimpleTableName = "OBIN";
                    qm.SetSimpleResultFields(new string[] { "BinCode" });
                    qm.SetSimpleWhereFields(new string[] { "AbsEntry" });
                    // Returns the BinCode column of the OBIN row whose AbsEntry equals
                    // binAbsEntry.
                    CTRecordset r = qm.ExecuteSimpleParameters(token, binAbsEntry);
                    if (r.RecordCount == 0) binCode = string.Empty;
                    binCode = (string)r.Fields.Item(0).Value.ToString();
                    r.CleanMemory();
                }
            }
            catch (Exception exc)
            {
                // Rethrows any failure with the same message, keeping the original exception as
                // the inner exception.
                throw new Exception(exc.Message, exc);
            }
            return binCode;
        }

        public static int GetItemLastBinLocation(string token, string itemCode, string whsCode)
        {
            CTRecordset r = CylaLia.Core2.DI.Queries.Query.Queries.GetItemLastBinLocation(token, itemCode, whsCode, 1, 19, "Y");

            int binEntry = 0;
            // When the query returns no row, 0 is returned as the bin entry.
            if (r.RecordCount > 0)
                binEntry = r.Fields.Item(0).Value;

            r.CleanMemory();

            return binEntry;
        }


        public static List<int> GetItemCurrentBinLocation(string token, string itemCode, string whsCode)
        {
            List<int> l = new List<int>();
            CTRecordset r = CylaLia.Core2.DI.Queries.Query.Queries.GetItemCurrentBinLocation(token, itemCode, whsCode);

            try
            {

                if (r.RecordCount > 0)
                {
                    ICTField field = r.Fields.Item(0);
                    // The field is fetched once before the loop, and each pass reads it after
                    // MoveNext, so it is expected to show the current row; this gives one list
                    // entry per row of the first column.
                    while (!r.EoF)
                    {
                        l.Add(field.Value);
                        r.MoveNext();
                    }
                }
                r.CleanMemory();

            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            return l;
        }

        public static bool IsPahntomItem(string Token, string ItemCode)
        {
            // A null or empty item code returns false without running a query.
            if (string.IsNullOrEmpty(ItemCode)) return false;
            using (QueryManager qm = new QueryManager())
            {
                qm.SimpleTableName = "OITM";
                qm.SetSimpleResultFields(new string[] { "Phantom" });
                qm.SetSimpleWhereFields(new string[] { "ItemCode" });

                using (CTRecordset r = qm.ExecuteSimpleParameters(Token, ItemCode))
                {
                    if (r.RecordCount == 0) return false;
                    // Only the value "Y" counts as phantom; any other value returns false, as does
                    // a missing row.
                    return (r.Fields.Item("Phantom").Value == "Y");
                }

            }
        }
    }
}
