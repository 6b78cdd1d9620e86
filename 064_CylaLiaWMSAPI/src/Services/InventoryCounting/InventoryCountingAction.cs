/*
 * Adds one counted stock line to the cached counting document and can take it out again. Execute
 * stamps a fresh Guid on both the new line and this action, and Undo looks the line up by that
 * Guid. Undo therefore depends on Execute having run first on the same model.
 */
using CylaLia.WMS.API.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services.InventoryCounting
{
    public class InventoryCountingAction 
        : BaseCacheAction
    {


        protected InventoryCountingCacheObject GetModel()
        {
            return Model as InventoryCountingCacheObject;
        }


       

        public string Item { get; set; }
        public decimal Qauntity { get; set; }
        public Guid Guid { get; protected set; }

        public string Whs { get; set; }
        public string BinAbs { get; set; }
        public string SUCode { get; set; }
        public string MasterSUCode { get; set; }


        public override bool CanExecute()
        {
            // Without a line list there is nothing to append to, so execution is refused.
            if (GetModel().DocumentLines == null) return false;
            return true;
        }

        public override void Execute()
        {
            var model = GetModel();
            Guid = Guid.NewGuid();
            model.DocumentLines.Add(new StockCountingLine()
            {
                Quantity = Qauntity,
                ItemCode = Item,
                Guid = Guid,
                Whs = Whs,
                BinAbs = BinAbs,
                SUCode = SUCode,
                MasterSUCode = MasterSUCode
            });
        }

        public override void Undo()
        {
            // If no line carries this Guid, FirstOrDefault yields null and List.Remove(null) just
            // returns false, so the list stays unchanged.
            var constantDefinition = GetModel().DocumentLines.FirstOrDefault(p => p.Guid == Guid);
            GetModel().DocumentLines.Remove(constantDefinition);
        }
    }
}
