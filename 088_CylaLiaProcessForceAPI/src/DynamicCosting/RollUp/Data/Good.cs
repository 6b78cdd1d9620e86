using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    /// <summary>
    /// This class represents good item used during roll-up process. Parent class stands for allocated items (return and issue methods).
    /// </summary>
    [Log]
    internal class Good : Item
    {
        #region Properties

        /// <summary>
        /// Gets the key representing this item.
        /// </summary>
        public string Key
        {
            get
            {
                // Built only from item code and revision. Two goods of the same item and revision
                // therefore share one key, even if their warehouse, quantity or bill of materials
                // entry differ.
                return DynamicCostingDataManager.GetItemKey(ItemCode, RevisionCode);
            }
        }

        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Gets or sets the warehouse code.
        /// </summary>
        public string WarehouseCode { get; set; }

        /// <summary>
        /// Gets or sets the batch size.
        /// </summary>
        public decimal BatchSize { get; set; }

        /// <summary>
        /// Gets or sets the yield.
        /// </summary>
        public decimal Yield { get; set; }

        /// <summary>
        /// Gets or sets the bill of materials entry id.
        /// </summary>
        public string BillOfMaterialsEntryId { get; set; }

        /// <summary>
        /// Gets or sets the sequence.
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// Gets or sets the raw materials.
        /// </summary>
        public List<RawMaterial> RawMaterials { get; set; }

        /// <summary>
        /// Gets or sets the coproducts.
        /// </summary>
        public List<Coproduct> Coproducts { get; set; }

        /// <summary>
        /// Gets or sets the scraps.
        /// </summary>
        public List<Scrap> Scraps { get; set; }

        /// <summary>
        /// Gets or sets the routings.
        /// </summary>
        public List<Routing> Routings { get; set; }

        /// <summary>
        /// Gets or sets the costs variations.
        /// </summary>
        public Dictionary<string, ItemCosting> Costing { get; set; }

        /// <summary>
        /// Gets or sets the is calculated flag.
        /// </summary>
        public bool IsCalculated { get; set; }

        /// <summary>
        /// Gets or sets the costed bom data manager.
        /// </summary>
        public Dictionary<string, CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data.CostedBillOfMaterialsDataManager> CostedBomDataManager { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Good"/> class.
        /// </summary>
        public Good()
        {
            // Every collection starts empty rather than null, so Clone, Recalculate and
            // IsRollUpCompliant can iterate and look up without null checks.
            Quantity = 0;
            WarehouseCode = "";
            BatchSize = 0;
            Yield = 0;
            BillOfMaterialsEntryId = "";
            Sequence = 0;
            RawMaterials = new List<RawMaterial>();
            Coproducts = new List<Coproduct>();
            Scraps = new List<Scrap>();
            Routings = new List<Routing>();
            this.Costing = new Dictionary<string, ItemCosting>();
            IsCalculated = false;
            CostedBomDataManager = new System.Collections.Generic.Dictionary<string, ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data.CostedBillOfMaterialsDataManager>(1);
        }
        #endregion
        #region Implementation

        /// <summary>
        /// Method for the deep cloning simplified.
        /// </summary>
        /// <returns>Severally cloned registration record element with all its fields.</returns>
        internal Good Clone()
        {
            // Component lists and costing entries are cloned one by one. CostedBomDataManager is
            // passed over as the same dictionary, so anything added to it through the clone is
            // also seen by the original.
            Good exampleClone = new Good();
            exampleClone.ItemCode = ItemCode;
            exampleClone.ItemName = ItemName;
            exampleClone.ValuationMethod = this.ValuationMethod;
            exampleClone.RevisionCode = RevisionCode;
            exampleClone.RevisionName = RevisionName;
            exampleClone.ItemDetailsEntryId = ItemDetailsEntryId;
            exampleClone.Quantity = Quantity;
            exampleClone.WarehouseCode = WarehouseCode;
            exampleClone.BatchSize = BatchSize;
            exampleClone.Yield = Yield;
            exampleClone.BillOfMaterialsEntryId = BillOfMaterialsEntryId;
            exampleClone.Sequence = Sequence;
            exampleClone.IsCalculated = false;

            foreach (RawMaterial material in this.RawMaterials)
            {
                exampleClone.RawMaterials.Add(material.Clone());
            }
            foreach (Coproduct coproduct in this.Coproducts)
            {
                exampleClone.Coproducts.Add(coproduct.Clone());
            }
            foreach (Scrap scrap in this.Scraps)
            {
                exampleClone.Scraps.Add(scrap.Clone());
            }
            foreach (Routing routing in this.Routings)
            {
                exampleClone.Routings.Add(routing.Clone());
            }
            foreach (string key in this.Costing.Keys)
            {
                exampleClone.Costing.Add(key, this.Costing[key].Clone());
            }

            // Reference type!
            exampleClone.CostedBomDataManager = this.CostedBomDataManager;
            return exampleClone;
        }
        #endregion
        #region Recalculation

        /// <summary>
        /// Method for recalculation of this object based on new quantity.
        /// </summary>
        /// <param name="newQuantity">New quantity for the recalculation.</param>
        internal void Recalculate(decimal newQuantity)
        {
            // The ratio must be taken before Quantity is overwritten, or it would always come out
            // as 1. For example, a Quantity of 10 rescaled to 25 gives a relation of 2.5 for every
            // component. Quantity must be nonzero, because decimal division by zero throws
            // DivideByZeroException.
            decimal relation = newQuantity / Quantity;
            Quantity = newQuantity;

            foreach (RawMaterial rawMaterial in this.RawMaterials)
            {
                rawMaterial.Recalculate(relation);
            }
            foreach (Coproduct coproduct in this.Coproducts)
            {
                coproduct.Recalculate(relation);
            }
            foreach (Scrap scrap in this.Scraps)
            {
                scrap.Recalculate(relation);
            }
            // Only the resources inside each routing operation are rescaled. Routings and
            // operations keep their own values.
            foreach (Routing routing in this.Routings)
            {
                foreach (Operation operation in routing.Operations)
                {
                    foreach (Resource resource in operation.Resources)
                    {
                        resource.Recalculate(relation);
                    }
                }
            }
        }
        #endregion
        #region Rolled-up cost comparison

        /// <summary>
        /// Method that checks whether the items cost is up-to-date compared to the components' ones (Raw Materials, Resources, Overhead).
        /// </summary>
        /// <param name="costCategory">Cost category identifier.</param>
        /// <param name="warehouse">Warehouse code.</param>
        /// <returns>Information about whether the rolled-up is up-to-date.</returns>
        internal bool IsRollUpCompliant(string costCategory, string warehouse = "")
        {
            string warehouseCode = warehouse;
            // The warehouse check runs first, so a missing warehouse is reported even when the
            // cost category is also unknown.
            if (DynamicCostingDataManager.IsItemCostManagedByWarehouse && String.IsNullOrEmpty(warehouseCode))
            {
                throw new Exception("Warehouse code must be defined in order to check rolled cost data against using it during the roll-up of parent bill of materials.");
            }
            if (!this.Costing.ContainsKey(costCategory))
            {
                throw new Exception("There is no such cost category record defined for this Costing Details entry.");
            }
            if (DynamicCostingDataManager.IsItemCostManagedByWarehouse)
            {
                // The first detail with a matching warehouse decides the result. If none matches,
                // the item counts as not compliant instead of throwing.
                Detail item = this.Costing[costCategory].Details.Where(x => x.WarehouseCode == warehouseCode).FirstOrDefault();
                return item == null ? false : item.IsRollUpCompliant;
            }
            else
            {
                // When costs are not kept per warehouse, the warehouse argument is ignored and
                // only the first detail is read. An empty detail list counts as not compliant.
                if (this.Costing[costCategory].Details.Count == 0)
                {
                    return false;
                }
                else
                {
                    Detail item = this.Costing[costCategory].Details[0];
                    return item == null ? false : item.IsRollUpCompliant;
                }
            }
        }
        #endregion
    }
}
