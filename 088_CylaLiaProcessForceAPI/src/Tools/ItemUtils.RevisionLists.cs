/*
 * Reads item revision data and property word codes from the database as plain strings and
 * dictionaries. Each method builds or calls a query, walks the returned recordset row by row, and
 * releases it before returning. No state is shared between calls.
 */
using CylaLia.Core.DI.Database;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using static CylaLia.ProcessForce.API.Queries.Query;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Contexts;
using PostSharp.Patterns.Diagnostics.RecordBuilders;
using PostSharp.Reflection;

namespace CylaLia.ProcessForce.API.Tools
{
    public   partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class ItemDetails
        {
            [Log]
            public static List<string> GetListOfWordCodesForProperty(string Token, string PropertyCode)
            {
                // The query runs before the try block, so if it throws there is no recordset to
                // clean up.
                CTRecordset RecordSet = ItemDetailsQueries.GetListOfWordCodesForProperty(Token, PropertyCode);
                List<string> List = new List<string>();
                
                try
                {
                    while (!RecordSet.EoF)
                    {
                        // Only the first column of each row is collected, in the order the
                        // recordset returns them.
                        List.Add(RecordSet.Fields.Item(0).Value);
                        RecordSet.MoveNext();
                    }
                }
                finally
                {
                    // Runs even when reading a row throws, so the recordset is always released
                    // once it exists.
                    RecordSet.CleanMemory();
                }
                return List;
            }

            [Log]
            public static string GetDefaultRevisionForItem(string Token, string itemcode, out string RevisionName)
            {
                // Set before querying so the out value is already empty when no default revision
                // is found.
                RevisionName = string.Empty;
                var Query = new QueryManager();
                Query.SimpleTableName = "@CT_PF_IDT1";
                Query.SetSimpleResultFields(new string[] { "U_Code", "U_Description" });
                Query.SetSimpleWhereFields(new string[] { "U_ParentItemCode", "U_Default" });
                // Parameter values bind in the same order as the where fields: the item code
                // matches U_ParentItemCode and "Y" matches U_Default.
                using (CTRecordset RecordSet = Query.ExecuteSimpleParameters(Token, new object[] { itemcode, "Y" }))
                {
                    if (RecordSet.RecordCount == 0)
                        return string.Empty;
                    RevisionName = RecordSet.Fields.Item("U_Description").Value;
                    // If several rows are marked default, only the first row's code and
                    // description are returned.
                    return RecordSet.Fields.Item("U_Code").Value;
                }
            }

            [Log]
            public static Dictionary<string, string> GetListOfRevisonsForItem(string Token, string ItemCode)
            {
                Dictionary<string, string> list = new Dictionary<string, string>();
                // A null or empty item code returns an empty dictionary without querying.
                if (string.IsNullOrEmpty(ItemCode))
                    return list;
                var Query = new QueryManager();
                Query.SimpleTableName = "@CT_PF_IDT1";
                Query.SetSimpleResultFields(new string[] { "U_Code", "U_Description" });
                Query.SetSimpleWhereFields(new string[] { "U_ParentItemCode" });
                using (CTRecordset RecordSet = Query.ExecuteSimpleParameters(Token, new object[] { ItemCode }))
                {
                    while (!RecordSet.EoF)
                    {
                        dynamic code = RecordSet.Fields.Item("U_Code").Value;
                        dynamic description = RecordSet.Fields.Item("U_Description").Value;
                        RecordSet.MoveNext();

                        // Revision codes are the keys, so a duplicate code for the same item makes
                        // Add throw.
                        list.Add(code, description);
                    }
                }

                return list;
            }
        }

    }
}
