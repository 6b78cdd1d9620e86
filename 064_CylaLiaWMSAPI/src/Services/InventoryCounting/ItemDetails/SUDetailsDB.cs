/*
 * Looks up the SSCC of one storage unit from the database once, in the constructor, and returns
 * that cached value on every later call.
 */
using CylaLia.WMS.API.Queries.InventoryCounting;

namespace CylaLia.WMS.API.Services.InventoryCounting.ItemDetails
{
    public class SUDetailsDB : ISUDetails
    {
        /// <summary>
        /// These are get-only auto-properties, so they can be set only in the constructor, before
        /// LoadData reads them.
        /// </summary>
        private string _token { get; }
        private bool _isHana { get; }
        private string _suCode { get; }
        private string _sscc;

        public SUDetailsDB(string token, bool isHana, string suCode)
        {
            _token = token;
            _suCode = suCode;
            _isHana = isHana;
            LoadData();
        }

        private void LoadData()
        {
            InventoryCountingQueries q = new InventoryCountingQueries(_isHana);
            // Any query failure is thrown from the constructor, since this is the only database
            // call.
            _sscc = q.GetSSCCFromSU(_token, _suCode);
        }

        public string GetSSCC()
        {
            return _sscc;
        }
    }
}
