/*
 * Null-object version of item details: it returns empty strings, false and zero for everything and
 * never touches the database.
 */
namespace CylaLia.WMS.API.Services.InventoryCounting.ItemDetails
{
    public class ItemDetailsEmpty : IItemDetails
    {
        public string ItemName => string.Empty;

        public string Uom => string.Empty;

        public bool HasUoMGroup => false;

        public string UomName => string.Empty;

        public string GetBinCode(string binAbs)
        {
            return string.Empty;
        }

        public decimal GetQtyInWhs(string whs, string binAbs)
        {
            return decimal.Zero;
        }
    }
}
