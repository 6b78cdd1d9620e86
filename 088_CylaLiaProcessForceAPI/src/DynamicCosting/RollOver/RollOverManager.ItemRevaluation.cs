/*
 * Builds semicolon-separated reports of items that cannot be revalued, writes the rolled-over data
 * in a fixed order, and revalues items when the target cost category is "000". Inventory items are
 * revalued through a revaluation document, built per branch or without branches. Non-inventory
 * items are read from a query over a temporary table into one warehouse-to-cost map per item. Each
 * of those items is then written back to its item master data through the DI API Items object, one
 * item at a time. On HANA, the declare and fill statements for that query run before the final
 * select on the same connection.
 */
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
using SAPbobsCOM;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
	internal partial class RollOverManager
	{
		/// <summary>
		/// Starts with two translated lines, the first taking the item count, then a blank line, a
		/// CSV header and one row per item. Costs use the invariant culture, so the decimal
		/// separator is always "." and never collides with the ";" delimiter.
		/// </summary>
		public string GetItemsWithNegativeStockInformation(List<ItemToRevaluate> items)
		{
			var sb = new StringBuilder();
			sb.AppendLine(CylaLia.Core.Translations.Translation.GetTranslatedMessage("RollOver_ThereAreInventoryItemsWithNegativeStockThatCannotBeRevaluated", items.Count));
			sb.AppendLine(CylaLia.Core.Translations.Translation.GetTranslatedMessage("RollOver_BelowStructureIsACSVDataWhichAllowsToCheckItemsWithNegativeStock"));
			sb.AppendLine();
			sb.AppendLine("Item Code;Warehouse Code;Current Cost;New Cost;");

			foreach (var item in items)
				sb.AppendLine(string.Format("{0};{1};{2};{3};", item.ItemCode, item.WarehouseCode, Convert.ToString(item.CurrentItemCost, CultureInfo.InvariantCulture), Convert.ToString(item.NewItemCost, CultureInfo.InvariantCulture)));

			return sb.ToString();
		}
		/// <summary>
		/// Produces the same layout as the negative-stock report and differs only in the two
		/// translated texts.
		/// </summary>
		public string GetItemsInactiveInformation(List<ItemToRevaluate> items)
		{
			var sb = new StringBuilder();
			sb.AppendLine(CylaLia.Core.Translations.Translation.GetTranslatedMessage("RollOver_ThereAreInactiveInventoryItemsThatCannotBeRevaluated", items.Count));
			sb.AppendLine(CylaLia.Core.Translations.Translation.GetTranslatedMessage("RollOver_BelowStructureIsACSVDataWhichAllowsToCheckInactiveItems"));
			sb.AppendLine();
			sb.AppendLine("Item Code;Warehouse Code;Current Cost;New Cost;");

			foreach (var item in items)
				sb.AppendLine(string.Format("{0};{1};{2};{3};", item.ItemCode, item.WarehouseCode, Convert.ToString(item.CurrentItemCost, CultureInfo.InvariantCulture), Convert.ToString(item.NewItemCost, CultureInfo.InvariantCulture)));

			return sb.ToString();
		}

		/// <summary>
		/// PrepareDataToSave must run before any write. The progress bar advances once after
		/// preparation and once after all writes.
		/// </summary>
		private void Save(ProgressBar progressBar, DbTransaction transaction)
		{
			PrepareDataToSave();
			IncreaseProgressBar(progressBar);

			SaveCsvFiles();
			SaveHeaderData(progressBar, transaction);
			SaveCostingDetailsData(progressBar, transaction);
			SaveCoproductsData(progressBar, transaction);
			SaveScrapsData(progressBar, transaction);
			SaveRolledCostsData(progressBar, transaction);
			SaveOverheadCostsData(progressBar, transaction);
			SaveCostedBomLinesData(progressBar, transaction);

			IncreaseProgressBar(progressBar);
		}

		public void RevaluateItems(ProgressBar progressBar, List<ItemToRevaluate> inventoryItemsToRevaluate, Dictionary<string, NonInventoryItem> nonInventoryItemsToRevaluate, bool branchesEnabled)
		{
			// Only target cost category "000" causes any revaluation. Any other category is just
			// logged to file and leaves the items untouched.
			if (TargetCostCategory == "000")
			{
				if (inventoryItemsToRevaluate.Count > 0)
				{
					if (branchesEnabled)
						CreateRevaluationDocumentForBranches(inventoryItemsToRevaluate);
					else
						CreateRevaluationDocument(inventoryItemsToRevaluate);

					IncreaseProgressBar(progressBar);
				}

				var i = 0;
				if (nonInventoryItemsToRevaluate.Count > 0)
				{
					DisplayMessage("CostRollOver_UpdatingNonInventoryItems", nonInventoryItemsToRevaluate.Count);
					foreach (var item in nonInventoryItemsToRevaluate.Values)

					{
						UpdateNonInventoryItemMasterData(item, IsItemCostManagedByWarehouses);
						i++;

						// Advances the bar once per 1000 items, so 2500 items give two increments,
						// at 1000 and 2000.
						if (i % 1000 == 0)
							IncreaseProgressBar(progressBar);
					}
				}
			}
			else
			{
				LogMessageToFile("RollOver_NoRevaluationNeededAsTheTargetCostCategoryIsDifferentThan000");
			}
		}

		private void UpdateNonInventoryItemMasterData(NonInventoryItem item, bool isItemCostManagedPerWarehouse)
		{
			// A new Items business object is created per call. If the code is not found, the item
			// is skipped silently.
			SAPbobsCOM.Items items = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems);
			if (!items.GetByKey(item.ItemCode))
				return;

			var updated = false;
			if (!isItemCostManagedPerWarehouse)
			{
				// Without per-warehouse costing, the value of the first dictionary entry is used
				// whatever its warehouse key.
				items.AvgStdPrice = item.Costs.FirstOrDefault().Value;
				updated = true;
			}
			else
			{
				// Walks each warehouse line of the item and sets the price only where the cost map
				// has that warehouse code. Other lines keep their price.
				var numberOfWarehouses = items.WhsInfo.Count;
				for (var i = 0; i < numberOfWarehouses; i++)
				{
					items.WhsInfo.SetCurrentLine(i);
					var warehouseCode = items.WhsInfo.WarehouseCode;
					if (item.Costs.ContainsKey(warehouseCode))
					{
						items.WhsInfo.StandardAveragePrice = item.Costs[warehouseCode];
						updated = true;
					}
				}
			}

			// Update is called only when a price was set. A nonzero return throws with the item
			// code and the company's last error, which ends the loop in RevaluateItems.
			if (updated)
			{
				if (items.Update() != 0)
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", item.ItemCode, CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription()));
			}
		}

		public Dictionary<string, NonInventoryItem> GetNonInventoryItems(DbTransaction transaction)
		{
			var result = new Dictionary<string, NonInventoryItem>(1);
			// The temporary table name depends on whether item cost is managed per warehouse.
			var temporaryTableName = IsItemCostManagedByWarehouses ? "#ROLL_OVER_ITEMS_TO_REVALUATE" : "#ROLL_OVER_ITEMS_TO_REVALUATE_NO_WAREHOUSE_COST";

			// HANA needs the declare statement, then the fill statement formatted with the source
			// category and table name, before the select below can read the result.
			if (DatabaseConnectionType == DatabaseType.Hana)
			{
				using (var command = DataLayerConnection.CreateCommand())
				{
					command.CommandText = HanaQueries.GetRevaluatedNonInventoryItemsBasedOnTemporaryTableDeclare;
					command.ExecuteNonQuery();
				}

				using (var command = DataLayerConnection.CreateCommand())
				{
					command.CommandText = string.Format(HanaQueries.GetRevaluatedNonInventoryItemsBasedOnTemporaryTable, SourceCostCategory, temporaryTableName);
					command.ExecuteNonQuery();
				}
			}

			using (var command = DataLayerConnection.CreateCommand())
			{
				// On SQL Server, one formatted query does all the work; on HANA, a fixed select
				// reads what the earlier statements produced. The transaction is attached only to
				// this select command.
				command.CommandText = DatabaseConnectionType == DatabaseType.SQL
					? string.Format(MsSqlQueries.GetRevaluatedNonInventoryItemsBasedOnTemporaryTable, SourceCostCategory, temporaryTableName)
					: HanaQueries.GetRevaluatedNonInventoryItemsBasedOnTemporaryTableSelect;
				if (transaction != null)
					command.Transaction = transaction;

				using (var queryResult = command.ExecuteReader())
				{
					while (queryResult.Read())
					{
						var itemCode = Convert.ToString(queryResult["ItemCode"], CultureInfo.InvariantCulture);
						var warehouseCode = Convert.ToString(queryResult["WarehouseCode"], CultureInfo.InvariantCulture);
						var cost = Convert.ToString(queryResult["Cost"], CultureInfo.InvariantCulture);

						// Rows are grouped by item code, and a repeated item and warehouse pair
						// keeps the later cost. For example, rows (A,W1,5), (A,W2,6), (A,W1,7)
						// yield A with {W1:7, W2:6}.
						if (result.ContainsKey(itemCode))
						{
							if (result[itemCode].Costs.ContainsKey(warehouseCode))
								result[itemCode].Costs[warehouseCode] = Convert.ToDouble(cost, CultureInfo.InvariantCulture);
							else
								result[itemCode].Costs.Add(warehouseCode, Convert.ToDouble(cost, CultureInfo.InvariantCulture));
						}
						else
						{
							var newItemToRevaluate = new NonInventoryItem();
							newItemToRevaluate.ItemCode = itemCode;
							if (!newItemToRevaluate.Costs.ContainsKey(warehouseCode))
								newItemToRevaluate.Costs.Add(warehouseCode, Convert.ToDouble(cost, CultureInfo.InvariantCulture));

							result.Add(itemCode, newItemToRevaluate);
						}
					}
				}
			}
			return result;
		}
	}
}
