/*
 * Holds one routing in a costed bill-of-materials tree, with its list of operations and its
 * display state. Collapsing or expanding the routing sets its own IsCollapsed flag and the
 * IsHidden flag of each of its operations. Each cost method adds up the same-named method across
 * all operations in list order, so a routing with no operations costs 0. The dynamic cost methods
 * pass batch size, yield, parent quantity and the dynamic flag unchanged to every operation, while
 * the static ones take no inputs.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal class Routing
    {
        public string Guid { get; set; }
        public string ParentGuid { get; set; }
        public string RoutingCode { get; set; }
        public string RoutingName { get; set; }
        public bool IsRollUpDefault { get; set; }
        public List<Operation> Operations { get; set; }
        public bool IsCollapsed { get; set; }
        public bool IsHidden { get; set; }
        public string BillOfMaterialsLineNo { get; set; }
        public string InventoryUoM { get; set; }

        /// <summary>
        /// Every instance gets a new random Guid, while ParentGuid is stored as given; text fields
        /// start empty and both flags start false.
        /// </summary>
        public Routing(string parentGuid, string routingCode, bool isRollUpDefault)
        {
            Guid = System.Guid.NewGuid().ToString();
            ParentGuid = parentGuid;
            RoutingCode = routingCode;
            RoutingName = "";
            IsRollUpDefault = isRollUpDefault;
            Operations = new List<Operation>();
            IsCollapsed = false;
            IsHidden = false;
            BillOfMaterialsLineNo = "";
            InventoryUoM = "";
        }
        /// <summary>
        /// Keeps the caller's list reference rather than a copy, so later changes through either
        /// reference show in both; a null list makes the cost and hide loops throw.
        /// </summary>
        public Routing(string parentGuid, string routingCode, bool isRollUpDefault, List<Operation> operations) : this(parentGuid, routingCode, isRollUpDefault)
        {
            Operations = operations;
        }

        /// <summary>
        /// Only the operations are hidden; the routing's own IsHidden is left unchanged.
        /// </summary>
        public void Collapse()
        {
            IsCollapsed = true;
            HideChildren(true);
        }
        public void Expand()
        {
            IsCollapsed = false;
            HideChildren(false);
        }

        private void HideChildren(bool hide)
        {
            foreach (var operation in Operations)
            {
                operation.IsHidden = hide;
            }
        }

        /// <summary>
        /// Sums the operations' results, e.g. two operations returning 1.5 and 2.0 give 3.5.
        /// </summary>
        public double GetAtlResourceCosts(double batchSize, double yield, double parentQty, bool isDynamic)
        {
            double result = 0;

            foreach (var operation in Operations)
            {
                result += operation.GetAtlResourceCosts(batchSize, yield, parentQty, isDynamic);
            }

            return result;

        }
        public double GetAtlFixedOverHeadCosts(double batchSize, double yield, double parentQty, bool isDynamic)
        {
            double result = 0;

            foreach (var operation in Operations)
            {
                result += operation.GetAtlFixedOverHeadCosts(batchSize, yield, parentQty, isDynamic);
            }

            return result;

        }
        public double GetAtlVariableOverHeadCosts(double batchSize, double yield, double parentQty, bool isDynamic)
        {
            double result = 0;

            foreach (var operation in Operations)
            {
                result += operation.GetAtlVariableOverHeadCosts(batchSize, yield, parentQty, isDynamic);
            }

            return result;
        }
        /// <summary>
        /// Takes no quantities, so the sum depends only on the operations' own data.
        /// </summary>
        public double GetStaticAtlResourceCosts()
        {
            double result = 0;

            foreach (var operation in Operations)
            {
                result += operation.GetStaticAtlResourceCosts();
            }

            return result;

        }
        public double GetStaticAtlFixedOverHeadCosts()
        {
            double result = 0;

            foreach (var operation in Operations)
            {
                result += operation.GetStaticAtlFixedOverHeadCosts();
            }

            return result;
        }

        public double GetStaticAtlVariableOverHeadCosts()
        {
            double result = 0;

            foreach (var operation in Operations)
            {
                result += operation.GetStaticAtlVariableOverHeadCosts();
            }

            return result;
        }
    }
}
