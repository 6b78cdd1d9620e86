/*
 * Models a bill of materials node with a quantity. Its item, coproduct and scrap lists can hold
 * plain entries or nested SimpleBillOfMaterials nodes, which gives a tree, and it also carries
 * routings whose resources hold timing data. Recalculate walks this tree to rescale everything
 * from the current Quantity to a new one. The node's own quantity is set last so that every child
 * uses the same old-to-new ratio.
 */
using System;
using System.Collections.Generic;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Costing.Data
{
    [Log]
    internal class SimpleBillOfMaterials
    {
        public int Sequence { get; set; }

        public string ItemCode { get; set; }

        public string RevisionCode { get; set; }

        public string WarehouseCode { get; set; }

        public double Quantity { get; set; }

        /// <summary>
        /// Recalculate acts only on elements whose exact type is SimpleRawMaterial or
        /// SimpleBillOfMaterials. Elements of any other type stay unchanged.
        /// </summary>
        public List<object> Items { get; set; }

        public List<object> Coproducts { get; set; }

        public List<object> Scrap { get; set; }

        public List<SimpleRouting> Routings { get; set; }
        public double Yield { get; set; }

        /// <summary>
        /// Starts every list empty so Recalculate can iterate without null checks on a node built
        /// this way.
        /// </summary>
        public SimpleBillOfMaterials()
        {
            this.Items = new List<object>();
            this.Coproducts = new List<object>();
            this.Scrap = new List<object>();
            this.Routings = new List<SimpleRouting>();
        }

        public SimpleBillOfMaterials(int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity) : this()
        {
            Sequence = sequence;
            ItemCode = itemCode;
            RevisionCode = revisionCode;
            WarehouseCode = warehouseCode;
            Quantity = quantity;
        }

        /// <summary>
        /// The passed lists replace the empty ones from this(). If a caller passes null,
        /// Recalculate fails on that list.
        /// </summary>
        public SimpleBillOfMaterials(int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity,
                                     List<object> items, List<object> coproducts, List<object> scrap) : this()
        {
            Sequence = sequence;
            ItemCode = itemCode;
            RevisionCode = revisionCode;
            WarehouseCode = warehouseCode;
            Quantity = quantity;
            Items = items;
            Coproducts = coproducts;
            Scrap = scrap;
        }

        public SimpleBillOfMaterials(int sequence, string itemCode, string revisionCode, string warehouseCode, double quantity,
                                     List<object> items, List<object> coproducts, List<object> scrap, List<SimpleRouting> routings) : this(sequence, itemCode, revisionCode, warehouseCode, quantity, items, coproducts, scrap)
        {
            Routings = routings;
        }

        /// <summary>
        /// Turns a raw material entry into a node with the same identity and quantity. Its lists
        /// start empty and Yield stays 0. The coproduct and scrap constructors below do the same.
        /// </summary>
        public SimpleBillOfMaterials(SimpleRawMaterial item) : this()
        {
            Sequence = item.Sequence;
            ItemCode = item.ItemCode;
            RevisionCode = item.RevisionCode;
            WarehouseCode = item.WarehouseCode;
            Quantity = item.Quantity;
        }

        public SimpleBillOfMaterials(SimpleCoproduct coproduct) : this()
        {
            Sequence = coproduct.Sequence;
            ItemCode = coproduct.ItemCode;
            RevisionCode = coproduct.RevisionCode;
            WarehouseCode = coproduct.WarehouseCode;
            Quantity = coproduct.Quantity;
        }

        public SimpleBillOfMaterials(SimpleScrap scrap) : this()
        {
            Sequence = scrap.Sequence;
            ItemCode = scrap.ItemCode;
            RevisionCode = scrap.RevisionCode;
            WarehouseCode = scrap.WarehouseCode;
            Quantity = scrap.Quantity;
        }

        /// <summary>
        /// Scales by the ratio newQty / Quantity, so Quantity must be nonzero. Example: Quantity
        /// 10, newQty 25, ratio 2.5. A raw material of 4 becomes 10. A nested node of quantity 2 is
        /// recalculated to 5 and rescales its own children by 5/2.
        /// </summary>
        internal void Recalculate(double newQty)
        {
            try
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    // Compares exact runtime types, so subclasses of these types are not matched
                    // and are skipped.
                    if (Items[i].GetType() == typeof(SimpleRawMaterial))
                    {
                        var el = Items[i] as SimpleRawMaterial;
                        el.Quantity = el.Quantity * (newQty / Quantity);
                    }
                    else if (Items[i].GetType() == typeof(SimpleBillOfMaterials))
                    {
                        var el = Items[i] as SimpleBillOfMaterials;
                        // Passes the nested node's target quantity rather than the ratio. The
                        // nested call then works out its own ratio from its own Quantity.
                        el.Recalculate(el.Quantity * (newQty / Quantity));
                    }
                }

                for (int i = 0; i < Coproducts.Count; i++)
                {
                    if (Coproducts[i].GetType() == typeof(SimpleCoproduct))
                    {
                        var el = Coproducts[i] as SimpleCoproduct;
                        el.Quantity = el.Quantity * (newQty / Quantity);
                    }
                    else if (Coproducts[i].GetType() == typeof(SimpleBillOfMaterials))
                    {
                        var el = Coproducts[i] as SimpleBillOfMaterials;
                        el.Recalculate(el.Quantity * (newQty / Quantity));
                    }
                }

                for (int i = 0; i < Scrap.Count; i++)
                {
                    if (Scrap[i].GetType() == typeof(SimpleScrap))
                    {
                        var el = Scrap[i] as SimpleScrap;
                        el.Quantity = el.Quantity * (newQty / Quantity);
                    }
                    else if (Scrap[i].GetType() == typeof(SimpleBillOfMaterials))
                    {
                        var el = Scrap[i] as SimpleBillOfMaterials;
                        el.Recalculate(el.Quantity * (newQty / Quantity));
                    }
                }

                // Only a time whose rate is pieces per hour, minute or second is multiplied by the
                // ratio. Fixed and per-piece times are left as they are.
                foreach (var rtg in Routings)
                {
                    foreach (var rsc in rtg.Resources)
                    {
                        if (rsc.QueueRate == RateType.PiecesPerHour || rsc.QueueRate == RateType.PiecesPerMinute ||
                            rsc.QueueRate == RateType.PiecesPerSecond)
                        {
                            rsc.QueueTime = rsc.QueueTime * (newQty / Quantity);
                        }
                        if (rsc.RunRate == RateType.PiecesPerHour || rsc.RunRate == RateType.PiecesPerMinute ||
                            rsc.RunRate == RateType.PiecesPerSecond)
                        {
                            rsc.RunTime = rsc.RunTime * (newQty / Quantity);
                        }
                        if (rsc.SetupRate == RateType.PiecesPerHour || rsc.SetupRate == RateType.PiecesPerMinute ||
                            rsc.SetupRate == RateType.PiecesPerSecond)
                        {
                            rsc.SetupTime = rsc.SetupTime * (newQty / Quantity);
                        }
                        if (rsc.StockRate == RateType.PiecesPerHour || rsc.StockRate == RateType.PiecesPerMinute ||
                            rsc.StockRate == RateType.PiecesPerSecond)
                        {
                            rsc.StockTime = rsc.StockTime * (newQty / Quantity);
                        }
                    }
                }

                // Must run after all the loops above, because each of them reads the old Quantity
                // to build the ratio.
                Quantity = newQty;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
