/*
 * Schedules one manufacturing order routing operation forward from a given earliest start, and can
 * first rebalance its machines and tools among the available alternatives. Balancing runs only
 * when the company configuration enables it, no PDC task is open for the operation and
 * alternatives exist; it works out which resources are locked, builds and chooses projection
 * scenarios, and then swaps resources on the order. Each resource row then gets time spans and
 * dates from the per-resource schedulers in `Schedulers`, tools take their machine's dates, and
 * when requested the found intervals are booked under `saving_Reference`. The operation's start
 * and end come from its machine and subcontractor rows. The balancing input can also be written to
 * a numbered text file under the common application data folder.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Scheduling
{
    public partial class ScheduleManager
    {
        #region OperationForwardCalulation

        /// <summary>
        /// Returns the operation's new start time, which is the earliest queue start of its machine
        /// and subcontractor rows, or `minsStartTime` when it has none. With `SaveResult` false the
        /// rows still get their dates, but nothing is booked in the schedulers.
        /// </summary>
        private DateTime OperationForwardCalulation(ref ManufacturingOrderRoutingOperations operation, DateTime minsStartTime, bool SaveResult = true)
        {
            // This quantity is used only for labour rows.
            var CalcultionQty = operation.GetCalucationQuantity();
            var machines = operation.ChildResources.Where(p => p.U_RscType == ResourceType.Machine || p.U_RscType == ResourceType.Subcontractor);

            // The average planned quantity over machine and subcontractor rows; quantities 10 and
            // 20 give 15. Machines use it when rounding is off, and it also feeds scenario
            // generation.
            double firstTimeCalculatedValueFromOperationQty = machines.Sum(p => p.U_Qty) / machines.Count();

            Documents.ManufacturingOrder.ManufacturingOrder mor = operation.ManufacturingOrder as Documents.ManufacturingOrder.ManufacturingOrder;
            int rtgOprCode = operation.U_RtgOprCode;
            string oprCode = operation.U_OprCode;
            string rtgCode = operation.U_RtgCode;
            // These rows are read only at the end, to find inactive resources when the operation
            // has no machine.
            var operationResources = mor.RoutingOperationResources
                .Where(p => p.U_RtgOprCode == rtgOprCode && p.U_OprCode == oprCode && p.U_RtgCode == rtgCode);

            //check if PDC doesn't contain open tasks
            var isPdcOpenedTaskExisted = IsPDCOpenedTaskExist(operation.DocEntry, operation.U_OprCode, operation.U_OprSequence);
            var isRscBalanceEnabled = this.IsRscBalanceEnabled();
            // Balancing is skipped while the PDC still has open tasks, so resources in use are not
            // swapped.
            if (isPdcOpenedTaskExisted == false && isRscBalanceEnabled == true && operation.AllAlternatives.Count > 0)
            {
                var appSettings = System.Configuration.ConfigurationManager.AppSettings;
                // The dump files are written only when this app setting is exactly "true",
                // compared case-sensitively.
                if (appSettings["SchedulingBalancingEnabled"]?.ToString() == "true")
                {
                    PrintOperations(operation, this.resourceAndItsLinkedTools, true);
                }

                List<int> uLineNumsThatCantBeChangedList = new List<int>();
                int howManyMachinesAreFreezed = 0;
                int howManyToolsAreFreezed = 0;

                // This must run before `GenerateScenarios`, because it removes the alternatives of
                // locked resources from `AllAlternatives` and fills the locked line list and
                // counts.
                PrepareResourcesThatCantBeChanged(operation, uLineNumsThatCantBeChangedList, ref howManyMachinesAreFreezed, ref howManyToolsAreFreezed);

                List<ProjectionScenario> projectionScenarios = this.GenerateScenarios(operation.ChildResources, operation.AllAlternatives, this.resourceAndItsLinkedTools, firstTimeCalculatedValueFromOperationQty);

                if (appSettings["SchedulingBalancingEnabled"]?.ToString() == "true")
                {
                    PrintListOfProjectionScenarios(projectionScenarios);
                }

                if (projectionScenarios.Count > 0)
                {
                    //1.choose scenario
                    List<ProjectionScenario> scenarios = ChooseScenarios(projectionScenarios, minsStartTime, CylaLia.ProcessForce.API.Documents.ManufacturingOrder.PF_MORSchedulingMthd.Forward, operation.ChildResources.Where(x => x.U_RscType == ResourceType.Machine).Count() - howManyMachinesAreFreezed, operation.ChildResources.Where(y => y.U_RscType == ResourceType.Tool).Count() - howManyToolsAreFreezed);
                    // When no scenario is chosen, the resources on the order stay as they were.
                    if (scenarios.Count > 0)
                    {
                        //2.delete resources
                        Documents.ManufacturingOrder.ManufacturingOrder mor2save = operation.ManufacturingOrder as Documents.ManufacturingOrder.ManufacturingOrder;
                        List<Tuple<ResourceType, int>> resourceTypeUlineNumPairsToDeleteLocalTable = new List<Tuple<ResourceType, int>>();
                        // The pairs deleted here are handed by reference to the add step, so it
                        // works on the same list.
                        this.DeleteResourcesBeforeBalancing(operation, scenarios, mor2save, uLineNumsThatCantBeChangedList, ref resourceTypeUlineNumPairsToDeleteLocalTable);
                        //3.Add new resource if needed
                        this.AddNewResourceIfNeeded(mor2save);

                        //4. add resources into the field
                        this.AddResourcesThatWereChoosed(operation, scenarios, mor2save, ref resourceTypeUlineNumPairsToDeleteLocalTable);
                        this.AddNewResourceIfNeeded(mor2save);
                    }
                }
                if (appSettings["SchedulingBalancingEnabled"]?.ToString() == "true")
                {
                    PrintFinalResources(operation);
                }
            }

            // In rounding mode `CalculationsResult` adds up the quantity already given to earlier
            // machines, and `param_Result` is the operation total being shared out.
            double CalculationsResult = 0, param_Result = 0;
            var childRsc = operation.ChildResources.ToList();
            Int32 RscMachine_Count = 0;
            if (childRsc != null && childRsc.Any())
            {
                param_Result = operation.U_Result;
                RscMachine_Count = childRsc.Where(p => p.U_RscType == ResourceType.Machine || p.U_RscType == ResourceType.Subcontractor).Count();
            }
            for (int i = 0; i < childRsc.Count; i++)
            {
                Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResources _res = childRsc[i];
                Documents.ManufacturingOrder.ManufacturingOrderRoutingOperationResources res = _res as Documents.ManufacturingOrder.ManufacturingOrderRoutingOperationResources;
                // Tools belong to a machine when their machine code and machine line number match
                // this row's code and line number.
                var toolsOnTheMachine = operation.ChildResources.Where(p => p.U_MachineCode == _res.U_RscCode && p.U_RscType == ResourceType.Tool && p.U_MachineLineNum == _res.U_LineNum);
                bool hasTools = toolsOnTheMachine.Count() > 0;
                // A frozen row keeps its dates and is not booked again; its tools only copy those
                // dates.
                if (_res.U_Freeze == YesNoType.Yes)
                {
                    if (hasTools)
                    {
                        foreach (ManufacturingOrderRoutingOperationResources tool in toolsOnTheMachine)
                        {
                            tool.U_QueueStartDate = res.U_QueueStartDate;
                            tool.U_QueueStartTime = res.U_QueueStartTime;
                            tool.U_QueueEndDate = res.U_QueueEndDate;
                            tool.U_QueueEndTime = res.U_QueueEndTime;
                            tool.U_SetupStartDate = res.U_SetupStartDate;
                            tool.U_SetupStartTime = res.U_SetupStartTime;
                            tool.U_SetupEndDate = res.U_SetupEndDate;
                            tool.U_SetupEndTime = res.U_SetupEndTime;
                            tool.U_RunStartDate = res.U_RunStartDate;
                            tool.U_RunStartTime = res.U_RunStartTime;
                            tool.U_RunEndDate = res.U_RunEndDate;
                            tool.U_RunEndTime = res.U_RunEndTime;
                            tool.U_StockStartDate = res.U_StockStartDate;
                            tool.U_StockStartTime = res.U_StockStartTime;
                            tool.U_StockEndDate = res.U_StockEndDate;
                            tool.U_StockEndTime = res.U_StockEndTime;
                        }
                    }
                    continue;
                }

                switch (res.U_RscType)
                {
                    // Tool rows are skipped here; they take their dates from their machine below.
                    case ResourceType.Tool:
                        //Tool will be calculated when will be causing Machine calculations (we need step 1 on the top machine)
                        continue;
                    case ResourceType.Machine:
                    case ResourceType.Subcontractor:
                        if (operation.U_Rounding == YesNoType.Yes)
                        {
                            // Each machine gets the remaining quantity divided by the machines
                            // left, rounded up. Total 10 over three unfrozen machines gives
                            // ceil(10/3)=4, then ceil(6/2)=3, then ceil(3/1)=3, so the shares add
                            // up to 10.
                            double _currCalQuantity = Math.Ceiling((param_Result - CalculationsResult) / RscMachine_Count); // Next division factor Result/Rsc rounded up
                            res.Quantity = _currCalQuantity;
                            res.CalculateResourceTimeSpans(_currCalQuantity);
                            CalculationsResult += _currCalQuantity;
                            RscMachine_Count--;
                        }
                        else
                            res.CalculateResourceTimeSpans(firstTimeCalculatedValueFromOperationQty);
                        break;
                    case ResourceType.Labour:
                        // Labour rows get time spans only; the date placement below leaves them
                        // out.
                        res.CalculateResourceTimeSpans(CalcultionQty);
                        break;
                }
                if (res.U_RscType != ResourceType.Labour)
                {
                    TimeSpan resTotalTimeSpan = res.U_SetupTotal + res.U_RunTotal;
                    // Zero setup and run needs no free slot, so dates are laid out straight from
                    // `minsStartTime`. Start 08:00 with 30 min queue and 1 h stock gives queue
                    // 08:00–08:30, setup and run both at 08:30, and stock 08:30–09:30. Nothing is
                    // booked in this case.
                    if (resTotalTimeSpan == TimeSpan.Zero)
                    {
                        //not using scheduler
                        res.U_QueueStartDate = minsStartTime;
                        res.U_QueueStartTime = minsStartTime;
                        res.U_QueueEndDate = minsStartTime + res.U_QueueTotal;
                        res.U_QueueEndTime = minsStartTime + res.U_QueueTotal;

                        res.U_SetupStartDate = res.U_QueueEndTime;
                        res.U_SetupStartTime = res.U_QueueEndTime;
                        res.U_SetupEndDate = res.U_QueueEndTime;
                        res.U_SetupEndTime = res.U_QueueEndTime;

                        res.U_RunStartDate = res.U_QueueEndTime;
                        res.U_RunStartTime = res.U_QueueEndTime;
                        res.U_RunEndDate = res.U_QueueEndTime;
                        res.U_RunEndTime = res.U_QueueEndTime;

                        res.U_StockStartDate = res.U_QueueEndTime;
                        res.U_StockStartTime = res.U_QueueEndTime;
                        res.U_StockEndDate = res.U_QueueEndTime + res.U_StockTotal;
                        res.U_StockEndTime = res.U_QueueEndTime + res.U_StockTotal;

                        if (hasTools)
                        {
                            foreach (ManufacturingOrderRoutingOperationResources tool in toolsOnTheMachine)
                            {
                                tool.U_QueueStartDate = res.U_QueueStartDate;
                                tool.U_QueueStartTime = res.U_QueueStartTime;
                                tool.U_QueueEndDate = res.U_QueueEndDate;
                                tool.U_QueueEndTime = res.U_QueueEndTime;
                                tool.U_SetupStartDate = res.U_SetupStartDate;
                                tool.U_SetupStartTime = res.U_SetupStartTime;
                                tool.U_SetupEndDate = res.U_SetupEndDate;
                                tool.U_SetupEndTime = res.U_SetupEndTime;
                                tool.U_RunStartDate = res.U_RunStartDate;
                                tool.U_RunStartTime = res.U_RunStartTime;
                                tool.U_RunEndDate = res.U_RunEndDate;
                                tool.U_RunEndTime = res.U_RunEndTime;
                                tool.U_StockStartDate = res.U_StockStartDate;
                                tool.U_StockStartTime = res.U_StockStartTime;
                                tool.U_StockEndDate = res.U_StockEndDate;
                                tool.U_StockEndTime = res.U_StockEndTime;
                            }
                        }

                        continue;
                    }

                    // A machine with tools needs a time that is free for the machine and all its
                    // tools together, so a scheduler over all their codes is used. Otherwise the
                    // machine's own scheduler is looked up by resource code.
                    Schedule scheduler = (hasTools) ? GetMutliResourceScheduler(toolsOnTheMachine.Select(p => p.U_RscCode).Union(new string[] { res.U_RscCode }).ToList()) : Schedulers[res.U_RscCode];
                    // The search starts after the queue time and looks for a free span as long as
                    // setup plus run.
                    TimeInterval r = scheduler.GetFreeTimeFromDate(minsStartTime + res.U_QueueTotal, resTotalTimeSpan, "");

                    RoundTimeInterval(ref r);

                    // The injection time is the end of setup. With no run time it is the end of
                    // the interval; otherwise the scheduler adds the setup time to the interval
                    // start along its calendar, and a null result leaves the row without dates.
                    DateTime? injectionTime = res.U_RunTotal == TimeSpan.Zero ? r.ToDate : scheduler.GetFinish(r.FromDate, res.U_SetupTotal);

                    //if only setup is to calculate or is not infinite resource
                    if (injectionTime != null)
                    {
                        var ri_injectionTime = injectionTime;
                        // The rounded copy is used for the setup end and run start, while the
                        // interval bounds are used unchanged.
                        RoundDateTimeToSecond(ref ri_injectionTime);
                        // Queue is placed right before the found interval and stock right after
                        // it, so the row spans queue start to stock end.
                        res.U_QueueStartDate = r.FromDate.Subtract(res.U_QueueTotal);
                        res.U_QueueStartTime = r.FromDate.Subtract(res.U_QueueTotal);
                        res.U_QueueEndDate = r.FromDate;
                        res.U_QueueEndTime = r.FromDate;
                        res.U_SetupStartDate = r.FromDate;
                        res.U_SetupStartTime = r.FromDate;
                        res.U_SetupEndDate = ri_injectionTime.Value;
                        res.U_SetupEndTime = ri_injectionTime.Value;
                        res.U_RunStartDate = ri_injectionTime.Value;
                        res.U_RunStartTime = ri_injectionTime.Value;
                        res.U_RunEndDate = r.ToDate;
                        res.U_RunEndTime = r.ToDate;

                        res.U_StockStartTime = r.ToDate;
                        res.U_StockStartDate = r.ToDate;
                        res.U_StockEndTime = r.ToDate.Add(res.U_StockTotal);
                        res.U_StockEndDate = r.ToDate.Add(res.U_StockTotal);

                        if (hasTools)
                        {
                            foreach (ManufacturingOrderRoutingOperationResources tool in toolsOnTheMachine)
                            {
                                // Tools also take the machine's totals, so their spans match the
                                // dates they copy.
                                tool.U_QueueTotal = res.U_QueueTotal;
                                tool.U_StockTotal = res.U_StockTotal;
                                tool.U_RunTotal = res.U_RunTotal;
                                tool.U_SetupTotal = res.U_SetupTotal;
                                tool.U_TotalSeconds = res.U_TotalSeconds;

                                tool.U_QueueStartDate = r.FromDate.Subtract(res.U_QueueTotal);
                                tool.U_QueueStartTime = r.FromDate.Subtract(res.U_QueueTotal);
                                tool.U_QueueEndDate = r.FromDate;
                                tool.U_QueueEndTime = r.FromDate;
                                tool.U_SetupStartDate = r.FromDate;
                                tool.U_SetupStartTime = r.FromDate;
                                tool.U_SetupEndDate = ri_injectionTime.Value;
                                tool.U_SetupEndTime = ri_injectionTime.Value;
                                tool.U_RunStartDate = ri_injectionTime.Value;
                                tool.U_RunStartTime = ri_injectionTime.Value;
                                tool.U_RunEndDate = r.ToDate;
                                tool.U_RunEndTime = r.ToDate;

                                tool.U_StockStartTime = r.ToDate;
                                tool.U_StockStartDate = r.ToDate;
                                tool.U_StockEndTime = r.ToDate.Add(res.U_StockTotal);
                                tool.U_StockEndDate = r.ToDate.Add(res.U_StockTotal);
                            }
                        }

                        // The same interval is booked on the machine and each of its tools, so
                        // later operations see all of them as busy.
                        if (SaveResult == true)
                        {
                            r.Reference = saving_Reference;
                            r.Validate();
                            Schedulers[res.U_RscCode].AddInterval(r);
                            foreach (Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResources tool in toolsOnTheMachine)
                                Schedulers[tool.U_RscCode].AddInterval(r);
                        }
                    }
                }
            }

            // This is read after balancing, so it reflects the resources that were chosen.
            var rscmachine = operation.ChildResources.Where(p => p.U_RscType == ResourceType.Machine || p.U_RscType == ResourceType.Subcontractor);
            // With no machine and any inactive resource, the operation's dates are left untouched.
            if (rscmachine.Count() == 0)
            {
                //no one uses machine, so we can schedule it on next available time
                if (operationResources.Where(p => p.U_Active == YesNoType.No).Count() > 0)
                    return minsStartTime;
            }

            // With no machine the operation collapses to a single instant at `minsStartTime`.
            if (rscmachine.Count() == 0)
            {
                operation.U_OperEndTime = minsStartTime;
                operation.U_OperEndDate = minsStartTime;
                operation.U_OperStartDate = minsStartTime;
                operation.U_OperStartTime = minsStartTime;
                return minsStartTime;
            }
            else
            {
                // Frozen rows are included, so their stored dates can widen the operation's start
                // and end.
                DateTime OperStartDate = rscmachine.Min(p => (p as ManufacturingOrderRoutingOperationResources).QueueStart);
                operation.U_OperStartDate = OperStartDate;
                operation.U_OperStartTime = OperStartDate;

                DateTime OperEndDate = rscmachine.Max(p => (p as ManufacturingOrderRoutingOperationResources).StockEnd);
                operation.U_OperEndTime = OperEndDate;
                operation.U_OperEndDate = OperEndDate;

                return OperStartDate;
            }
        }
        #endregion OperationForwardCalulation

        private bool IsRscBalanceEnabled()
        {
            if (this._rscBalanceEnabled == null)
            {
                this._rscBalanceEnabled = QueryManager.ExecuteSimpleQuery<string>(this.Token, @"@CT_PF_CONFIG", @"U_UseRscBlc").Equals("Y", StringComparison.InvariantCulture);
            }

            return (bool)this._rscBalanceEnabled;
        }

        /// <summary>
        /// A resource is locked if it is labour, inactive, or neither opened nor assigned. Only
        /// machines and tools are counted; a locked subcontractor is listed but not counted. Each
        /// locked resource removes just the first alternative with its code.
        /// </summary>
        private static void PrepareResourcesThatCantBeChanged(ManufacturingOrderRoutingOperations operation, List<int> uLineNumsThatCantBeChangedList, ref int howManyMachinesAreFreezed, ref int howManyToolsAreFreezed)
        {
            foreach (ManufacturingOrderRoutingOperationResources rsc in operation.ChildResources)
            {
                // Labour and inactive rows are always locked, and so is any row whose task status
                // is neither opened nor assigned.
                if (rsc.U_RscType == ResourceType.Labour || rsc.U_Active == YesNoType.No || (rsc.Status != TaskStatus.Opened && rsc.Status != TaskStatus.Assigned))
                {
                    uLineNumsThatCantBeChangedList.Add(rsc.U_LineNum);

                    if (rsc.U_RscType == ResourceType.Machine)
                    {
                        howManyMachinesAreFreezed++;
                    }

                    if (rsc.U_RscType == ResourceType.Tool)
                    {
                        howManyToolsAreFreezed++;
                    }

                    // `Any` is checked first because `First` throws when no alternative has this
                    // code.
                    if (operation.AllAlternatives.Any(p => p.Resource == rsc.U_RscCode))
                    {
                        operation.AllAlternatives.Remove(operation.AllAlternatives.First(a => a.Resource == rsc.U_RscCode));
                    }
                }
            }
        }

        #region printingForBalancing

        /// <summary>
        /// Set by `SetCurrentProgramDataPathForResourceBalancingFile` and read by the print
        /// methods, so it names the file of the latest dump.
        /// </summary>
        private string currentResourceBalancingFilePath { get; set; }

        private void SetCurrentProgramDataPathForResourceBalancingFile()
        {
            // The files live under the common application data folder in
            // CylaLia\ProcessForce\ResourceBalancing. The folder is created when it is missing.
            string mainCurrentProgramDataPath = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CylaLia"), "ProcessForce"), "ResourceBalancing");
            if (!Directory.Exists(mainCurrentProgramDataPath))
            {
                Directory.CreateDirectory(mainCurrentProgramDataPath);
            }

            DirectoryInfo d = new DirectoryInfo(mainCurrentProgramDataPath);
            // The file number is the count of files already in the folder, so with four files
            // present the name is ResourceBalancing4.txt.
            this.currentResourceBalancingFilePath = Path.Combine(mainCurrentProgramDataPath, $"{"ResourceBalancing"}{d.GetFiles().Length}.txt");
        }

        /// <summary>
        /// Picks a new file name and then writes a header with the direction, the operation, its
        /// current resources, its alternatives and the machine-to-tools map. The writer overwrites
        /// any file that already has the same name.
        /// </summary>
        private void PrintOperations(ManufacturingOrderRoutingOperations operation, Dictionary<string, List<ResourceAlternative>> resourceAndItsLinkedTools, bool trueForForwardFalseForBackward)
        {
            this.SetCurrentProgramDataPathForResourceBalancingFile();
            using (StreamWriter outputFile = new StreamWriter(this.currentResourceBalancingFilePath))
            {
                outputFile.Write("SCHEDULING - BALANCING RESOURCES - ");
                if (trueForForwardFalseForBackward)
                {
                    outputFile.Write("FORWARD" + Environment.NewLine);
                }
                else
                {
                    outputFile.Write("BACKWARD" + Environment.NewLine);
                }

                outputFile.WriteLine($"OPERATION:");
                outputFile.WriteLine($"oprCode={operation.U_OprCode}\tstatus={operation.U_Status}\tmorCode={operation.U_MorCode}\trevCode={operation.U_RevCode}\trtgCode={operation.U_RtgCode}\tlineNum={operation.U_LineNum}\trtgOprCode={operation.U_RtgOprCode}\toperStartDate={operation.U_OperStartDate}\toperStartTime={operation.U_OperStartTime}\toperEndDate={operation.U_OperEndDate}\toperEndTime={operation.U_OperEndTime}\ttotalSeconds={operation.U_TotalSeconds}");
                outputFile.WriteLine();

                outputFile.WriteLine($"ENTRY RESOURCES (MOR16):");
                foreach (IManufacturingOrderRoutingOperationResources rsc in operation.ChildResources)
                {
                    outputFile.WriteLine($"rscCode={rsc.U_RscCode}\trsctype={rsc.U_RscType}\tqty={rsc.U_Qty}\tmachinecode={rsc.U_MachineCode}\tmachinelinenum={rsc.U_MachineLineNum}\tlinenum={rsc.U_LineNum}\trtgoprrsccode={rsc.U_RtgOprRscCode}");
                }

                outputFile.WriteLine();
                outputFile.WriteLine($"ALTERNATIVES (BOM16):");
                foreach (ResourceAlternative rscAlter in operation.AllAlternatives)
                {
                    outputFile.WriteLine($"Resource={rscAlter.Resource}\tResourceType={rscAlter.ResourceType}\tDefault={rscAlter.Default}\tReferenceForMachine={rscAlter.ReferenceForMachine}\tInfinite={rscAlter.Infinite}\tSetupAndRunTotal={rscAlter.SetupAndRunTotal}\tStockRate={rscAlter.StockRate}\tStockTime={rscAlter.StockTime}\tStockTotal={rscAlter.StockTotal}\tSetupRate={rscAlter.SetupRate}\tSetupTime={rscAlter.SetupTime}\tSetupTotal={rscAlter.SetupTotal}\tQueueRate={rscAlter.QueueRate}\tQueueTime={rscAlter.QueueTime}\tQueueTotal={rscAlter.QueueTotal}\tRunRate={rscAlter.RunRate}\tRunTime={rscAlter.RunTime}\tRunTotal={rscAlter.RunTotal}");
                }

                outputFile.WriteLine();
                outputFile.WriteLine($"TOOLS (RSC2):");
                // Each machine key is followed by its linked tool alternatives, one per
                // tab-indented line.
                foreach (KeyValuePair<string, List<ResourceAlternative>> kvp in resourceAndItsLinkedTools)
                {
                    outputFile.WriteLine($"Resource={kvp.Key}\thave tools:");
                    foreach (ResourceAlternative rscAlter in kvp.Value)
                    {
                        outputFile.WriteLine($"\tResource={rscAlter.Resource}\tResourceType={rscAlter.ResourceType}\tDefault={rscAlter.Default}\tReferenceForMachine={rscAlter.ReferenceForMachine}\tInfinite={rscAlter.Infinite}\tSetupAndRunTotal={rscAlter.SetupAndRunTotal}\tStockRate={rscAlter.StockRate}\tStockTime={rscAlter.StockTime}\tStockTotal={rscAlter.StockTotal}\tSetupRate={rscAlter.SetupRate}\tSetupTime={rscAlter.SetupTime}\tSetupTotal={rscAlter.SetupTotal}\tQueueRate={rscAlter.QueueRate}\tQueueTime={rscAlter.QueueTime}\tQueueTotal={rscAlter.QueueTotal}\tRunRate={rscAlter.RunRate}\tRunTime={rscAlter.RunTime}\tRunTotal={rscAlter.RunTotal}");
                    }
                }
            }
        }

        #endregion
    }
}
