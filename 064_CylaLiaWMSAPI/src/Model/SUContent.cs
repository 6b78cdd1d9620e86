/*
 * Plain data holder pairing an item code, its manage and item types, a DistNumber and a decimal
 * quantity.
 */
namespace CylaLia.WMS.API.Model
{
    public class SUContent
    {
        public string ItemCode { get; set; }
        public string ManageType { get; set; }
        public string ItemType { get; set; }
        public string DistNumber { get; set; }
        public decimal Quantity { get; set; }
    }
}
