/*
 * Holds item master data and stock quantities read from the database for one item. The constructor
 * loads the item name, unit of measure and per-warehouse quantities in one query. Bin quantities
 * and bin codes are fetched lazily, one query per bin on first request, and then kept in
 * concurrent dictionaries. Repeat calls for the same bin come from memory for the life of the
 * object.
 */
using CylaLia.WMS.API.Queries.InventoryCounting;
using System.Collections.Concurrent;

namespace CylaLia.WMS.API.Services.InventoryCounting.ItemDetails
{
    public class ItemDetailsDB: IItemDetails
    {
        /// <summary>
        /// Filled once in LoadData; keys are warehouse codes.
        /// </summary>
        private ConcurrentDictionary<string, decimal> _qtyPerWhs;
        /// <summary>
        /// Lazy cache keyed by the bin string as passed in, filled by LoadBinQty.
        /// </summary>
        private ConcurrentDictionary<string, decimal> _qtyPerBin;
        /// <summary>
        /// Lazy cache mapping a bin string to its bin code, filled by LoadBinCode.
        /// </summary>
        private ConcurrentDictionary<string, string> _binCodes;
        private string _token;
        private bool _isHana;
        private string _itemCode;
        private bool _includePickAlloc;
        private bool _isPFInstalled;


        private string _itemName;
        public string ItemName { get { return _itemName; } set { _itemName = value; } }
        private string _uom;
        public string Uom { get { return _uom; } set { _uom = value; } }
        private string _uomName;
        public string UomName { get { return _uomName; } set { _uomName = value; } }
        private bool _hasUoMGroup;
        public bool HasUoMGroup { get { return _hasUoMGroup; } set { _hasUoMGroup = value; } }




        /// <summary>
        /// All loading happens inside the constructor, so it blocks on the database and any query
        /// failure surfaces here.
        /// </summary>
        public ItemDetailsDB(string token, bool ishana, string itemCode, bool includePickAlloc, bool isPFInstalled)
        {
            _token = token;
            _isHana = ishana;
            _itemCode = itemCode;
            _includePickAlloc = includePickAlloc;
            _isPFInstalled = isPFInstalled;

            _qtyPerWhs = new ConcurrentDictionary<string, decimal>();
            _qtyPerBin = new ConcurrentDictionary<string, decimal>();
            _binCodes = new ConcurrentDictionary<string, string>();
            LoadData();
        }

        private void LoadData()
        {
            InventoryCountingQueries q = new InventoryCountingQueries(_isHana);

            using (var rc = q.GetItemDetails(_token, _itemCode, _includePickAlloc, _isPFInstalled))
            {
                int recordCount = rc.RecordCount;
                // When the query returns no rows, the name and UoM fields stay null, HasUoMGroup
                // stays false, and every warehouse quantity reads as 0.
                if (recordCount > 0)
                {
                    // The header fields are read from the first row only. They are taken before
                    // the loop, while the recordset is still on that row.
                    _itemName = rc.Fields.Item("ItemName").Value;
                    _uom = rc.Fields.Item("UoMCode").Value;
                    // A UgpEntry above -1 counts as having a UoM group; -1 or lower means none.
                    _hasUoMGroup = (int)rc.Fields.Item("UgpEntry").Value > -1 ? true : false;
                    _uomName = rc.Fields.Item("UoM").Value;
                    int index = 0;
                    while (index < recordCount)
                    {
                        string whsCode = rc.Fields.Item("Whs").Value;
                        decimal qty = (decimal)rc.Fields.Item("Qty").Value;
                        // GetOrAdd keeps the first quantity seen, so if a warehouse appears on
                        // more than one row, later rows for it are ignored.
                        _qtyPerWhs.GetOrAdd(whsCode, qty);                        
                        rc.MoveNext();
                        index++;
                    }
                }
            }
        }


        private string LoadBinCode(string binAbs)
        {
            InventoryCountingQueries q = new InventoryCountingQueries(_isHana);
            return q.GetBinCodeFromBinAbs(_token, binAbs);
        }


        public decimal GetQtyInWhs(string whs, string binAbs)
        {
            decimal res;

            // A null or empty bin means a whole-warehouse quantity. A warehouse missing from the
            // dictionary makes TryGetValue leave res at 0.
            if (string.IsNullOrEmpty(binAbs))
            {
                _qtyPerWhs.TryGetValue(whs, out res);
            }
            else
            {
                // If several threads race on an uncached bin, GetOrAdd may run the loader more
                // than once, but only one result is stored and returned.
                res = _qtyPerBin.GetOrAdd(binAbs, _ => LoadBinQty(binAbs));
                
            }
            return res;
        }
        private decimal LoadBinQty(string binAbs)
        {
            InventoryCountingQueries q = new InventoryCountingQueries(_isHana);
            // A bin that does not parse as an integer falls back to 0, and that value is what gets
            // queried.
            int.TryParse(binAbs, out int binAbsInt);
            return q.GetItemQtyInBin(_token, _itemCode, binAbsInt);
        }

        public string GetBinCode(string binAbs)
        {           
            // Each distinct bin string triggers at most one stored lookup; later calls return the
            // cached code.
            return _binCodes.GetOrAdd(binAbs, _ => LoadBinCode(binAbs));
        }

        
    }
}
