/*
 * Carries the identity, warehouse and quantity of a scrap line, along with a ScrapType.
 * Recalculate scales its Quantity, and SimpleBillOfMaterials can copy its identity and quantity
 * into a node.
 */
using System;

namespace CylaLia.ProcessForce.API.Costing.Data
{
    internal class SimpleScrap
    {
        public int Sequence { get; set; }

        public string ItemCode { get; set; }

        public string RevisionCode { get; set; }

        public string WarehouseCode { get; set; }

        public double Quantity { get; set; }

        public ScrapType Type { get; set; }

        /// <summary>
        /// Defaults the type to Unknown for objects whose type is not given.
        /// </summary>
        public SimpleScrap()
        {
            Type = ScrapType.Unknown;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so Type is Unknown unless a caller sets it
        /// later.
        /// </summary>
        public SimpleScrap(int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity) : this()
        {
            Sequence = sequence;
            ItemCode = itemCode;
            RevisionCode = revisionCode;
            WarehouseCode = warehouseCode;
            Quantity = quantity;
        }

        /// <summary>
        /// Does not chain to this(); it sets Type from the argument directly, so the Unknown
        /// default never applies here.
        /// </summary>
        public SimpleScrap(int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity, ScrapType type)
        {
            Sequence = sequence;
            ItemCode = itemCode;
            RevisionCode = revisionCode;
            WarehouseCode = warehouseCode;
            Quantity = quantity;
            Type = type;
        }
    }
}
