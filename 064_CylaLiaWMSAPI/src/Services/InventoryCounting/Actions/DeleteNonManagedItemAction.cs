/*
 * Marks item lines at one location in the cached stock-counting document for deletion. An empty SU
 * code restricts the match to lines outside any SU, and a given SU code restricts it to lines
 * inside that SU. Item, warehouse and bin are compared case-insensitively.
 */
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines;
using CylaLia.WMS.API.Base;
using CylaLia.WMS.API.Queries.InventoryCounting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services.InventoryCounting.Actions
{
    public class DeleteNonManagedItemAction: InventoryCountingAction
    {
		public DeleteNonManagedItemAction(string itemCode, string whs, string binAbs, string SUCode)
		{
			Item = itemCode;
			Whs = whs;
			BinAbs = string.IsNullOrEmpty(binAbs) ? string.Empty : binAbs;
			// Nothing here stores a batch or serial, and the queries below never look at one.
			this.SUCode = SUCode;
		}

		public override void Execute()
		{
			InventoryCountingCacheObject StockCountingModel = GetModel();
			IEnumerable<StockCountingLine> lines;
			if (string.IsNullOrEmpty(SUCode))
			{
				// Because there is no batch or serial filter, lines of this item that carry a
				// batch or serial number at the same location and SU are flagged too.
				lines = from l in StockCountingModel.DocumentLines
						where !string.IsNullOrEmpty(l.ItemCode) &&
							string.IsNullOrEmpty(l.SUCode) &&
							l.ItemCode.Equals(Item, StringComparison.InvariantCultureIgnoreCase) &&
							l.Whs.Equals(Whs, StringComparison.InvariantCultureIgnoreCase) &&
							l.BinAbs.Equals(BinAbs, StringComparison.InvariantCultureIgnoreCase)
						select l;
			}
			else
			{
				lines = from l in StockCountingModel.DocumentLines
						where !string.IsNullOrEmpty(l.ItemCode) &&
							  !string.IsNullOrEmpty(l.SUCode) &&
							  l.SUCode.Equals(SUCode, StringComparison.InvariantCultureIgnoreCase) &&
							  l.ItemCode.Equals(Item, StringComparison.InvariantCultureIgnoreCase) &&
							  l.Whs.Equals(Whs, StringComparison.InvariantCultureIgnoreCase) &&
							  l.BinAbs.Equals(BinAbs, StringComparison.InvariantCultureIgnoreCase)
						select l;
			}


			// Lines are only flagged. They stay in DocumentLines until the document is saved.
			foreach (StockCountingLine l in lines)
			{
				l.DbAction = BaseDbAction.Delete;
			}
		}
	}
}
