/*
 * Looks up the most recent rolled cost of an item revision in a cost category and returns its
 * seven cost components as a LastRolledCost. A company-wide setting decides whether the lookup is
 * also filtered by warehouse, and the recordset is released on every exit path.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Globalization;

namespace CylaLia.ProcessForce.API.Documents.Costing
{
    internal partial class CostingTools
    {
        public static LastRolledCost GetLastRolledCost(string token, string itemCode, string revCode, string costCategory, string warehouse)
        {
            // The token is not checked here; any empty key returns -1 in all seven fields.
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revCode) || string.IsNullOrEmpty(costCategory) || string.IsNullOrEmpty(warehouse))
                return new LastRolledCost(-1, -1, -1, -1, -1, -1, -1);
            CTRecordset Recordset = null;
            try
            {
                // The warehouse argument only affects the result when costs are managed per
                // warehouse.
                if (GetIsItemCostManagedPerWarehouse(token))
                {
                    Recordset = new CostingBaseQueries().GetLastRolledCostPrecisionWarehouse(token, itemCode, revCode, costCategory, warehouse);
                }
                else
                {
                    Recordset = new CostingBaseQueries().GetLastRolledCostPrecision(token, itemCode, revCode, costCategory);
                }

                // An empty result gives the same all -1 value as empty input, so callers cannot
                // tell the two apart.
                if (Recordset.RecordCount == 0)
                    return new LastRolledCost(-1, -1, -1, -1, -1, -1, -1);

                // Values are converted with the invariant culture, so textual values must use "."
                // as the decimal separator.
                return new LastRolledCost(Convert.ToDouble(Recordset.Fields.Item("U_ItemCost").Value, CultureInfo.InvariantCulture),
                                          Convert.ToDouble(Recordset.Fields.Item("U_LLMaterial").Value, CultureInfo.InvariantCulture),
                                          Convert.ToDouble(Recordset.Fields.Item("U_CAMaterial").Value, CultureInfo.InvariantCulture),
                                          Convert.ToDouble(Recordset.Fields.Item("U_TCResources").Value, CultureInfo.InvariantCulture),
                                          Convert.ToDouble(Recordset.Fields.Item("U_TCFixOH").Value, CultureInfo.InvariantCulture),
                                          Convert.ToDouble(Recordset.Fields.Item("U_TCVarOH").Value, CultureInfo.InvariantCulture),
                                          Convert.ToDouble(Recordset.Fields.Item("U_TCTotal").Value, CultureInfo.InvariantCulture)
                    );
            }
            catch (Exception ex)
            {
                // The message is kept and the original exception becomes the inner exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Recordset stays null if the query threw before assignment, hence the check.
                if (Recordset != null)
                    Recordset.CleanMemory();
            }


        }

    }
}
