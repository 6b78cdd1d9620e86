/*
 * Restores an interrupted cost roll-over by revaluating items again with the settings stored in
 * the configuration table. ReadConfiguration fills the fields from the configuration row.
 * IsItemRevaluationNeeded and Restore both read those fields, so ReadConfiguration has to run
 * before them. Restore asks the user to confirm, then gives the stored filters to a
 * RollOverManager. It fetches the items to revaluate, negative-stock items and non-inventory
 * items, then runs the revaluation.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
using System;
using System.Collections.Generic;
using SAPbouiCOM;


namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
	class ItemRevaluationRestorer
	{
		string ItemCodeFrom;
		string ItemCodeTo;
		string ItemGroupCode;		
		string ItemPropertiesSql;
		string WarehousesSql;		
		string SourceCostCategoryCode;
		string TargetCostCategoryCode;
		string LastRollOverDateAndTime;

		/// <summary>
		/// Set from the stored finished flag. When true, IsItemRevaluationNeeded returns false
		/// whatever the cost categories are.
		/// </summary>
		bool WasFinishedSuccesfully;

		public ItemRevaluationRestorer()
		{
			ItemCodeFrom = "";
			ItemCodeTo = "";
			ItemGroupCode = "";
			ItemPropertiesSql = "";
			WarehousesSql = "";
			SourceCostCategoryCode = "";
			TargetCostCategoryCode = "";
			LastRollOverDateAndTime = "";
			WasFinishedSuccesfully = false;

		}

		public bool IsItemRevaluationNeeded()
		{
			// Revaluation is needed only for an unfinished roll-over whose target cost category is
			// "000". With the constructor's empty defaults the result is false.
			if (WasFinishedSuccesfully)
				return false;
			return TargetCostCategoryCode == "000";
		}

		public bool Restore()
		{

			// The stored start value is split on spaces, so a date and a time become separate
			// message arguments.
			string DoYouWantToProceed = Translation.GetTranslatedMessage("ItemRevaluationRestorer_DoYouWantToProceed", LastRollOverDateAndTime.Split(' '));
			string Yes = Translation.GetTranslatedMessage("Yes");
			string No = Translation.GetTranslatedMessage("No");

			// Button 2 is the No button, so declining returns false before anything is read or
			// revaluated.
			if (ConnectionHolder.Application.MessageBox(DoYouWantToProceed, 2, Yes, No, "") == 2)
				return false;

			// -1 means no item group. An empty value, or a non-numeric one such as "abc", falls
			// back to it instead of throwing.
			int itemGroupCode = -1;

			try
			{
				if (!string.IsNullOrEmpty(ItemGroupCode))
					itemGroupCode = Convert.ToInt32(ItemGroupCode);
			}
			catch
			{
				itemGroupCode = -1;
			}

			StatusBarTools.DisplayMessage("ItemRevaluationRestorer_InitializingDataForRevaluation");

			RollOverManager RollOverManager = new RollOverManager("", ItemCodeFrom, ItemCodeTo, itemGroupCode, SourceCostCategoryCode
				, TargetCostCategoryCode, WarehousesSql, ItemPropertiesSql);
			RollOverManager.DisplayMessages = true;
								   
			// Initialization is called before any item list is fetched or revaluated.
			RollOverManager.InitializeForItemRevaluationRestoration(null);
			


			List<ItemToRevaluate> itemCodesToRevaluate = RollOverManager.GetItemsToRevaluate(null);
			List<ItemToRevaluate> itemsWithNegativeStock = RollOverManager.GetItemsToRevaluateWithNegativeStock(null);
			Dictionary<string, NonInventoryItem> nonInventoryItems = RollOverManager.GetNonInventoryItems(null);
			

			// Negative stock does not stop the revaluation. The count is shown and the details are
			// registered as an error.
			if (itemsWithNegativeStock.Count > 0)
			{				
				StatusBarTools.DisplayMessage("RollOver_ThereAreInventoryItemsWithNegativeStockThatCannotBeRevaluated", new object[] { itemsWithNegativeStock.Count });
				StatusBarTools.DisplayMessage("RollOver_MoreInfoAboutNegativeStockItemsCanBeFoundInEventHandler");
				StatusBarTools.DisplayMessage("RollOver_YouCanAlwaysRevaluateNegativeItemsLaterWithAppropriateSupportMenuFunctionality");
				ExceptionHandler.RegisterError(RollOverManager.GetItemsWithNegativeStockInformation(itemsWithNegativeStock), true);
			}

			RollOverManager.RevaluateItems(null, itemCodesToRevaluate, nonInventoryItems, RollOverManager.GetBranchesStatus(null));


			// False is returned when any negative-stock item was found, even though RevaluateItems
			// has already run.
			if (itemsWithNegativeStock.Count > 0)
				return false;
			return true;
		}

		public void ReadConfiguration()
		{
			QueryManager qm = new QueryManager();
			qm.SimpleTableName = "@CT_PF_CONFIG";
			qm.SetSimpleResultFields(new string[] {
				"U_ROItemFrom"
				, "U_ROItemTo"
				, "U_ROItemGroup"
				, "U_ROItemProperties"
				, "U_ROWarehouses"
				, "U_ROSourceCostCtg"
				, "U_ROTargetCostCtg"
				, "U_ROStartDateTime"
				, "U_ROFinished" });
			qm.SetSimpleWhereFields("Code");
			// Only the row with Code "1" is read. If it is absent, every field keeps its current
			// value.
			using (var reader = qm.ExecuteSimpleParameters("", "1"))
			{
				if (reader.RecordCount == 0)
					return;
				ItemCodeFrom = reader.Fields.Item("U_ROItemFrom").Value;
				ItemCodeTo = reader.Fields.Item("U_ROItemTo").Value;
				ItemGroupCode = reader.Fields.Item("U_ROItemGroup").Value;
				ItemPropertiesSql = reader.Fields.Item("U_ROItemProperties").Value;
				WarehousesSql = reader.Fields.Item("U_ROWarehouses").Value;
				SourceCostCategoryCode = reader.Fields.Item("U_ROSourceCostCtg").Value;
				TargetCostCategoryCode = reader.Fields.Item("U_ROTargetCostCtg").Value;
				LastRollOverDateAndTime = reader.Fields.Item("U_ROStartDateTime").Value;
				// Any value other than exactly "Y" counts as unfinished.
				WasFinishedSuccesfully = reader.Fields.Item("U_ROFinished").Value == "Y";
				
			}
		}
	}
}
