/*
 * Adds a storage-unit line, optionally nested under a master SU, to the cached stock-counting
 * document. There is no CanExecute override, so only the base check applies. The line gets no item
 * code or quantity. The auto-fill flag is stored on the line as given.
 */
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines;
using CylaLia.WMS.API.Base;
using CylaLia.WMS.API.Queries.InventoryCounting;
using System;

namespace CylaLia.WMS.API.Services.InventoryCounting.Actions
{
    public class AddSUAction: InventoryCountingAction
    {
		private bool _autoFillSUContent;
		public AddSUAction(string SUCode, string whs, string binAbs, string masterSuCode, bool autoFillSUContent = false)
        {
            this.SUCode = SUCode;
            Whs = whs;
            BinAbs = string.IsNullOrEmpty(binAbs) ? string.Empty : binAbs;
            // MasterSUCode names the enclosing SU. ChangeWhsForSUAction follows this link when it
            // moves nested SUs.
            MasterSUCode = masterSuCode;
			_autoFillSUContent = autoFillSUContent;
        }

        public override void Execute()
        {
            InventoryCountingCacheObject StockCountingModel = GetModel();
            Guid = Guid.NewGuid();
            // Item lines that belong to this SU are added separately by the item actions, which
            // carry the SU code.
            StockCountingModel.DocumentLines.Add(new StockCountingLine()
            {
                SUCode = SUCode,
                Guid = Guid,
                Whs = Whs,
                BinAbs = BinAbs,
                MasterSUCode = MasterSUCode,
				AutoFillSUContent = _autoFillSUContent
            });
        }
    }
}
