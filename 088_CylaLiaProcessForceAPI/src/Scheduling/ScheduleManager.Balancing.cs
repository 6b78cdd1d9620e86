using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Scheduling
{
    /// <summary>
    /// Resource balancing (@CT_PF_CONFIG.U_UseRscBlc = "Y"): an operation's machines may be
    /// swapped for alternative resources that finish the work sooner (forward) or later
    /// (backward). Written for this port from the callers in Schedule(MultiScheduleParameters) and
    /// OperationForwardCalulation and from the helpers kept in the sources (ForecastAlternative,
    /// GetAllAlternativesFromOperations, GetAllAlternativeResourcesForCreatedMorsWithoutChangedRoutings,
    /// DivideUpdatedMorsToOnesWithChangedRoutingsAndNot, PrepareResourcesThatCantBeChanged,
    /// PrintOperations); the original bodies are not in the sources.
    /// </summary>
    public partial class ScheduleManager
    {
        /// <summary>
        /// Fills AllAlternatives of every filled operation of the orders and returns every
        /// alternative resource code found (repeats included). Operations without a base routing
        /// operation take the operation master's alternatives; the other operations of unsaved
        /// orders and of saved orders whose routing changed take the bill of materials'
        /// alternatives; saved orders with an unchanged routing take their stored alternatives.
        /// </summary>
        private void SetAlternativeResources(List<IManufacturingOrder> mors, out List<string> resources)
        {
            resources = new List<string>();

            foreach (var mor in mors)
            {
                foreach (ManufacturingOrderRoutingOperations op in mor.RoutingOperations.Where(p => (p as ManufacturingOrderRoutingOperations).IsRowFilled()).ToList())
                {
                    if (op.AllAlternatives == null)
                        op.AllAlternatives = new List<ResourceAlternative>();
                }
            }

            List<string> fromOperations;
            GetAllAlternativesFromOperations(mors, out fromOperations);
            resources.AddRange(fromOperations);

            List<IManufacturingOrder> withChangedRoutings;
            List<IManufacturingOrder> withoutChangedRoutings;
            DivideUpdatedMorsToOnesWithChangedRoutingsAndNot(mors.Where(p => p.DocEntry > 0).ToList(), out withChangedRoutings, out withoutChangedRoutings);

            var fromBillOfMaterials = mors.Where(p => !withoutChangedRoutings.Contains(p)).ToList();
            foreach (var mor in fromBillOfMaterials)
            {
                foreach (ManufacturingOrderRoutingOperations op in mor.RoutingOperations
                    .Where(p => (p as ManufacturingOrderRoutingOperations).IsRowFilled() && p.U_BaseRtgOprCode != 0).ToList())
                {
                    using (var recordset = Queries.Query.SchedulingQueries.GetAllAlternativesForCreatedMorWithChangedRoutingsAndNotCreatedMors(
                        Token, op.U_BaseMorCode, op.U_BaseRevCode, op.U_BaseRtgCode, op.U_BaseRtgOprCode))
                    {
                        for (int i = 0; i < recordset.RecordCount; i++)
                        {
                            var alternative = ReadResourceAlternative(recordset);
                            resources.Add(alternative.Resource);
                            if (!op.AllAlternatives.Any(p => p.Resource == alternative.Resource))
                                op.AllAlternatives.Add(alternative);
                            recordset.MoveNext();
                        }
                    }
                }
            }

            if (withoutChangedRoutings.Any())
            {
                List<string> stored;
                GetAllAlternativeResourcesForCreatedMorsWithoutChangedRoutings(withoutChangedRoutings, out stored);
                resources.AddRange(stored);
            }
        }

        /// <summary>
        /// One alternative from a row with the columns the other alternative queries read
        /// (U_RscCode, U_RscType, U_IsDefault, U_MachineCode, the four times and rates,
        /// U_HasCycles, U_CycleCap, U_NrOfResources).
        /// </summary>
        private static ResourceAlternative ReadResourceAlternative(CTRecordset recordset)
        {
            string resourceCode = recordset.Fields.Item("U_RscCode").Value;
            ResourceType resourceType = ResourceType.Machine;
            switch (Convert.ToString(recordset.Fields.Item("U_RscType").Value))
            {
                case "L": resourceType = ResourceType.Labour; break;
                case "S": resourceType = ResourceType.Subcontractor; break;
                case "T": resourceType = ResourceType.Tool; break;
            }

            bool isDefault = Convert.ToString(recordset.Fields.Item("U_IsDefault").Value) == "Y";
            string machineCode = Convert.ToString(recordset.Fields.Item("U_MachineCode").Value);

            return new ResourceAlternative(resourceCode, resourceType, isDefault, false, machineCode,
                Convert.ToDouble(recordset.Fields.Item("U_QueueTime").Value), ConvertToRateType(Convert.ToString(recordset.Fields.Item("U_QueueRate").Value)),
                Convert.ToDouble(recordset.Fields.Item("U_SetupTime").Value), ConvertToRateType(Convert.ToString(recordset.Fields.Item("U_SetupRate").Value)),
                Convert.ToDouble(recordset.Fields.Item("U_StockTime").Value), ConvertToRateType(Convert.ToString(recordset.Fields.Item("U_StockRate").Value)),
                Convert.ToDouble(recordset.Fields.Item("U_RunTime").Value), ConvertToRateType(Convert.ToString(recordset.Fields.Item("U_RunRate").Value)),
                Convert.ToString(recordset.Fields.Item("U_HasCycles").Value) == "Y" ? YesNoType.Yes : YesNoType.No,
                Convert.ToDouble(recordset.Fields.Item("U_CycleCap").Value),
                Convert.ToInt32(recordset.Fields.Item("U_NrOfResources").Value));
        }

        /// <summary>
        /// One scenario per machine alternative (the machines are what the caller counts): the alternative with the
        /// quantity one machine makes, together with the tools linked to it (ReferenceForMachine
        /// names the machine). The durations of every resource are forecast for that quantity.
        /// </summary>
        private List<ProjectionScenario> GenerateScenarios(IManufacturingOrderRoutingOperationResources[] currentResources,
            List<ResourceAlternative> alternatives, Dictionary<string, List<ResourceAlternative>> linkedTools, double quantity)
        {
            var scenarios = new List<ProjectionScenario>();
            if (alternatives == null)
                return scenarios;

            foreach (var alternative in alternatives.Where(p => p.ResourceType == ResourceType.Machine))
            {
                if (alternative.NrOfResources <= 0)
                    alternative.NrOfResources = 1;
                ForecastAlternative(alternative, quantity);
                var scenario = new ProjectionScenario(alternative, quantity);

                List<ResourceAlternative> tools;
                if (linkedTools != null && linkedTools.TryGetValue(alternative.Resource, out tools))
                {
                    foreach (var tool in tools)
                    {
                        var toolForMachine = new ResourceAlternative(tool.Resource, ResourceType.Tool, tool.Default, tool.Infinite, alternative.Resource,
                            tool.QueueTime, tool.QueueRate, tool.SetupTime, tool.SetupRate, tool.StockTime, tool.StockRate,
                            tool.RunTime, tool.RunRate, tool.HasCycles, tool.CycleCap, tool.NrOfResources <= 0 ? 1 : tool.NrOfResources);
                        ForecastAlternative(toolForMachine, quantity);
                        scenario.AddResourceToList(toolForMachine);
                    }
                }

                scenarios.Add(scenario);
            }

            return scenarios;
        }

        /// <summary>
        /// Picks the machinesToChoose scenarios whose slot on the calendars (machine and its tools
        /// together) ends first when planning forward from date, or starts last when planning
        /// backward to date. On equal times a default alternative wins. toolsToChoose is not used:
        /// the tools come with their machines.
        /// </summary>
        private List<ProjectionScenario> ChooseScenarios(List<ProjectionScenario> scenarios, DateTime date, PF_MORSchedulingMthd method,
            int machinesToChoose, int toolsToChoose)
        {
            var result = new List<ProjectionScenario>();
            if (machinesToChoose <= 0 || scenarios == null || scenarios.Count == 0)
                return result;

            var evaluated = new List<ProjectionScenario>();
            foreach (var scenario in scenarios)
            {
                var machine = scenario.usedResources.FirstOrDefault(p => p.ResourceType == ResourceType.Machine);
                if (machine == null)
                    continue;

                var codes = scenario.usedResources.Select(p => p.Resource).Distinct().ToList();
                EnsureSchedulers(codes, ConnectionHolder.GetCompanyDateTime(Token));
                var scheduler = codes.Count > 1 ? GetMutliResourceScheduler(codes) : Schedulers[machine.Resource];

                TimeInterval slot = method == PF_MORSchedulingMthd.Forward
                    ? scheduler.GetFreeTimeFromDate(date + machine.QueueTotal, machine.SetupAndRunTotal)
                    : scheduler.GetFreeTimeToDate(date - machine.StockTotal, machine.SetupAndRunTotal);
                if (slot == null)
                    continue;

                scenario.FillTimeInterval(slot);
                evaluated.Add(scenario);
            }

            IEnumerable<ProjectionScenario> ordered = method == PF_MORSchedulingMthd.Forward
                ? evaluated.OrderBy(p => p.timeInterval.ToDate).ThenByDescending(p => p.usedResources[0].Default)
                : evaluated.OrderByDescending(p => p.timeInterval.FromDate).ThenByDescending(p => p.usedResources[0].Default);

            foreach (var scenario in ordered)
            {
                if (result.Count >= machinesToChoose)
                    break;
                if (result.Any(p => p.usedResources[0].Resource == scenario.usedResources[0].Resource))
                    continue;
                result.Add(scenario);
            }

            return result;
        }

        /// <summary>
        /// Takes out the operation's machines that may change and are not among the chosen
        /// machines, with their tools (subcontractors and labour stay): each such line is made inactive (kept as a record, as
        /// a resource change from shop floor data collection does) and its type and line number
        /// are listed in deleted. A machine that was chosen again keeps its line and its tools,
        /// and so do machines that may not change.
        /// </summary>
        private void DeleteResourcesBeforeBalancing(ManufacturingOrderRoutingOperations operation, List<ProjectionScenario> scenarios,
            ManufacturingOrder mor, List<int> lockedLineNums, ref List<Tuple<ResourceType, int>> deleted)
        {
            var chosenMachines = scenarios.Select(p => p.usedResources[0].Resource).ToList();
            var lines = operation.ChildResources
                .Where(p => (p.U_RscType == ResourceType.Machine || p.U_RscType == ResourceType.Tool)
                            && !lockedLineNums.Contains(p.U_LineNum))
                .Select(p => p as ManufacturingOrderRoutingOperationResources)
                .ToList();

            var keptMachineLines = new List<int>();
            foreach (var line in lines.Where(p => p.U_RscType != ResourceType.Tool))
            {
                if (chosenMachines.Contains(line.U_RscCode) && !keptMachineLines.Any(l => lines.First(x => x.U_LineNum == l).U_RscCode == line.U_RscCode))
                {
                    keptMachineLines.Add(line.U_LineNum);
                    continue;
                }

                line.U_Active = YesNoType.No;
                deleted.Add(Tuple.Create(line.U_RscType, line.U_LineNum));
            }

            var removedMachineLines = deleted.Where(p => p.Item1 == ResourceType.Machine).Select(p => p.Item2).ToList();
            foreach (var tool in lines.Where(p => p.U_RscType == ResourceType.Tool))
            {
                // Only the tools of a machine taken out here go with it.
                if (!removedMachineLines.Contains(tool.U_MachineLineNum))
                    continue;

                tool.U_Active = YesNoType.No;
                deleted.Add(Tuple.Create(tool.U_RscType, tool.U_LineNum));
            }
        }

        /// <summary>
        /// Makes sure the order's resource lines end with an empty line, on which a new resource
        /// can be written, and makes it the current line.
        /// </summary>
        private void AddNewResourceIfNeeded(ManufacturingOrder mor)
        {
            var lines = mor.RoutingOperationResources;
            if (lines.Count > 0)
                lines.SetCurrentLine(lines.Count - 1);
            if (lines.Count == 0 || ((ChildBeans)lines).IsRowFilled())
                lines.Add();
        }

        /// <summary>
        /// Writes the chosen machines that the operation does not have yet, each with its linked
        /// tools, on new lines. Writing the resource code copies its times, rates and costs from
        /// the bill of materials, the operation or the resource, as a change on the form does; the
        /// quantity is the scenario's. A machine that cannot be written is skipped and one of the
        /// lines taken out before (deleted) is made active again in its place.
        /// </summary>
        private void AddResourcesThatWereChoosed(ManufacturingOrderRoutingOperations operation, List<ProjectionScenario> scenarios,
            ManufacturingOrder mor, ref List<Tuple<ResourceType, int>> deleted)
        {
            var activeMachines = operation.ChildResources
                .Where(p => p.U_RscType == ResourceType.Machine)
                .Select(p => p.U_RscCode)
                .ToList();

            foreach (var scenario in scenarios)
            {
                var machine = scenario.usedResources[0];
                if (activeMachines.Contains(machine.Resource))
                    continue;

                int machineLineNum;
                if (!TryWriteResourceLine(operation, mor, machine.Resource, scenario.quantity, null, 0, out machineLineNum))
                {
                    var restore = deleted.FirstOrDefault(p => p.Item1 == machine.ResourceType);
                    if (restore != null)
                    {
                        var line = mor.RoutingOperationResources.FirstOrDefault(p => p.U_LineNum == restore.Item2) as ManufacturingOrderRoutingOperationResources;
                        if (line != null)
                            line.U_Active = YesNoType.Yes;
                        deleted.Remove(restore);
                    }
                    continue;
                }

                activeMachines.Add(machine.Resource);
                foreach (var tool in scenario.usedResources.Skip(1).Where(p => p.ResourceType == ResourceType.Tool))
                {
                    int toolLineNum;
                    TryWriteResourceLine(operation, mor, tool.Resource, scenario.quantity, machine.Resource, machineLineNum, out toolLineNum);
                }
            }
        }

        private bool TryWriteResourceLine(ManufacturingOrderRoutingOperations operation, ManufacturingOrder mor, string resourceCode, double quantity,
            string machineCode, int machineLineNum, out int lineNum)
        {
            lineNum = 0;
            AddNewResourceIfNeeded(mor);
            var line = mor.RoutingOperationResources as ManufacturingOrderRoutingOperationResources;
            try
            {
                line.U_RtgCode = operation.U_RtgCode;
                line.U_OprCode = operation.U_OprCode;
                line.U_RtgOprCode = operation.U_RtgOprCode;
                line.U_RscCode = resourceCode;
                if (string.IsNullOrEmpty(line.U_RscCode))
                    return false;

                line.U_Active = YesNoType.Yes;
                line.U_Qty = quantity;
                if (!string.IsNullOrEmpty(machineCode))
                {
                    line.U_MachineCode = machineCode;
                    line.U_MachineLineNum = machineLineNum;
                }

                lineNum = line.U_LineNum;
                return true;
            }
            catch (UDOException)
            {
                return false;
            }
        }

        private void PrintListOfProjectionScenarios(List<ProjectionScenario> scenarios)
        {
            if (string.IsNullOrEmpty(currentResourceBalancingFilePath))
                SetCurrentProgramDataPathForResourceBalancingFile();

            using (var outputFile = new StreamWriter(currentResourceBalancingFilePath, true))
            {
                outputFile.WriteLine();
                outputFile.WriteLine("SCENARIOS:");
                foreach (var scenario in scenarios)
                {
                    outputFile.WriteLine($"quantity={scenario.quantity}\tfrom={scenario.timeInterval?.FromDate}\tto={scenario.timeInterval?.ToDate}");
                    foreach (var resource in scenario.usedResources)
                    {
                        outputFile.WriteLine($"\tResource={resource.Resource}\tResourceType={resource.ResourceType}\tDefault={resource.Default}\tReferenceForMachine={resource.ReferenceForMachine}\tSetupAndRunTotal={resource.SetupAndRunTotal}\tQueueTotal={resource.QueueTotal}\tStockTotal={resource.StockTotal}");
                    }
                }
            }
        }

        private void PrintFinalResources(ManufacturingOrderRoutingOperations operation)
        {
            if (string.IsNullOrEmpty(currentResourceBalancingFilePath))
                SetCurrentProgramDataPathForResourceBalancingFile();

            using (var outputFile = new StreamWriter(currentResourceBalancingFilePath, true))
            {
                outputFile.WriteLine();
                outputFile.WriteLine("FINAL RESOURCES:");
                foreach (IManufacturingOrderRoutingOperationResources rsc in operation.ChildResources)
                {
                    outputFile.WriteLine($"rscCode={rsc.U_RscCode}\trsctype={rsc.U_RscType}\tqty={rsc.U_Qty}\tmachinecode={rsc.U_MachineCode}\tmachinelinenum={rsc.U_MachineLineNum}\tlinenum={rsc.U_LineNum}");
                }
            }
        }
    }
}
