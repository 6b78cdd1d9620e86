/*
 * Adds a counted batch-managed item as a new line in the cached stock-counting document. The
 * constructor copies its inputs onto base-class members. CanExecute throws if the item is already
 * in another open stock counting, and otherwise returns the base check. Execute appends one line
 * carrying the batch number and a fresh Guid.
 */
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines;
using CylaLia.WMS.API.Base;
using CylaLia.WMS.API.Queries.InventoryCounting;
using System;

namespace CylaLia.WMS.API.Services.InventoryCounting.Actions
{
    public class AddBatchManagedItemAction: InventoryCountingAction
    {
		private string WMSCode;
		public string BatchNumber { get; set; }

		public AddBatchManagedItemAction(string itemCode, string whs, string binAbs, string batchNumber, string SUCode, decimal quantity, string wMSCode, string token, bool isHana)

		{
			Item = itemCode;
			Whs = whs;
			// A null bin becomes string.Empty, so lines created here never hold a null BinAbs; the
			// delete actions call BinAbs.Equals on stored lines.
			BinAbs = string.IsNullOrEmpty(binAbs) ? string.Empty : binAbs;
			BatchNumber = batchNumber;
			this.SUCode = SUCode;
			Qauntity = quantity;
			Token = token;
			IsHana = isHana;
			WMSCode = wMSCode;
		}

		public override bool CanExecute()
		{
			InventoryCountingQueries q = new InventoryCountingQueries(IsHana);
			// The lookup is keyed on the item, warehouse, bin and this counting's WMS code, so
			// only other open countings can trip it.
			if (q.CheckIfItemExistsInAnotherStockCounting(Token, Item, Whs, BinAbs, WMSCode))
            {
                throw new Exception("Item Exists in another open stock counting");
            }
			return base.CanExecute();
		}
		public override void Execute()
		{
			InventoryCountingCacheObject StockCountingModel = GetModel();
			// The same new Guid goes on both the action and the line, which ties the two together.
			Guid = Guid.NewGuid();
			StockCountingModel.DocumentLines.Add(new StockCountingLine()
			{
				Quantity = Qauntity,
				ItemCode = Item,
				Guid = Guid,
				Whs = Whs,
				BinAbs = BinAbs,
				BatchNumber = BatchNumber,
				SUCode = SUCode
			});
		}
	}
}
