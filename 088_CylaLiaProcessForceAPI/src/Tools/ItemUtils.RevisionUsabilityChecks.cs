/*
 * Runs read-only checks and a cost lookup for items and their revisions, each running its own
 * query under the caller's session token. Two helpers build a QueryManager query: they set a
 * table, result fields and where fields, then pass values in the same order as the where fields to
 * ExecuteSimpleParameters, inside a using block that disposes the recordset. The other two hand
 * off to Technology.GetBomCode and CostingBaseQueries. No state is shared between calls, so they
 * can run in any order.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Linq.Expressions;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        /// <summary>
        /// Check if Default Warehouse of Material Item is Empty
        /// </summary>
        public static bool CheckDefaultWarehouse(string Token, string itemCode)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = nameof(OITM);
            qm.SetSimpleResultFields(nameof(__OITM.DfltWH));
            qm.SetSimpleWhereFields(nameof(__OITM.ItemCode));
            // The result is false when the default warehouse value is null or empty, and true
            // otherwise.
            using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, itemCode))
                if (string.IsNullOrEmpty(rs.Fields.Item(nameof(__OITM.DfltWH)).Value))
                {
                    return false;
                }

            return true;
        }

        /// <summary>
        /// Checks whether any Bill of Material is assigned to furnished New Revision Code.
        /// </summary>
        /// <param name="token">Session Token</param>
        /// <param name="itemCode">New Item Code</param>
        /// <param name="revCode">New Revision Code</param>
        /// <returns>
        /// True - when usability check is OK, implies that Revision Can be Used.
        /// False - when no Bill Of Material is assigned.
        /// </returns>
        public static bool CheckRevisionUsability(string token, string itemCode, string revCode)
        {
            try
            {
                // Any non-empty BOM code makes the revision usable. A null or empty code means no
                // Bill of Material is linked to this item and revision.
                return !string.IsNullOrEmpty(Technology.GetBomCode(token, itemCode, revCode));
            }
            catch (Exception exc)
            {
                // The original exception is kept as the inner exception, and its message is
                // repeated in the new one.
                throw new Exception($"Revision usability checking failure: {exc.Message}", exc);
            }
        }

        public static bool ExistsItemIngredientMasterData(string token, string Itemcode, string Revision)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OIID";
            qm.SetSimpleResultFields(nameof(__CT_PF_OIID.U_ItemCode));
            qm.SetSimpleWhereFields(nameof(__CT_PF_OIID.U_ItemCode), nameof(__CT_PF_OIID.U_Revision));
            // Item code and revision fill the two where fields in that order, and any matching row
            // counts as existing data.
            using (CTRecordset rs = qm.ExecuteSimpleParameters(token, Itemcode, Revision))
                return rs.RecordCount > 0;
        }

        public static double GetItemCostForCostCategory000(string token,
                                                           string itemCode,
                                                           string revCode,
                                                           string whsCode)
        {
            // A missing item, revision or warehouse returns 0 without a query. This is the same
            // value returned when no cost row is found, so callers cannot tell the two cases
            // apart.
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revCode) || string.IsNullOrEmpty(whsCode))
            {
                return 0;
            }
            Queries.CostingQueries.CostingBaseQueries queries = new Queries.CostingQueries.CostingBaseQueries();
            using (var recordSet = queries.GetItemCostForCostCategory000(token,
                                                   itemCode: itemCode,
                                                   revCode: revCode,
                                                   whsCode: whsCode))
                if (recordSet.RecordCount == 0)
                {
                    return 0;
                }
                else
                {
                    return GetDoublePrcesision(recordSet.Fields.Item(nameof(CT_PF_TCT.U_TCTotal)).Value);
                }
        }
    }
}
