/*
 * Looks up technology master data (operations, bills of material and routings) in user tables
 * through single-table QueryManager queries. Each method builds a fresh QueryManager, sets the
 * table, result fields and where fields, then runs it with the token and parameter values given in
 * the same order as the where fields. The recordset is disposed by a using block. A method
 * returning a string gives an empty string when no row matches.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Scheduling;
using System;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Technology
        {
            public static string GetOperationCode(string Token, string OprCode)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OOPR";
                qm.SetSimpleResultFields(new string[] { "Code" });
                qm.SetSimpleWhereFields(new string[] { "U_OprCode" });
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, new object[] { OprCode });
                using (rs)
                {
                    // Checking RecordCount first means Fields is only read when a row exists.
                    if (rs.RecordCount == 0) return string.Empty;
                    return rs.Fields.Item("Code").Value;
                }
            }

            /// <summary>
            /// True when a bill of material exists for ItemCode; an empty Revision uses a dedicated
            /// query, otherwise both item and revision must match.
            /// </summary>
            public static bool BillOfMaterialExists(string Token, string ItemCode, string Revision, bool returnOnlnewMors = false)
            {
                // An empty item code returns false without querying.
                if (String.IsNullOrEmpty(ItemCode)) return false;
                if (String.IsNullOrEmpty(Revision))
                {
                    using (CTRecordset rs = Query.TechnologyQueries.BillOfMaterialExistsWithEmptyRevision(Token, ItemCode))
                    {
                        return rs.RecordCount > 0;
                    }
                }
                else
                {
                    QueryManager qm = new QueryManager();
                    qm.SimpleTableName = "@CT_PF_OBOM";
                    qm.SetSimpleResultFields(new string[] { "Code" });
                    qm.SetSimpleWhereFields(new string[] { "U_ItemCode", "U_Revision" });
                    // The two values bind to U_ItemCode and U_Revision in that order.
                    using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, new object[] { ItemCode, Revision }))
                    {
                        return rs.RecordCount > 0;
                    }
                }
            }

            /// <summary>
            /// Returns U_RtgName for the routing whose U_RtgCode equals RtgCode, or an empty string
            /// when RtgCode is empty or no row matches.
            /// </summary>
            public static string GetRoutingName(string Token, string RtgCode)
            {
                if (String.IsNullOrEmpty(RtgCode)) return string.Empty;
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_ORTG";
                qm.SetSimpleResultFields(new string[] { "U_RtgName" });
                qm.SetSimpleWhereFields(new string[] { "U_RtgCode" });
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, new object[] { RtgCode });
                using (rs)
                {
                    if (rs.RecordCount == 0) return string.Empty;
                    return rs.Fields.Item("U_RtgName").Value;
                }
            }

            /// <summary>
            /// Same lookup as GetRoutingName, but returns the row's Code column instead of its
            /// name.
            /// </summary>
            public static string GetRoutingCode(string Token, string RtgCode)
            {
                if (String.IsNullOrEmpty(RtgCode)) return string.Empty;
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_ORTG";
                qm.SetSimpleResultFields(new string[] { "Code" });
                qm.SetSimpleWhereFields(new string[] { "U_RtgCode" });
                CTRecordset rs = qm.ExecuteSimpleParameters(Token, new object[] { RtgCode });
                using (rs)
                {
                    if (rs.RecordCount == 0) return string.Empty;
                    return rs.Fields.Item("Code").Value;
                }
            }
        }
    }
}
