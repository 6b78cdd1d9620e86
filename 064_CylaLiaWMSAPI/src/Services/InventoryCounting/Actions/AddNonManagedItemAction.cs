/*
 * Adds a counted item that has no batch or serial tracking as a new line in the cached
 * stock-counting document. CanExecute throws if the item is already in another open stock
 * counting, and otherwise returns the base check. Execute appends a line with a fresh Guid and no
 * batch or serial fields.
 */
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines;
using CylaLia.WMS.API.Queries.InventoryCounting;
using System;

namespace CylaLia.WMS.API.Services.InventoryCounting.Actions
{
    public class AddNonManagedItemAction: InventoryCountingAction
    {
		private string WMSCode;
		public AddNonManagedItemAction(string itemCode, string whs, string binAbs, string SUCode, decimal quantity, string wMSCode, string token, bool isHana)
		{
			Item = itemCode;
			Whs = whs;
			// An empty or null bin is stored as string.Empty, so later case-insensitive matches on
			// BinAbs have a non-null value to compare.
			BinAbs = string.IsNullOrEmpty(binAbs) ? string.Empty : binAbs;
			this.SUCode = SUCode;
			Qauntity = quantity;
			Token = token;
			IsHana = isHana;
			WMSCode = wMSCode;
		}

		public override bool CanExecute()
		{
			InventoryCountingQueries q = new InventoryCountingQueries(IsHana);
			if (q.CheckIfItemExistsInAnotherStockCounting(Token, Item, Whs, BinAbs, WMSCode))
			{
				throw new Exception("Item Exists in another open stock counting");
			}
			return base.CanExecute();
		}
		public override void Execute()
		{
			InventoryCountingCacheObject StockCountingModel = GetModel();
			// A new Guid per call means adding the same item twice gives two separate lines, not
			// one merged quantity.
			Guid = Guid.NewGuid();
			StockCountingModel.DocumentLines.Add(new StockCountingLine()
			{
				Quantity = Qauntity,
				ItemCode = Item,
				Guid = Guid,
				Whs = Whs,
				BinAbs = BinAbs,
				SUCode = SUCode
			});
		}
	}
}
