/*
 * Names a bill of materials to roll up by its item code and revision code.
 */
namespace CylaLia.ProcessForce.API.Costing.Data
{
    public class RollingUpBillOfMaterials
    {

        public string ItemCode { get; set; }
        public string RevisionCode { get; set; }

        /// <summary>
        /// Leaves both codes null until they are set.
        /// </summary>
        public RollingUpBillOfMaterials() { }
        public RollingUpBillOfMaterials(string itemCode, string revisionCode)
        {
            ItemCode = itemCode;
            RevisionCode = revisionCode;
        }

    }
}
