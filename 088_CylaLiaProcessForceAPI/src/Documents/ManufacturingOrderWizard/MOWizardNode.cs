/*
 * Models a tree of wizard nodes, each inheriting the order limits of RecalculatedQuantities, so
 * one object holds its tree position and its quantity checks. GetFlatNodes flattens any subtree,
 * and the Min and Max flags are recomputed on each read from the current values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    /// <summary>
    /// MO Wizard structure
    /// </summary>
    [Log]
    internal class MOWizardNode : RecalculatedQuantities
    {
        public string ItemCode { get; set; }
        public string RevCode { get; set; }
        public int Level { get; set; }
        public string WarehouseCode { get; set; }
        /// <summary>
        /// Starts empty, so GetFlatNodes stops at leaves without a null check.
        /// </summary>
        public List<MOWizardNode> Children = new List<MOWizardNode>();
        public bool Visited = false;
        public string Key { get; set; }
        public ManufacturingOrder.IManufacturingOrder MOR { get; set; }
        public DateTime? DueDate { get; set; }

        /// <summary>
        /// Quantity calculated for parent's MO
        /// </summary>
        public double CalculatedQty { get; set; }

        public double ConsumedQty { get; set; }
        public List<(string Key, double CField)> InternalConsumedRcm = new List<(string Key, double CField)>();

        /// <summary>
        /// Flat the nodes
        /// </summary>
        /// <returns></returns>
        public List<MOWizardNode> GetFlatNodes()
        {
            var ret = new List<MOWizardNode>() { this };
            ret.AddRange(Children.SelectMany(c => c.GetFlatNodes()));
            // Lists the node before each child's subtree, in child order. Distinct compares
            // references here and keeps the first occurrence, so a node reached twice appears
            // once.
            return ret.Distinct().ToList();
        }
    }

    public class RecalculatedQuantities
    {
        public string Code { get; set; }
        public int LineNum { get; set; }

        /// <summary>
        /// Quantity in drafts/MO, without scrap
        /// </summary>
        public double OriginalQuantity { get; set; }

        public double RecalculatedQuantity { get; set; }
        public double QuantityFromTechnology { get; set; }

        /// <summary>
        /// With MinOrderQty 5, a quantity of 3 is flagged; with the unset minimum of 0, only
        /// negative quantities are flagged.
        /// </summary>
        public bool MinValueExceeded => RecalculatedQuantity < MinOrderQty;

        /// <summary>
        /// A MaxOrderQty of 0 or less means no upper limit: with a maximum of 10, a quantity of 12
        /// is flagged, while with a maximum of 0 even 1000 is not.
        /// </summary>
        public bool MaxValueExceeded => (MaxOrderQty > 0) && (RecalculatedQuantity > MaxOrderQty);

        public double MinOrderQty { get; set; }
        public double MaxOrderQty { get; set; }
    }
}
