/*
 * Pairs a bill-of-materials code with an item code; both start as empty strings rather than null.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal class AllowedItem
    {
        public string BillOfMaterialsCode { get; set; }

        public string ItemCode { get; set; }

        public AllowedItem()
        {
            BillOfMaterialsCode = "";
            ItemCode = "";
        }
    }
}
