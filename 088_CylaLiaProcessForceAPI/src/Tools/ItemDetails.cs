/*
 * Looks up an item's default revision in the @CT_PF_IDT1 table, matching rows by parent item code
 * with the U_Default flag set to "Y", and returns the revision's code and description as a pair. A
 * null or empty item code, or no matching row, yields a pair of empty strings. The code-only
 * method calls the pair method and keeps its first value.
 */
using System;
using CylaLia.Core.Exceptions;


namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils
    {
        [PostSharp.Patterns.Diagnostics.Log(AttributeExclude = false)]
        public partial class ItemDetails
        {
            public static Tuple<string, string> GetItemDefaultRevision(string token, string itemCode)
            {
                if (String.IsNullOrEmpty(itemCode))
                    return Tuple.Create("", "");

                var queryManager = new CylaLia.Core.DI.Database.QueryManager();
                queryManager.SimpleTableName = "@CT_PF_IDT1";
                queryManager.SetSimpleResultFields("U_Code", "U_Description");
                queryManager.SetSimpleWhereFields("U_ParentItemCode", "U_Default");

                using (var recordset = queryManager.ExecuteSimpleParameters(token, itemCode, "Y"))
                {
                    int recordCount = recordset.RecordCount;
                    if (recordCount == 0)
                        return Tuple.Create("", "");
                    // Only the current, first row is read, so if several rows carry the default
                    // flag, whichever the recordset returns first wins.
                    return Tuple.Create(recordset.Fields.Item("U_Code").Value, recordset.Fields.Item("U_Description").Value);
                }
            }

            public static string GetItemDefaultRevisionCode(string token, string itemCode)
            {
                if (String.IsNullOrEmpty(itemCode))
                    return "";

                return GetItemDefaultRevision(token, itemCode).Item1;
            }
        }
    }
}
