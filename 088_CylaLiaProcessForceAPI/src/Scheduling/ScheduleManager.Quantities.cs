using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Scheduling.Helpers;
using CylaLia.ProcessForce.Scheduling;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Scheduling
{
    /// <summary>
    /// Bringing resource quantities up to date before an order is rescheduled. Written for this
    /// port from the callers (Schedule(MultiScheduleParameters), Schedule(IManufacturingOrder, …))
    /// and from the helpers kept in the sources (FillReceiptedQtyOnMor, ResourceHelper,
    /// CreateNewResourceLines); the original body is not in the sources.
    /// </summary>
    public partial class ScheduleManager
    {
        private static readonly ManufacturingOrderStatus[] ReschedulableStatuses =
        {
            ManufacturingOrderStatus.NotScheduled,
            ManufacturingOrderStatus.Scheduled,
            ManufacturingOrderStatus.Released,
            ManufacturingOrderStatus.Started,
            ManufacturingOrderStatus.Created,
            ManufacturingOrderStatus.NotSet
        };

        /// <summary>
        /// Reads the quantities already reported on the order's resource lines and their task
        /// statuses (FillReceiptedQtyOnMor). With splitStartedLines, every active line on which
        /// part of its quantity is reported and part is left is split: the line stays as an
        /// inactive record of the reported part and a new active line carries the rest
        /// (CreateNewResourceLines). The result is kept in WasUpdateQuantityForResourceSuccessfully.
        /// </summary>
        /// <param name="schedulingContainer">Not read; kept for the callers.</param>
        /// <param name="checkStatus">Finished and closed orders raise
        /// CannotRescheduleManufacturingOrderNotCorrectStatusesException.</param>
        /// <param name="splitStartedLines">Started lines are split as described.</param>
        /// <exception cref="CannotRescheduleFreezeRscException">A frozen line would have to be split.</exception>
        private void UpdateQuantityForResource(ref IManufacturingOrder mor, SchedulingContainer schedulingContainer, bool checkStatus, bool splitStartedLines)
        {
            var order = mor as ManufacturingOrder;
            if (order != null)
                order.WasUpdateQuantityForResourceSuccessfully = false;

            if (checkStatus && !ReschedulableStatuses.Contains(mor.U_Status))
                throw new CannotRescheduleManufacturingOrderNotCorrectStatusesException(
                    string.Format("Manufacturing order {0} cannot be rescheduled in status {1}.", mor.DocNum, mor.U_Status));

            FillReceiptedQtyOnMor(ref mor);

            if (splitStartedLines)
            {
                var data = new List<ResourceHelper>();
                foreach (var line in mor.RoutingOperationResources
                    .Where(p => (p as ChildBeans).IsRowFilled() && p.U_Active == YesNoType.Yes)
                    .ToList())
                {
                    var resource = line as ManufacturingOrderRoutingOperationResources;
                    if (resource == null || resource.ReceiptedQuantity <= 0)
                        continue;
                    if (resource.Status == TaskStatus.Closed || resource.Status == TaskStatus.Historical)
                        continue;

                    var operation = mor.RoutingOperations.FirstOrDefault(p => p.U_RtgOprCode == line.U_RtgOprCode && p.U_OprCode == line.U_OprCode);
                    var helper = new ResourceHelper(line, operation, mor);
                    if (helper.FreeQuantity <= 0)
                        continue;

                    if (line.U_Freeze == YesNoType.Yes)
                        throw new CannotRescheduleFreezeRscException(
                            string.Format("Resource {0} of manufacturing order {1} is frozen and cannot be rescheduled.", line.U_RscCode, mor.DocNum));

                    helper.NewQty = helper.FreeQuantity;
                    data.Add(helper);
                }

                if (data.Any())
                    CreateNewResourceLines(mor, data);
            }

            if (order != null)
                order.WasUpdateQuantityForResourceSuccessfully = true;
        }
    }
}
