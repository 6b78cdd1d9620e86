/*
 * Marks batch-managed item lines in the cached stock-counting document for deletion instead of
 * removing them from the list. The match depends on whether an SU code was given. Without one,
 * only lines outside any SU are hit. With one, only lines inside that SU are hit. Item, warehouse,
 * bin and batch must also match, case-insensitively.
 */
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines;
using CylaLia.WMS.API.Base;
using CylaLia.WMS.API.Queries.InventoryCounting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services.InventoryCounting.Actions
{
    public class DeleteBatchManagedItemAction: InventoryCountingAction
    {
		public string BatchNumber { get; set; }
		public DeleteBatchManagedItemAction(string itemCode, string whs, string binAbs, string batchNumber, string SUCode)

		{
			Item = itemCode;
			Whs = whs;
			// The bin is normalised to string.Empty, the same value the add actions store when
			// there is no bin, so bin-less lines still compare equal.
			BinAbs = string.IsNullOrEmpty(binAbs) ? string.Empty : binAbs;
			BatchNumber = batchNumber;
			this.SUCode = SUCode;
		}

		public override void Execute()
		{
			InventoryCountingCacheObject StockCountingModel = GetModel();

			IEnumerable<StockCountingLine> lines;
			// An empty SU code selects loose stock only. This keeps a deletion at the top level
			// from also removing the same batch counted inside an SU at the same location.
			if (string.IsNullOrEmpty(SUCode))
			{
				// Example: item A1, warehouse 01, no bin, batch B7 matches a line with ItemCode
				// "a1", Whs "01", BinAbs "", batch "b7" and no SUCode. It does not match the same
				// line if it carries an SU code.
				lines = from l in StockCountingModel.DocumentLines
						where !string.IsNullOrEmpty(l.ItemCode) &&
							  string.IsNullOrEmpty(l.SUCode) &&
							  l.ItemCode.Equals(Item, StringComparison.InvariantCultureIgnoreCase) &&
							  l.Whs.Equals(Whs, StringComparison.InvariantCultureIgnoreCase) &&
							  l.BinAbs.Equals(BinAbs, StringComparison.InvariantCultureIgnoreCase) &&
							  !string.IsNullOrEmpty(l.BatchNumber) && 
							  l.BatchNumber.Equals(BatchNumber, StringComparison.InvariantCultureIgnoreCase)
						select l;
			} else
            {
				lines = from l in StockCountingModel.DocumentLines
						where !string.IsNullOrEmpty(l.ItemCode) &&
							  !string.IsNullOrEmpty(l.SUCode) &&
							  l.SUCode.Equals(SUCode, StringComparison.InvariantCultureIgnoreCase) &&
							  l.ItemCode.Equals(Item, StringComparison.InvariantCultureIgnoreCase) &&
							  l.Whs.Equals(Whs, StringComparison.InvariantCultureIgnoreCase) &&
							  l.BinAbs.Equals(BinAbs, StringComparison.InvariantCultureIgnoreCase) &&
							  !string.IsNullOrEmpty(l.BatchNumber) &&
							  l.BatchNumber.Equals(BatchNumber, StringComparison.InvariantCultureIgnoreCase)
						select l;
			}
			

			// Every matching line is flagged, even if it is still pending an add, and it stays in
			// DocumentLines until the document is saved.
			foreach (StockCountingLine l in lines)
			{
				l.DbAction = BaseDbAction.Delete;
			}
		}

	}
}
