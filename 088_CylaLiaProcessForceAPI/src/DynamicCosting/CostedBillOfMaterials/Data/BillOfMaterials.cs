/*
 * Represents one node in a costing tree of bills of materials. It holds batch and yield figures,
 * three untyped child lists whose elements are either leaf items or nested BillOfMaterials nodes,
 * and a list of routings. The constructors chain into one another, so the base setup and the
 * empty-list defaults run before any caller-supplied lists replace them. Recalculate rescales the
 * whole subtree to a new quantity, recursing into nested nodes. Collapse and Expand set the
 * inherited IsCollapsed flag and toggle IsHidden on direct children.
 */
using CylaLia.Core.DI;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    /// <summary>
    /// The PostSharp diagnostics attribute with AttributeExclude set keeps this class out of the
    /// logging aspect.
    /// </summary>
    [Log(AttributeExclude =true)]
    class BillOfMaterials: BaseData
    {
        public string Code { get; set; }
        public double BatchSize { get; set; }
        public double OriginalBatchSize { get; set; }
        public double Yield { get; set; }

        public string BillOfMaterialsLineNo { get; set; }
        public string InventoryUoM { get; set; }

        /// <summary>
        /// These lists are typed as object so they can mix leaf items with nested BillOfMaterials
        /// nodes. Recalculate and HideChildren act only on the element types they test for, and any
        /// other element is silently skipped.
        /// </summary>
        public List<object> RawMaterials { get; set; }
        public List<object> Coproducts { get; set; }
        public List<object> Scrap { get; set; }
        public List<Routing> Routings { get; set; }

        /// <summary>
        /// Returns false both when Routings is null and when it is empty, so callers need no
        /// separate null check.
        /// </summary>
        public bool HasRoutings { get { if (Routings != null && Routings.Count > 0) return true; else return false; } }

        public BillOfMaterials() : base()
        {
            BatchSize = 1;
            OriginalBatchSize = 1;

            Yield = 100;

            BillOfMaterialsLineNo = "";
            InventoryUoM = "";

            // The lists start empty but non-null, because Recalculate and HideChildren iterate
            // them without null checks.
            RawMaterials = new List<object>(1);
            Coproducts = new List<object>(1);
            Scrap = new List<object>(1);
            Routings = new List<Routing>(1);
        }

        public BillOfMaterials(string parentGuid, int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity) : base(parentGuid, sequence, itemCode, revisionCode, warehouseCode, quantity)
        {
            BatchSize = 1;
            OriginalBatchSize = 1;                        

            BillOfMaterialsLineNo = "";
            InventoryUoM = "";

            RawMaterials = new List<object>(1);
            Coproducts = new List<object>(1);
            Scrap = new List<object>(1);
            Routings = new List<Routing>(1);
        }

        /// <summary>
        /// Replaces the empty lists created by the chained constructor with the caller's list
        /// references. If a null list is passed, a later foreach over it in Recalculate or
        /// HideChildren throws.
        /// </summary>
        public BillOfMaterials(string parentGuid, int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity, List<object> rawMaterials, List<object> coproducts, List<object> scrap)
            : this(parentGuid, sequence, itemCode, revisionCode, warehouseCode, quantity)
        {
            RawMaterials = rawMaterials;
            Coproducts = coproducts;
            Scrap = scrap;

            BillOfMaterialsLineNo = "";
            InventoryUoM = "";
        }

        /// <summary>
        /// Chains through the list constructor, so the raw material, coproduct and scrap lists are
        /// set before Routings is assigned.
        /// </summary>
        public BillOfMaterials(string parentGuid, int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity, List<object> rawMaterials, List<object> coproducts, List<object> scrap, List<Routing> routings)
            : this(parentGuid, sequence, itemCode, revisionCode, warehouseCode, quantity, rawMaterials, coproducts, scrap)
        {            
            Routings = routings;

            BillOfMaterialsLineNo = "";
            InventoryUoM = "";
        }

        /// <summary>
        /// Builds a node from a raw material's sequence, item, revision, warehouse and quantity.
        /// Its child lists and routings start empty.
        /// </summary>
        public BillOfMaterials(string parentGuid, RawMaterial rawMaterial)
            : this(parentGuid, rawMaterial.Sequence, rawMaterial.ItemCode, rawMaterial.RevisionCode, rawMaterial.WarehouseCode, rawMaterial.Quantity)
        {
            BillOfMaterialsLineNo = "";
            InventoryUoM = "";
        }

        public BillOfMaterials(string parentGuid, Coproduct coproduct)
            : this(parentGuid, coproduct.Sequence, coproduct.ItemCode, coproduct.RevisionCode, coproduct.WarehouseCode, coproduct.Quantity)
        {
            BillOfMaterialsLineNo = "";
            InventoryUoM = "";
        }

        public BillOfMaterials(string parentGuid, Scrap scrap)
            : this(parentGuid, scrap.Sequence, scrap.ItemCode, scrap.RevisionCode, scrap.WarehouseCode, scrap.Quantity)
        {
            Sequence = scrap.Sequence;
            ItemCode = scrap.ItemCode;
            RevisionCode = scrap.RevisionCode;
            WarehouseCode = scrap.WarehouseCode;
            Quantity = scrap.Quantity;

            BillOfMaterialsLineNo = "";
            InventoryUoM = "";
        }

        /// <summary>
        /// The scale factor is newQuantity divided by the current Quantity. For example, with
        /// Quantity 2 and newQuantity 5 the factor is 2.5, so a raw material of 4 becomes 10, and a
        /// nested node of 3 is recalculated to 7.5. That nested call then rescales its own children
        /// by the same 2.5. A current Quantity of 0 makes the double division yield infinity or
        /// NaN.
        /// </summary>
        internal void Recalculate(double newQuantity)
        {
            foreach (var rawMaterial in RawMaterials)
            {
                if (rawMaterial is RawMaterial)
                {
                    ((RawMaterial)rawMaterial).Quantity *= (newQuantity / this.Quantity);
                }
                else if (rawMaterial is BillOfMaterials)
                {
                    ((BillOfMaterials)rawMaterial).Recalculate(((BillOfMaterials)rawMaterial).Quantity * (newQuantity / this.Quantity));
                }
            }

            foreach (var coproduct in Coproducts)
            {
                if (coproduct is Coproduct)
                {
                    ((Coproduct)coproduct).Quantity *= (newQuantity / this.Quantity);
                }
                else if (coproduct is BillOfMaterials)
                {
                    ((BillOfMaterials)coproduct).Recalculate(((BillOfMaterials)coproduct).Quantity * (newQuantity / this.Quantity));
                }
            }

            foreach (var scrapElement in Scrap)
            {
                if (scrapElement is Scrap)
                {
                    ((Scrap)scrapElement).Quantity *= (newQuantity / this.Quantity);
                }
                else if (scrapElement is BillOfMaterials)
                {
                    ((BillOfMaterials)scrapElement).Recalculate(((BillOfMaterials)scrapElement).Quantity * (newQuantity / this.Quantity));
                }
            }

            // Only times whose rate type is pieces per hour, minute or second are scaled, because
            // these depend on quantity. For example, a RunTime of 30 with factor 2.5 becomes 75.
            // Times with any other rate type are left unchanged.
            foreach (var routing in Routings)
            {
                foreach (var operation in routing.Operations)
                {
                    foreach (var resource in operation.Resources)
                    {
                        if (resource.QueueRate == RateType.PiecesPerHour || resource.QueueRate == RateType.PiecesPerMinute || resource.QueueRate == RateType.PiecesPerSecond)
                        {
                            resource.QueueTime = resource.QueueTime * (newQuantity / this.Quantity);
                        }

                        if (resource.RunRate == RateType.PiecesPerHour || resource.RunRate == RateType.PiecesPerMinute || resource.RunRate == RateType.PiecesPerSecond)
                        {
                            resource.RunTime = resource.RunTime * (newQuantity / this.Quantity);
                        }

                        if (resource.SetupRate == RateType.PiecesPerHour || resource.SetupRate == RateType.PiecesPerMinute || resource.SetupRate == RateType.PiecesPerSecond)
                        {
                            resource.SetupTime = resource.SetupTime * (newQuantity / this.Quantity);
                        }

                        if (resource.StockRate == RateType.PiecesPerHour || resource.StockRate == RateType.PiecesPerMinute || resource.StockRate == RateType.PiecesPerSecond)
                        {
                            resource.StockTime = resource.StockTime * (newQuantity / this.Quantity);
                        }
                    }
                }
            }

            // Quantity is updated only after every child has been scaled. Every ratio above
            // therefore uses the old quantity; assigning it earlier would make the factor 1.
            this.Quantity = newQuantity;
        }

        /// <summary>
        /// Marks this node collapsed and hides its direct raw materials and routings.
        /// </summary>
        public void Collapse()
        {
            IsCollapsed = true;

            this.HideChildren(true);
        }

        public void Expand()
        {
            IsCollapsed = false;

            this.HideChildren(false);
        }

        /// <summary>
        /// Uses exact type matches, so subclasses of RawMaterial or BillOfMaterials are not
        /// affected, unlike the `is` checks in Recalculate. Coproducts and Scrap are not touched.
        /// The change is not recursive: a nested node's own children keep their current IsHidden
        /// values.
        /// </summary>
        private void HideChildren(bool hide)
        {
            foreach (var rawMaterial in RawMaterials)
            {
                if (rawMaterial.GetType() == typeof(RawMaterial))
                {
                    ((RawMaterial)rawMaterial).IsHidden = hide;
                }
                else if (rawMaterial.GetType() == typeof(BillOfMaterials))
                {
                    ((BillOfMaterials)rawMaterial).IsHidden = hide;
                }
            }

            foreach (var routing in Routings)
            {
                routing.IsHidden = hide;
            }
        }
    }
}
