/*
 * Collects receipt quantities along a chain of manufacturing order routing resources. From one
 * resource it follows U_BaseRscLine links back through the order's resource list and sums what has
 * been receipted on the resource and its ancestors. It also works out how much of the direct
 * base's quantity is still free. All values are set in the constructor.
 */
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Scheduling.Helpers
{
    internal class ResourceHelper
    {
        public IManufacturingOrderRoutingOperationResources OriginResource { get; set; }
        public IEnumerable<IManufacturingOrderRoutingOperationResources> BaseResources { get; set; }
        public double LastQty { get; set; }
        public double NewQty { get; set; }
        public double ReceiptedQty { get; set; }
        public double AllReceiptedQty { get; set; }
        public bool CreateNewResource { get; set; }

        public double FreeQuantity { get; set; }

        /// <summary>
        /// BaseResources must be filled before AllReceiptedQty is summed. The casts expect the
        /// concrete ManufacturingOrderRoutingOperationResources type, because ReceiptedQuantity is
        /// read from it.
        /// </summary>
        public ResourceHelper(IManufacturingOrderRoutingOperationResources resource, IManufacturingOrderRoutingOperations BaseOperation, IManufacturingOrder mor)
        {
            OriginResource = resource;
            BaseResources = GetParentResources(mor, OriginResource);
            ReceiptedQty = (OriginResource as ManufacturingOrderRoutingOperationResources).ReceiptedQuantity;
            AllReceiptedQty = BaseResources.Sum(p => (p as ManufacturingOrderRoutingOperationResources).ReceiptedQuantity) + ReceiptedQty;
            CreateNewResource = ReceiptedQty > 0;
            var lastResource = mor.RoutingOperationResources.FirstOrDefault(p => p.U_LineNum == OriginResource.U_BaseRscLine);
            if (lastResource != null)
            {
                LastQty = lastResource.U_Qty;
            }
            else
            {
                LastQty = OriginResource.U_Qty;
            }
            // Example: a base line with U_Qty 10 and 4 receipted on the origin gives FreeQuantity
            // 6. If no base line is found, the origin's own U_Qty is used instead.
            FreeQuantity = LastQty - ReceiptedQty;

        }

        /// <summary>
        /// Returns ancestors nearest first. The walk stops when U_BaseRscLine is 0 or when no line
        /// with that number exists.
        /// </summary>
        private IEnumerable<IManufacturingOrderRoutingOperationResources> GetParentResources(IManufacturingOrder mor, IManufacturingOrderRoutingOperationResources resource)
        {
            if (resource.U_BaseRscLine == 0)
                return new List<IManufacturingOrderRoutingOperationResources>();
            var list = new List<IManufacturingOrderRoutingOperationResources>();
            var obj = mor.RoutingOperationResources.FirstOrDefault(p => p.U_LineNum == resource.U_BaseRscLine);
            if (obj != null)
            {
                list.Add(obj);
                list.AddRange(GetParentResources(mor, obj));
            }

            return list;
        }
    }
}
