/*
 * Null-object version of SU details: it always returns an empty SSCC and does no lookup.
 */
namespace CylaLia.WMS.API.Services.InventoryCounting.ItemDetails
{
    public class SUDetailsEmpty : ISUDetails
    {
        public string GetSSCC()
        {
            return string.Empty;
        }
    }
}
