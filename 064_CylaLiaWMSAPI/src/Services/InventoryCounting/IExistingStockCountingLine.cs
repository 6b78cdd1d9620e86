/*
 * A stock counting line that also carries a counting document entry and a line number.
 */
namespace CylaLia.WMS.API.Services.InventoryCounting
{
    public interface IExistingStockCountingLine : IStockCountingLine
    {
        int OINCDocEntry { get; set; }
        int OINCLineNum { get; set; }
    }
}
