/*
 * Plain holder for five costing codes and a project code, all kept as strings.
 */
namespace CylaLia.WMS.API.Services.InventoryCounting
{
    public class InventoryCountingDimensions
    {
        public string CostingCode { get; set; }
        public string CostingCode2 { get; set; }
        public string CostingCode3 { get; set; }
        public string CostingCode4 { get; set; }
        public string CostingCode5 { get; set; }
        public string ProjectCode { get; set; }
    }
}
