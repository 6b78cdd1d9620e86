/*
 * Looks up single attributes of item groups (OITB) and items (OITM) with QueryManager simple
 * queries. Each query sets a table, one result field and one where field, then runs with the token
 * and a single parameter value. The recordset is released with CleanMemory after it is read. Lead
 * time falls back to 0 when no row matches, and the issue method falls back to manual unless the
 * stored value is "B".
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Database;
using Diag = PostSharp.Patterns.Diagnostics;
[assembly: Diag.Log(AttributeTargetTypes = "CylaLia.*")]
namespace CylaLia.Core2.DI.Tools
{
    public partial class ItemUtils
    {
        /// <summary>
        /// Returns the ItmsGrpCod of the OITB row whose ItmsGrpNam equals groupName, casting the
        /// first field of the result to int.
        /// </summary>
        public static int GetItemGroupsCode(string token, string groupName)
        {
            CTRecordset rs;
            QueryManager qry = new QueryManager();
            qry.SimpleTableName = "OITB";
            qry.SetSimpleResultFields(new string[] { "ItmsGrpCod" });
            qry.SetSimpleWhereFields(new string[] { "ItmsGrpNam" });

            rs = qry.ExecuteSimpleParameters(token, new object[] { groupName });
            int v = (int)rs.Fields.Item(0).Value;
            rs.CleanMemory();
            return v;
        }

        private static double GetItemCommitedAllFromDB(string token, string itemCode)
        {
            CTRecordset rs;
            QueryManager qry = new QueryManager();
            qry.SimpleTableName = "OITM";
            qry.SetSimpleResultFields(new string[] { "IsCommited" });
            qry.SetSimpleWhereFields(new string[] { "ItemCode" });

            rs = qry.ExecuteSimpleParameters(token, new object[] { itemCode });
            // The field is read by name rather than by index, and its value is cast straight to
            // double.
            double v = (double)rs.Fields.Item("IsCommited").Value;
            rs.CleanMemory();
            return v;
        }

        /// <summary>
        /// Returns the stored lead time, or 0 for an item code with no OITM row.
        /// </summary>
        public static int GetItemLeadTime(string token, string itemCode)
        {
            int leadTime = GetItemLeadTimeFromDB(token, itemCode);

            return leadTime;
        }

        private static int GetItemLeadTimeFromDB(string token, string itemCode)
        {
            int leadTime = 0;
            CTRecordset rs;
            QueryManager qry = new QueryManager();
            qry.SimpleTableName = "OITM";
            qry.SetSimpleResultFields(new string[1]
            {
                "LeadTime"
            });
            qry.SetSimpleWhereFields(new string[1]
            {
                "ItemCode"
            });
            rs = qry.ExecuteSimpleParameters(token, new object[1]
            {
                itemCode
            });
            // With no matching row the recordset is released and the initial 0 is returned, so an
            // unknown item reads as zero lead time.
            if (rs.RecordCount == 0)
            {
                rs.CleanMemory();
                return leadTime;
            }

            leadTime = rs.Fields.Item(0).Value;
            rs.CleanMemory();
            return leadTime;
        }

        public static BoIssueMethod GetItemIssueType(string token, string itemCode)
        {
            BoIssueMethod type = BoIssueMethod.im_Manual;
            // A null or empty itemCode returns manual without touching the database.
            if (string.IsNullOrEmpty(itemCode) == true) return type;

            try
            {
                type = BoIssueMethod.im_Manual;
                var rs = new CylaLia.Core2.DI.Database.QueryManager
                {
                    SimpleTableName = "OITM"
                };
                rs.SetSimpleResultFields(new string[] { "IssueMthd" });
                rs.SetSimpleWhereFields(new string[] { "ItemCode" });
                var rs2 = rs.ExecuteSimpleParameters(token, new object[] { itemCode });

                if (rs2.RecordCount > 0)
                {
                    string val = rs2.Fields.Item(0).Value;
                    // Only an exact "B" maps to backflush; any other value, or no matching row,
                    // keeps manual.
                    if (val == "B")
                    {
                        type = BoIssueMethod.im_Backflush;
                    }
                    rs2.CleanMemory();
                }
            }
            catch (Exception e)
            {
                // The new exception keeps the original message and carries the caught exception as
                // its inner exception.
                throw new Exception(e.Message, e);
            }

            return type;
        }
    }
}
