/*
 * Looks up the display texts of an item-detail property group and of its sub-groups, returning an
 * empty string when nothing matches. The three sub-group getters run the same lookup keyed by
 * token, group code and line number and differ only in the column they read. The group getter
 * builds its own single-column query on the group table instead. Every method releases its
 * recordset before returning and turns one specific error message into an empty result.
 */
using System;
using SAPbobsCOM;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {

        public partial class ItemDetails
        {
            [Log]
            public static string GetItemDetailPropertySubGroupDscription(string Token, string GroupCode, int LineNum)
            {
                // Only an exception whose lowercased message equals the text below becomes an
                // empty string; any other is rethrown by the bare throw with its original stack.
                try
                {
                    var recordset = Queries.Query.ItemDetailsQueries.GetItemDetailsSubGroupDescription(Token, GroupCode, LineNum);
                    // With no matching row there is nothing to read, so the recordset is released
                    // before the early return as well as on the normal path.
                    if (recordset.RecordCount == 0)
                    {
                        recordset.CleanMemory();
                        return string.Empty;
                    }
                    // The value comes from the row the recordset is positioned on after the query,
                    // so with several matches only that row is used.
                    var value = recordset.Fields.Item("U_SubGrpDescription").Value;
                    recordset.CleanMemory();
                    return value;
                }
                catch (Exception ex)
                {
                    // Zabezpieczenie aby nie dostać exceptiona przy sprawdzaniu czy tabela pomiarowa istnieje
                    if (ex.Message.ToLower().Equals("the form does not exist.")) return string.Empty;
                    throw;
                }
            }

            [Log]
            public static string GetItemDetailPropertySubGroupName(string Token, string GroupCode, int LineNum)
            {
                try
                {
                    // The same lookup as the description getter is run again on each call; this
                    // method reads the name column instead of the description.
                    var recordset = Queries.Query.ItemDetailsQueries.GetItemDetailsSubGroupDescription(Token, GroupCode, LineNum);
                    if (recordset.RecordCount == 0)
                    {
                        recordset.CleanMemory();
                        return string.Empty;
                    }
                    var value = recordset.Fields.Item("U_SubGrpName").Value;
                    recordset.CleanMemory();
                    return value;
                }
                catch (Exception ex)
                {
                    // Zabezpieczenie aby nie dostać exceptiona przy sprawdzaniu czy tabela pomiarowa istnieje
                    if (ex.Message.ToLower().Equals("the form does not exist.")) return string.Empty;
                    // Rethrows everything except the message checked above.
                    throw;
                }
            }

            [Log]
            public static string GetItemDetailPropertySubGroupCode(string Token, string GroupCode, int LineNum)
            {
                try
                {
                    // Same lookup again, reading the sub-group code column from the matched row.
                    var recordset = Queries.Query.ItemDetailsQueries.GetItemDetailsSubGroupDescription(Token, GroupCode, LineNum);
                    if (recordset.RecordCount == 0)
                    {
                        recordset.CleanMemory();
                        return string.Empty;
                    }
                    var value = recordset.Fields.Item("U_SubGrpCode").Value;
                    recordset.CleanMemory();
                    return value;
                }
                catch (Exception ex)
                {
                    // Zabezpieczenie aby nie dostać exceptiona przy sprawdzaniu czy tabela pomiarowa istnieje
                    if (ex.Message.ToLower().Equals("the form does not exist.")) return string.Empty;
                    throw;
                }
            }

            [Log]
            public static string GetItemDetailPropertyGroupDscription(string Token, string GroupCode)
            {
                try
                {
                    // A fresh query manager per call: the table name, one result field and one
                    // where field must all be set before executing.
                    var qManager = new QueryManager();
                    qManager.SimpleTableName = "@CT_PF_OIPG";
                    qManager.SetSimpleResultFields(new[] { "U_GrpDescription" });
                    qManager.SetSimpleWhereFields(new[] { "U_GrpCode" });

                    // GroupCode is matched against U_GrpCode, the single where field; Token is
                    // passed ahead of it.
                    var recordset = qManager.ExecuteSimpleParameters(Token, GroupCode);

                    if (recordset.RecordCount == 0)
                    {
                        recordset.CleanMemory();
                        return string.Empty;
                    }

                        // Index 0 is the only result field configured above, U_GrpDescription.
                        var value = recordset.Fields.Item(0).Value;
                    recordset.CleanMemory();
                    return value;
                }
                catch (Exception ex)
                {
                    // Zabezpieczenie aby nie dostać exceptiona przy sprawdzaniu czy tabela pomiarowa istnieje
                    if (ex.Message.ToLower().Equals("the form does not exist.")) return string.Empty;
                    throw;
                }
            }
        }

    }
}
