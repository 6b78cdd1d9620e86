/*
 * Holds one material line for a plant maintenance document: the item, revision, quantity, unit,
 * warehouse and issue type. The constructor sets every string to empty and Quantity to zero, so no
 * property starts out null.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal class MaterialData
    {
        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public string RevisionCode { get; set; }

        public double Quantity { get; set; }

        public string UnitOfMeasure { get; set; }

        public string WarehouseCode { get; set; }

        public string IssueType { get; set; }

        public MaterialData()
        {
            ItemCode = "";
            ItemName = "";
            RevisionCode = "";
            Quantity = 0;
            UnitOfMeasure = "";
            WarehouseCode = "";
            IssueType = "";
        }

    }
}
