/*
 * Marks cached counting lines that belong to a storage unit as deleted, then recurses into the SUs
 * nested under it through MasterSUCode, so nested SUs at any depth are flagged too.
 */
using CylaLia.WMS.API.Base;
using CylaLia.WMS.API.BusinessObjects.InventoryCounting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services.InventoryCounting.Actions
{
    public class RemoveSUAction : InventoryCountingAction
    {
        public RemoveSUAction(string SUCode, string whs, string binAbs)
        {
            this.SUCode = SUCode;
            Whs = whs;
            BinAbs = string.IsNullOrEmpty(binAbs) ? string.Empty : binAbs;
        }

        public override void Execute()
        {

            InventoryCountingCacheObject model = GetModel();
            DeleteItems(model.DocumentLines, SUCode);
            
            
        }
        private void DeleteItems(List<StockCountingLine> docLines, string suCode)
        {
            // && binds tighter than ||, so a line matches if its own SUCode or its MasterSUCode
            // equals the code, each test guarded against null.
            var allLinesBySu = (from i in docLines where !string.IsNullOrEmpty(i.SUCode) && i.SUCode.Equals(suCode, StringComparison.InvariantCultureIgnoreCase) || !string.IsNullOrEmpty(i.MasterSUCode) && i.MasterSUCode.Equals(suCode, StringComparison.InvariantCultureIgnoreCase) select i);
            foreach (var l in allLinesBySu)
            {
                l.DbAction = BaseDbAction.Delete;
            }
            // Child SU codes are deduplicated, e.g. three lines with SUCode B under master A give
            // one recursive call for B.
            var subSUs = (from i in docLines where !string.IsNullOrEmpty(i.MasterSUCode) && i.MasterSUCode.Equals(suCode, StringComparison.InvariantCultureIgnoreCase) select i).GroupBy(x => x.SUCode).Select(x => x.First());
            foreach (var s in subSUs)
                DeleteItems(docLines, s.SUCode);
            
        }
    }
}
