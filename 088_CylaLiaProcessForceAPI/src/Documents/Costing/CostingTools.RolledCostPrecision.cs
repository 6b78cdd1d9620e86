/*
 * Reads the latest rolled cost breakdown for an item revision, cost category and warehouse, and
 * lists the codes in the cost category table. The rolled cost lookup picks a warehouse-filtered
 * query or an unfiltered one based on the per-warehouse costing setting. Both methods dispose
 * their recordset in a finally block after reading it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CylaLia.ProcessForce.API.Documents.Costing
{
	internal partial class CostingTools
	{
		public static LastRolledCostPrecision GetLastRolledCostPrecision(string token, string itemCode, string revCode, string costCategory, string warehouse)
		{
			// If any key is empty, the method skips the query and returns all seven values as -1,
			// the same result as when no row is found.
			if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revCode) || string.IsNullOrEmpty(costCategory) || string.IsNullOrEmpty(warehouse))
				return new LastRolledCostPrecision(-1, -1, -1, -1, -1, -1, -1);

			var queryTool = new ProcessForce.API.Queries.CostingQueries.CostingBaseQueries();

			// Without item cost per warehouse the rolled cost is read without the warehouse filter.
			var recordset = GetIsItemCostManagedPerWarehouse(token)
				? queryTool.GetLastRolledCostPrecisionWarehouse(token, itemCode, revCode, costCategory, warehouse)
				: queryTool.GetLastRolledCostPrecision(token, itemCode, revCode, costCategory);

			try
			{

				if (recordset.RecordCount == 0)
				{
					return new LastRolledCostPrecision(-1, -1, -1, -1, -1, -1, -1);
				}

				// Reads only the current row. Item cost becomes a double, and the six component
				// fields are parsed as decimals with the invariant culture, so a period is the
				// decimal separator.
				return new LastRolledCostPrecision(Convert.ToDouble(recordset.Fields.Item("U_ItemCost").Value, CultureInfo.InvariantCulture), decimal.Parse(recordset.Fields.Item("U_LLMaterial").Value, CultureInfo.InvariantCulture), decimal.Parse(recordset.Fields.Item("U_CAMaterial").Value, CultureInfo.InvariantCulture), decimal.Parse(recordset.Fields.Item("U_TCResources").Value, CultureInfo.InvariantCulture), decimal.Parse(recordset.Fields.Item("U_TCFixOH").Value, CultureInfo.InvariantCulture), decimal.Parse(recordset.Fields.Item("U_TCVarOH").Value, CultureInfo.InvariantCulture), decimal.Parse(recordset.Fields.Item("U_TCTotal").Value, CultureInfo.InvariantCulture));
			}
			catch (Exception ex)
			{
				// Rethrows any read or parse failure as a plain Exception that keeps the message
				// and has the original as its inner exception.
				throw new Exception(ex.Message, ex);
			}
			finally
			{
				if (recordset != null)
				{
					recordset.Dispose();
				}
			}
		}

		public static List<string> GetCostCategoryTableCodes(string token)
		{
			var queryTool = new CylaLia.Core.DI.Database.QueryManager();

			queryTool.SimpleTableName = "@CT_PF_OCCT";
			queryTool.SetSimpleResultFields(new string[] { "Code" });

			var recordset = queryTool.ExecuteSimpleParameters(token);
			try
			{
				if (recordset.RecordCount == 0)
				{
					// An empty table gives an empty list, not null.
					return new List<string>();
				}

				List<string> result = new List<string>();

				// Moves to the next row after each read, so three rows add three codes in query
				// order.
				for (int i = 0; i < recordset.RecordCount; i++)
				{
					result.Add(recordset.Fields.Item("Code").Value);
					recordset.MoveNext();
				}

				return result;
			}
			finally
			{
				if (recordset != null)
				{
					recordset.Dispose();
				}
			}
		}
	}
}
