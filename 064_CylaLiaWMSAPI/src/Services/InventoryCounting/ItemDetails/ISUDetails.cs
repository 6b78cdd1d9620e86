/*
 * Gives the SSCC of a storage unit.
 */
namespace CylaLia.WMS.API.Services.InventoryCounting.ItemDetails
{
    public interface ISUDetails
    {
        string GetSSCC();
    }
}
