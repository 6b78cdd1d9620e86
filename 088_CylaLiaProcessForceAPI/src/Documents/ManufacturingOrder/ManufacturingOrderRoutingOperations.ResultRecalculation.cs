/*
 * Recalculates a manufacturing order routing operation's result quantity and pushes it to the
 * operation's resources as planned quantities. GetCalucationQuantity derives the quantity from the
 * order header or from a linked component line. RecalculateResut stores that value and, only when
 * it changes, calls UpdateResourcePlannedQuantity. That method splits the result across machine
 * and subcontractor chains, gives labour the whole result and copies each machine's figure to the
 * tools tied to it. GetDateTime is a separate helper that joins a date with a time of day.
 */
using CylaLia.ProcessForce.API.Common.RoutingOperationRelations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.Scheduling.Task;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrderRoutingOperations : ChildBeans, IManufacturingOrderRoutingOperations
    {
        /// <summary>
        ///     Header total quantity if IgnoreYield = no, otherwise header quantity (Quantity);
        ///     when an input/output line linked to the operation is used in time calculation,
        ///     the result of its first line multiplied by its ratio
        /// </summary>
        public double GetCalucationQuantity()
        {
            double result;
            try
            {
                var qty = U_IgnoreYield == YesNoType.No ? (BaseUdo as ManufacturingOrder).U_TotalQty : (BaseUdo as ManufacturingOrder).U_Quantity;
                // Only input/output lines of this routing and routing operation that are flagged
                // for time calculation can override the header quantity; if none match, the header
                // value is kept.
                var inOutRowsT = ((ManufacturingOrder)BaseUdo).RoutingOperationInputOutput
                    .Where(p => p.U_RtgCode == U_RtgCode && p.U_RtgOprCode == U_RtgOprCode && p.U_InTimeCalc == YesNoType.Yes);

                if (inOutRowsT.Count() > 0)
                {
                    // Only the first flagged line counts, even when several are flagged.
                    IManufacturingOrderRoutingOperationInputOutput frstio_ = inOutRowsT.First();

                    // The component line is found by base line number and item code in the list
                    // for its type, and its result is scaled by the ratio: a result of 10 with
                    // ratio 0.5 gives 5. Other component types keep the header quantity.
                    switch (frstio_.U_ItemType)
                    {
                        case ManufacturingComponentType.Item:
                            qty = (BaseUdo as ManufacturingOrder).Items.FirstOrDefault(p => p.U_LineNum == frstio_.U_BaseLine && p.U_ItemCode == frstio_.U_ItemCode).U_Result * frstio_.U_Ratio;
                            break;

                        case ManufacturingComponentType.Cooproduct:
                            qty = (BaseUdo as ManufacturingOrder).Coproducts.FirstOrDefault(p => p.U_LineNum == frstio_.U_BaseLine && p.U_ItemCode == frstio_.U_ItemCode).U_Result * frstio_.U_Ratio;
                            break;

                        case ManufacturingComponentType.Scrap:
                            qty = (BaseUdo as ManufacturingOrder).Scraps.FirstOrDefault(p => p.U_LineNum == frstio_.U_BaseLine && p.U_ItemCode == frstio_.U_ItemCode).U_Result * frstio_.U_Ratio;
                            break;

                        case ManufacturingComponentType.Phantom:
                            qty = (BaseUdo as ManufacturingOrder).Phantoms.FirstOrDefault(p => p.U_LineNum == frstio_.U_BaseLine && p.U_ItemCode == frstio_.U_ItemCode).U_Result * frstio_.U_Ratio;
                            break;
                    }
                }
                result = qty;
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        /// <summary>
        ///     Recalculate and set the result
        /// </summary>
        public void RecalculateResut()
        {
            try
            {
                var r = GetCalucationQuantity();

                // Resource planned quantities are rewritten only when the result actually changes.
                if (this.U_Result != r)
                {
                    this.U_Result = r;
                    this.UpdateResourcePlannedQuantity();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal void UpdateResourcePlannedQuantity()
        {
            //Get all resources in the current OPRline
            var oprResources = MOR.RoutingOperationResources.Where(p => p.U_OprCode == U_OprCode && p.U_RtgOprCode == U_RtgOprCode && p.U_RscType != ResourceType.Tool && ((ChildBeans)p).IsRowFilled() && p.U_BaseRscLine == 0).ToArray();

            //Get all machine and subcontractors
            var machineCount = oprResources.Count(p => p.U_RscType == ResourceType.Machine || p.U_RscType == ResourceType.Subcontractor);

            //in case of no machine use 1
            machineCount = machineCount == 0 ? 1 : machineCount;

            //U_Result
            decimal qty = (decimal)this.U_Result;

            //Split quantity between resource:
            decimal max = qty;
            decimal lotQty;

            // The returned value becomes the planned quantity of every machine or subcontractor
            // except the last one listed, which receives lotQty instead.
            max = SchedulingTools.SplitQuantity(Token, qty, machineCount, out lotQty, false);

            Dictionary<int, double> machinePlannedQty = new Dictionary<int, double>();

            var mantoolsAndlabor = oprResources.Where(p => p.U_RscType == ResourceType.Machine || p.U_RscType == ResourceType.Subcontractor);

            int lastMachineLine = 0;
            // This stays 0 when there are no machines or subcontractors, and the lotQty branch is
            // then never reached.
            if (mantoolsAndlabor.Any()) lastMachineLine = mantoolsAndlabor.Last().U_LineNum;

            for (int i = 0; i < oprResources.Length; i++)
            {
                // Planned quantities are written to the last resource in each chain. The walk sets
                // every link it passes to 0, so types that are neither labour, machine nor
                // subcontractor end at 0.
                ManufacturingOrderRoutingOperationResources currentResource =
                    GetLAstResourceInChain(oprResources[i]) as ManufacturingOrderRoutingOperationResources;
                // Labour is not split and always gets the full result.
                if (currentResource.U_RscType == ResourceType.Labour)
                {
                    currentResource.U_PlannedQty = (double)qty;
                    continue;
                }
                if (currentResource.U_RscType == ResourceType.Machine ||
                    currentResource.U_RscType == ResourceType.Subcontractor)
                {
                    // The comparison uses the chain head's line number, because lastMachineLine
                    // was taken from the head resources.
                    if (lastMachineLine == oprResources[i].U_LineNum)
                        currentResource.U_PlannedQty = (double)lotQty;
                    else
                        currentResource.U_PlannedQty = (double)max;

                    if (currentResource.U_RscType == ResourceType.Machine)
                    {
                        // The key is the line number at the end of the chain, which tools are
                        // matched against below. Dictionary.Add throws if two chains end on the
                        // same line.
                        machinePlannedQty.Add(currentResource.U_LineNum, currentResource.U_PlannedQty);
                    }
                }                
            }
            //Set same  planned qty for all tool as assigned ot machine
            foreach (var toolsInOpr in MOR.RoutingOperationResources.Where(p => p.U_OprCode == U_OprCode && p.U_RtgOprCode == U_RtgOprCode && p.U_RscType == ResourceType.Tool && ((ChildBeans)p).IsRowFilled() && p.U_BaseRscLine == 0).ToArray())
            {
                ManufacturingOrderRoutingOperationResources currentResource =
                    GetLAstResourceInChain(toolsInOpr) as ManufacturingOrderRoutingOperationResources;
                
                // A tool whose U_MachineLineNum matches no machine, for example one linked to a
                // subcontractor, keeps the 0 set during the chain walk.
                if (machinePlannedQty.ContainsKey(currentResource.U_MachineLineNum))
                {
                    double tqty = machinePlannedQty[currentResource.U_MachineLineNum];
                    currentResource.U_PlannedQty = tqty;
                }
            }
        }

        /// <summary>
        /// Follows the U_BaseRscLine links recursively across all routing operation resources and
        /// returns the resource that nothing else points to. On the way it resets each visited
        /// resource's planned quantity to 0.
        /// </summary>
        private IManufacturingOrderRoutingOperationResources GetLAstResourceInChain(IManufacturingOrderRoutingOperationResources resource)
        {
            ((ManufacturingOrderRoutingOperationResources)resource).U_PlannedQty = 0.0;
            var r = MOR.RoutingOperationResources.FirstOrDefault(p => p.U_BaseRscLine == resource.U_LineNum);
            if (r == null)
                return resource;
            return GetLAstResourceInChain(r);
        }

        internal DateTime GetDateTime(DateTime date, DateTime time)
        {
            // Only the hour and minute of time are used, so a time of 14:35:50 gives the date at
            // 14:35 with seconds and milliseconds dropped.
            var result = date.Date;
            result = result.AddHours(time.Hour);
            var calcedTime = result.AddMinutes(time.Minute);
            return calcedTime;
        }
    }
}
