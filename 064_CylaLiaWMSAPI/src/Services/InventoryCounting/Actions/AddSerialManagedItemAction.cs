/*
 * Adds a counted serial-managed item as a new line in the cached stock-counting document.
 * CanExecute runs two checks that throw on failure: the item must not be in another open stock
 * counting, and a serial already known to the system must have stock in this same warehouse and
 * bin. Execute appends a line with both serial numbers and a fresh Guid.
 */
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines;
using CylaLia.WMS.API.Base;
using CylaLia.WMS.API.Queries.InventoryCounting;
using System;

namespace CylaLia.WMS.API.Services.InventoryCounting.Actions
{
    public class AddSerialManagedItemAction : InventoryCountingAction
    {
        private string WMSCode;
        public string InternalSerialNumber { get; set; }
		public string ManufacturerSerialNumber { get; set; }

		public AddSerialManagedItemAction(string itemCode, string whs, string binAbs, string serialNumber, string manufacturerSerialNumber, string SUCode, decimal quantity, string wMSCode, string token, bool isHana)
        {
            Item = itemCode;
            Whs = whs;
            BinAbs = string.IsNullOrEmpty(binAbs) ? string.Empty : binAbs;
            InternalSerialNumber = serialNumber;
			ManufacturerSerialNumber = manufacturerSerialNumber;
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
			// -1 stands for "no bin" and is passed on to both serial queries. A non-empty bin that
			// is not an integer makes int.Parse throw a FormatException.
			int binAbs = -1;
			if (!string.IsNullOrEmpty(BinAbs))
			{
				binAbs = int.Parse(BinAbs);
			}
			// The lookup uses the internal serial, the manufacturer serial, the warehouse and the
			// bin. A result of -1 means the serial was not found.
			int sysNumber = q.GetSysNumberForSerial(Token, Item, InternalSerialNumber, ManufacturerSerialNumber, string.Empty, WMSCode, Whs, binAbs);
            // A serial that is not found is treated as new and may be counted anywhere. Only a
            // known serial is tied to its current location.
            if(sysNumber != -1 )
            {
                // For example, a serial found with stock only in warehouse 01, bin 5, passes when
                // counted in 01/5. If counted in 02 with no bin, this returns false and the next
                // line throws.
                bool exists = q.SerialNumberExistsWithQtyOnLocationAndBin(Token, Item, sysNumber, Whs, binAbs);
                if (!exists )
                {
                    throw new Exception("An item with existing serial number can be counted only in the same warehouse and bin. SAP Ref.: 1320000147");
				}
            }
            
            return base.CanExecute();
        }
        public override void Execute()
        {   
            InventoryCountingCacheObject StockCountingModel = GetModel();
            Guid = Guid.NewGuid();
            StockCountingModel.DocumentLines.Add(new StockCountingLine()
            {
                Quantity = Qauntity,
                ItemCode = Item,
                Guid = Guid,
                Whs = Whs,
                BinAbs = BinAbs,
                InternalSerialNumber = InternalSerialNumber,
                ManufacturerSerialNumber = ManufacturerSerialNumber,
				SUCode = SUCode
            });
        }
    }
}
