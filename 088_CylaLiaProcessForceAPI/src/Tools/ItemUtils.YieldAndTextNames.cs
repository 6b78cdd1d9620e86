/*
 * Static lookups against user tables keyed by an item code, a text code or a classification code,
 * each run with a caller-supplied token. The yield lookup turns a missing or zero value into 100,
 * and the ignore-yield lookup reads a "Y" flag as true. The text and classification lookups each
 * set up a QueryManager with a table, one result field and one where field, then run it with the
 * code as the single parameter. They return the first field of the first row, or an empty string
 * when nothing matches.
 */
using System;
using CylaLia.Core.DI.Tools;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class ItemDetails
        {
            [Log]
            public static double GetItemDefauldYield(string tokn, string ItemCode)
            {
                // Reads U_Yield from @CT_PF_OIDT for the row whose U_ItemCode equals ItemCode.
                double result = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<double>(tokn, "@CT_PF_OIDT", "U_Yield", "U_ItemCode", ItemCode);
                // A NaN or zero yield falls back to 100, so a stored 0 gives 100; negative values
                // are returned unchanged.
                if (double.IsNaN(result) || result == 0)
                {
                    return 100;
                }
                return result;
            }

            [Log]
            public static bool IgnoreYieldForItem(string tokn, string ItemCode)
            {
                string result = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(tokn, "@CT_PF_OIDT", "U_IgnoreYield", "U_ItemCode", ItemCode);
                if (String.IsNullOrEmpty(result))
                {
                    return false;
                }
                // Only "Y", in either case, counts as true; "N" or any other text gives false.
                return result.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
            }

            [Log]
            public static string GetItemTextTableCode(string token, string code)
            {
                // Table, result fields and where fields are set before ExecuteSimpleParameters;
                // the one-element parameter array binds to the single where field U_TxtCode.
                var qmgr = new CylaLia.Core.DI.Database.QueryManager();
                qmgr.SimpleTableName = "@CT_PF_OITX";
                qmgr.SetSimpleResultFields(new string[] { "Code" });
                qmgr.SetSimpleWhereFields(new string[] { "U_TxtCode" });
                using (var rs = qmgr.ExecuteSimpleParameters(token, new object[] { code }))
                    return rs.RecordCount == 0 ? "" : rs.Fields.Item(0).Value;
            }

            [Log]
            public static string GetItemTextName(string token, string code)
            {
                var qmgr = new CylaLia.Core.DI.Database.QueryManager();
                qmgr.SimpleTableName = "@CT_PF_OITX";
                qmgr.SetSimpleResultFields(new string[] { "U_TxtName" });
                qmgr.SetSimpleWhereFields(new string[] { "U_TxtCode" });
                // With no rows the result is an empty string; otherwise it is the U_TxtName value
                // of the first row.
                using (var rs = qmgr.ExecuteSimpleParameters(token, new object[] { code }))
                    return rs.RecordCount == 0 ? "" : rs.Fields.Item(0).Value;
            }

            [Log]
            public static string GetItemClassificationTableCode(string token, string code)
            {
                var qmgr = new CylaLia.Core.DI.Database.QueryManager();
                qmgr.SimpleTableName = "@CT_PF_OICL";
                qmgr.SetSimpleResultFields(new string[] { "Code" });
                qmgr.SetSimpleWhereFields(new string[] { "U_ClsCode" });
                // Same pattern against @CT_PF_OICL keyed by U_ClsCode, returning the first row's
                // Code or an empty string.
                using (var rs = qmgr.ExecuteSimpleParameters(token, new object[] { code }))
                    return rs.RecordCount == 0 ? "" : rs.Fields.Item(0).Value;

            }
        }
    }
}
