/*
 * Extends BaseData with two string fields, a bill of materials line number and an inventory unit
 * of measure.
 */
using CylaLia.ProcessForce.API.Documents;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    class Coproduct : BaseData
    {
        public string BillOfMaterialsLineNo { get; set; }
        public string InventoryUoM { get; set; }

        /// <summary>
        /// Leaves both added strings null; only the six-argument constructor sets them to empty.
        /// </summary>
        public Coproduct()
        {
        }

        public Coproduct( string parentGuid, int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity) : base(parentGuid,sequence,itemCode,revisionCode,warehouseCode,quantity)
        {
            BillOfMaterialsLineNo = "";
            InventoryUoM = "";
        }



    }
}
