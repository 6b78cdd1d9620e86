/*
 * Marks the cached inventory-counting lines for one serial number as deleted. A line matches on
 * item, warehouse, bin and serial, and the serial is either loose or inside a given SU. The lines
 * are flagged for deletion, not taken out of the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.WMS.API.BusinessObjects.InventoryCounting;
using CylaLia.WMS.API.Base;

namespace CylaLia.WMS.API.Services.InventoryCounting.Actions
{
    public class DeleteSerialManagedItemAction : InventoryCountingAction
    {
        public string InternalSerialNumber { get; set; }

        public DeleteSerialManagedItemAction(string itemCode, string whs, string binAbs, string serialNumber,string SUCode)
        {
            Item = itemCode;
            Whs = whs;
            // A null bin becomes an empty string so the Equals calls below can match lines stored
            // with an empty BinAbs.
            BinAbs = string.IsNullOrEmpty(binAbs) ? string.Empty : binAbs;
            InternalSerialNumber = serialNumber;
            this.SUCode = SUCode;
        }

        public override void Execute()
        {
            InventoryCountingCacheObject model = GetModel();
            IEnumerable<StockCountingLine> lines;
            // With no SU code, only lines without an SUCode match; with one, only lines in that SU
            // match, so a loose serial and the same serial packed in an SU are deleted separately.
            if (string.IsNullOrEmpty(SUCode))
            {
                // All comparisons are invariant-culture and case-insensitive, so item "abc"
                // matches a line holding "ABC".
                lines = (from l in model.DocumentLines where !string.IsNullOrEmpty(l.ItemCode) && string.IsNullOrEmpty(l.SUCode) && l.ItemCode.Equals(Item, StringComparison.InvariantCultureIgnoreCase) && l.Whs.Equals(Whs, StringComparison.InvariantCultureIgnoreCase) && l.BinAbs.Equals(BinAbs, StringComparison.InvariantCultureIgnoreCase)
                        && !string.IsNullOrEmpty(l.InternalSerialNumber) && l.InternalSerialNumber.Equals(InternalSerialNumber, StringComparison.InvariantCultureIgnoreCase)
                        select l);
            }else lines = (from l in model.DocumentLines
                               where !string.IsNullOrEmpty(l.ItemCode) && !string.IsNullOrEmpty(l.SUCode) && l.SUCode.Equals(SUCode, StringComparison.InvariantCultureIgnoreCase) && l.ItemCode.Equals(Item, StringComparison.InvariantCultureIgnoreCase) && l.Whs.Equals(Whs, StringComparison.InvariantCultureIgnoreCase) && l.BinAbs.Equals(BinAbs, StringComparison.InvariantCultureIgnoreCase)
                                    && !string.IsNullOrEmpty(l.InternalSerialNumber) && l.InternalSerialNumber.Equals(InternalSerialNumber, StringComparison.InvariantCultureIgnoreCase)
                               select l);
            // The query is deferred and runs here; setting DbAction only changes each line, not
            // DocumentLines, so enumeration isn't disturbed.
            foreach (var l in lines)
            {
                l.DbAction = BaseDbAction.Delete;
            }
         
        }
    }
}
