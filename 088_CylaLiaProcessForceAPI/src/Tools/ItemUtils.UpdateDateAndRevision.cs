/*
 * Reads item-detail data from user tables: the update date of an item-detail property, the
 * description of an item revision, and the word codes listed for a property. Each method runs a
 * lookup keyed by the session token, reads the first column or a named field, and releases the
 * recordset before returning. Callers therefore get plain strings or lists rather than open
 * recordsets, and a lookup with no matching rows gives an empty string or an empty list.
 */
using System.Collections.Generic;

using CylaLia.ProcessForce.API.Queries;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class ItemDetails
        {
            public static string GetItemDetailPropertyUpdateDate(string Token, string PropertyCode)
            {
                string Result;

                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_OIPR";
                queryManager.SetSimpleResultFields(new string[] { "UpdateDate"});
                queryManager.SetSimpleWhereFields(new string[] { "U_PrpCode" });
                var RecordSet = queryManager.ExecuteSimpleParameters(Token, new object[] { PropertyCode });
                // With no matching row the recordset is still cleaned before the empty result is
                // set.
                if (RecordSet.RecordCount == 0)
                {
                    RecordSet.CleanMemory();
                    Result = string.Empty;
                }
                else
                {
                    // Only the first matching row is read, even if several properties share the
                    // code.
                    string Date = RecordSet.Fields.Item(0).Value.ToString();
                    RecordSet.CleanMemory();
                    // Keeps the first ten characters, so a value such as "2021-05-04 00:00:00"
                    // becomes "2021-05-04". Values shorter than ten characters give an empty
                    // result, and a stored 1899-12-30 date is also reported as no update date.
                    if (string.IsNullOrEmpty(Date) || Date.Length < 10)
                        Result = string.Empty;
                    else
                        if (Date.Substring(0, 10) == "1899-12-30")
                        Result = string.Empty;
                    else
                        Result = Date.Substring(0, 10);
                }

                return Result;
            }

            public static string GetRevisionName(string Token, string itemCode, string RevisionCode)
            {
                string Result;
                // Both keys are required; if either is null or empty, no query is run at all.
                if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(RevisionCode))
                    return string.Empty;
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_IDT1";
                queryManager.SetSimpleResultFields(new string[] { "U_Description" });
                // A row must match both the parent item and the revision code.
                queryManager.SetSimpleWhereFields(new string[] { "U_ParentItemCode", "U_Code" });

                using (var RecordSet = queryManager.ExecuteSimpleParameters(Token, new object[] { itemCode, RevisionCode }))
                {
                    // The description is read by field name from the first matching row.
                    if (RecordSet.RecordCount == 0)
                        Result = string.Empty;
                    else
                        Result = RecordSet.Fields.Item("U_Description").Value;
                }

                return Result;
            }

            public static List<string> GetListOfWordCodesForProperty(string Token, string PropertyCode)
            {
                {

                    // The query is built elsewhere; the loop below collects the first column of
                    // every returned row in order.
                    CTRecordset RecordSet = Query.ItemDetailsQueries.GetListOfWordCodesForProperty(Token, PropertyCode);
                    List<string> Codes = new List<string>();

                    try
                    {
                        while (!RecordSet.EoF)
                        {
                            Codes.Add(RecordSet.Fields.Item(0).Value);
                            RecordSet.MoveNext();
                        }
                        return Codes;
                    }
                    finally
                    {
                        // The finally block cleans the recordset even when reading a field throws,
                        // and also after the list is handed back.
                        RecordSet.CleanMemory();
                    }
                }
            }
        }        
    }
}
