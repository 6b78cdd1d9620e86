/*
 * Moves a storage unit, with everything inside it, to a new warehouse and bin within the cached
 * stock-counting document. UpdateItems rewrites the location of every line that belongs to the SU
 * or names it as master. It then calls itself once for each distinct child SU, so contents nested
 * at any depth follow.
 */
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines;
using CylaLia.WMS.API.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services.InventoryCounting.Actions
{
    public class ChangeWhsForSUAction : InventoryCountingAction
    {
        public ChangeWhsForSUAction(string SUCode, string whs, string binAbs)
        {
            this.SUCode = SUCode;
            Whs = whs;
            BinAbs = string.IsNullOrEmpty(binAbs) ? string.Empty : binAbs;
        }

        public override void Execute()
        {
            InventoryCountingCacheObject StockCountingModel = GetModel();

            // The walk starts from the SU given to the constructor, and each deeper level reuses
            // the same Whs and BinAbs.
            UpdateItems(StockCountingModel.DocumentLines, SUCode);
        }

        private void UpdateItems(List<StockCountingLine> docLines, string suCode)
        {

            // The query matches both the SU's own line and content lines (by SUCode) and child SU
            // lines (by MasterSUCode), compared case-insensitively.
            var itemsInSU = from l in docLines
                            where (!string.IsNullOrEmpty(l.SUCode) && l.SUCode.Equals(suCode, StringComparison.InvariantCultureIgnoreCase)) ||
                                   (!string.IsNullOrEmpty(l.MasterSUCode) && l.MasterSUCode.Equals(suCode, StringComparison.InvariantCultureIgnoreCase))
                            select l;


            foreach (StockCountingLine line in itemsInSU)
            {
                line.Whs = Whs;
                line.BinAbs = BinAbs;
                // Marks the moved lines for update when the document is saved, unless already pending add or delete.
                if (line.DbAction != BaseDbAction.Add && line.DbAction != BaseDbAction.Delete)
                    line.DbAction = BaseDbAction.Update;
            }



            // Grouping by SUCode yields each child SU once, even when several lines name it, so
            // each child is walked only once per level.
            IEnumerable<StockCountingLine> subSUs = from l in docLines
                                                    where !string.IsNullOrEmpty(l.MasterSUCode) && l.MasterSUCode.Equals(suCode, StringComparison.InvariantCultureIgnoreCase)
                                                    group l by l.SUCode into g
                                                    select g.First();

            // Example: SU A holds SU B, and B holds item lines. The first pass over A moves B's
            // line. The recursion on B then moves B's item lines, which carry SUCode B but not
            // MasterSUCode A.
            foreach (StockCountingLine l in subSUs)
            {
                UpdateItems(docLines, l.SUCode);
            }



        }
    }
}
