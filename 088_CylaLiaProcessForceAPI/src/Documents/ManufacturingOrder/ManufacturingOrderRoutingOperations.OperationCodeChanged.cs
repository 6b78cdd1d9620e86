/*
 * Fills a manufacturing order's routing operation row from the Operation master document when the
 * row's operation code changes. The handler copies the operation's header fields, properties,
 * resources and resource properties into the order's child collections. Each new child row carries
 * the routing operation number this handler assigns. The ChangingFromUdo flag on the owning order
 * is set for the whole update, and the finally block clears it, restores the current line and
 * calls RecalculateResut.
 */
namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    using CylaLia.ProcessForce.API.Common.RoutingOperationRelations;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Core.Factory;
    using CylaLia.ProcessForce.API.Documents.Operation;
    using CylaLia.ProcessForce.API.Enumerators;
    using CylaLia.ProcessForce.API.Exceptions;
    using static CylaLia.ProcessForce.API.Tools.ItemUtils;
    using CylaLia.ProcessForce.Scheduling.Task;
    using System;
    using System.Linq;

    internal partial class ManufacturingOrderRoutingOperations : ChildBeans, IManufacturingOrderRoutingOperations
    {
        private void ManufacturingOrderRoutingOperations_U_OprCodeChanged(object sender, EventArgs e)
        {
            // Any call that arrives while the flag is set returns at once, so field changes made
            // by this handler or by other code that sets the flag do not run the copy logic again.
            if ((MOR as ManufacturingOrder).ChangingFromUdo)
                return;

            // The finally block runs on every exit, including the early return at the failed
            // lookup and any exception, so the flag is always cleared and the recalculation always
            // runs.
            try
            {
                (MOR as ManufacturingOrder).ChangingFromUdo = true;
                // This runs before the lookup, so the base line is reset even when the operation
                // code is not found and nothing else is copied.
                U_BaseLine = 0;
                // The Operation document is created through the factory with this object's token
                // and then used as the source for every copied value below.
                var operationDoc = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.Operation) as IOperation;
                // A nonzero result from GetByOprCode ends the handler here, leaving the row with
                // only the base line cleared.
                if (operationDoc.GetByOprCode(this.U_OprCode) != 0)
                    return;

                // The new routing operation number is the highest U_RtgOprCode among the order's
                // routing operations plus one; for existing numbers 1, 2 and 5 it is 6. First
                // throws if the collection has no rows.
                int maxLine = MOR.RoutingOperations.OrderByDescending(r => r.U_RtgOprCode).Select(r => r.U_RtgOprCode).First() + 1;
                U_RtgOprCode = maxLine;

                // A sequence the user already entered is kept; only 0 is replaced, by the largest
                // U_OprSequence plus 10, so a largest value of 30 gives 40.
                if (U_OprSequence == 0)
                    U_OprSequence = this.GetMaxValue<int>("U_OprSequence") + 10;
                // The base routing, base routing operation, base order and base revision
                // references are cleared, so the row is no longer tied to a base document.
                U_BaseRtgCode = "";
                U_BaseRtgOprCode = 0;
                U_BaseMorCode = "";
                U_BaseRevCode = "";
                // These header values come from the Operation document just loaded and overwrite
                // whatever the row held before.
                U_IgnoreYield = operationDoc.U_IgnoreYield;
                U_Remarks = operationDoc.U_Remarks;
                U_TestProtocolNo = operationDoc.U_TestProtocolNo;
                U_QCActive = operationDoc.U_QCActive;
                U_Rounding = operationDoc.U_Rounding;
                U_ForceExecOrder = operationDoc.U_ForceExecOrder;
                // SetLastEmptyRow is called on each child collection that the loops below write
                // into, before any field of those collections is set.
                SetLastEmptyRow(MOR.RoutingOperationInputOutput);
                SetLastEmptyRow(MOR.RoutingOperationProperties);
                SetLastEmptyRow(MOR.RoutingOperationInputOutput);
                SetLastEmptyRow(MOR.RoutingOperationInputOutputProperties);
                SetLastEmptyRow(MOR.RoutingOperationResources);
                SetLastEmptyRow(MOR.RoutingOperationResourceProperties);
                // Only properties whose operation code matches this row's code are copied, and
                // each one yields one property row.
                foreach (var prop in operationDoc.OperationProperties.Where(opp => opp.U_OprCode == U_OprCode))
                {
                    // Fields are set on the collection's current row and Add at the end of the
                    // loop body is called once per source property.
                    MOR.RoutingOperationProperties.U_OprCode = prop.U_OprCode;
                    MOR.RoutingOperationProperties.U_PrpCode = prop.U_PrpCode;
                    MOR.RoutingOperationProperties.U_PrpConType = prop.U_PrpConType;
                    MOR.RoutingOperationProperties.U_PrpConValue = prop.U_PrpConValue;
                    MOR.RoutingOperationProperties.U_PrpConValueTo = prop.U_PrpConValueTo;
                    // The routing operation number from above, not the source's, links the new
                    // property row to this routing operation.
                    MOR.RoutingOperationProperties.U_RtgOprCode = U_RtgOprCode;
                    MOR.RoutingOperationProperties.U_UnitOfMeasure = prop.U_UnitOfMeasure;
                    MOR.RoutingOperationProperties.U_WordCode = prop.U_WordCode;
                    MOR.RoutingOperationProperties.U_Remarks = prop.U_Remarks;
                    // Each user-defined field is copied by name; the empty catch skips any name
                    // that fails on either side, and the remaining fields are still copied.
                    foreach (var udf_item in prop.UDFItems.getUDFNames())
                    {
                        try
                        {
                            MOR.RoutingOperationProperties.UDFItems.Item(udf_item).Value = prop.UDFItems.Item(udf_item).Value;
                        }
                        catch { }
                    }
                    MOR.RoutingOperationProperties.Add();
                }

                // Holds the source resource's U_OprRscCode so the resource property rows written
                // after each resource can point back to it through U_RtOpRscCode.
                int RSCRTGOPRCODE = 0;
                // This is a deferred query, so Count and the foreach below each enumerate the
                // operation's resources again.
                var res = operationDoc.OperationResources.Where(orc => orc.U_OprCode == U_OprCode);
                // This branch is reached only when the operation has exactly one resource for this code.
                if (res.Count() == 1)
                {
                    // The same filter as res is run again and its only element is taken.
                    var tmpRsc = operationDoc.OperationResources.Where(orc => orc.U_OprCode == U_OprCode).First();
                    MOR.RoutingOperationResources.U_OprCode = U_OprCode;
                    MOR.RoutingOperationResources.U_RtgOprCode = U_RtgOprCode;
                    MOR.RoutingOperationResources.U_QueueTime = tmpRsc.U_QueueTime;
                    MOR.RoutingOperationResources.U_Remarks = tmpRsc.U_Remarks;
                    MOR.RoutingOperationResources.U_RscCode = tmpRsc.U_RscCode;
                    (MOR.RoutingOperationResources as ManufacturingOrderRoutingOperationResources).U_RtgOprRscCode = 1;
                    (MOR.RoutingOperationResources as ManufacturingOrderRoutingOperationResources).U_RscType = tmpRsc.U_RscType;
                    // The machine code is cleared for the single resource; only the branch for
                    // several resources below fills machine fields, and only on tool rows.
                    MOR.RoutingOperationResources.U_MachineCode = string.Empty;
                    MOR.RoutingOperationResources.U_IssueType = tmpRsc.U_IssueType;
                    (MOR.RoutingOperationResources as ManufacturingOrderRoutingOperationResources).U_RscType = tmpRsc.U_RscType;
                    MOR.RoutingOperationResources.U_RunRate = tmpRsc.U_RunRate;
                    MOR.RoutingOperationResources.U_RunTime = tmpRsc.U_RunTime;
                    MOR.RoutingOperationResources.U_SetupTime = tmpRsc.U_SetupTime;
                    MOR.RoutingOperationResources.U_StockTime = tmpRsc.U_StockTime;
                    MOR.RoutingOperationResources.U_StockRate = tmpRsc.U_StockRate;
                    MOR.RoutingOperationResources.U_SetupRate = tmpRsc.U_SetupRate;
                    MOR.RoutingOperationResources.U_QueueRate = tmpRsc.U_QueueRate;
                    MOR.RoutingOperationResources.U_CycleCap = tmpRsc.U_CycleCap;
                    MOR.RoutingOperationResources.U_HasCycles = tmpRsc.U_HasCycles;
                    MOR.RoutingOperationResources.U_Project = tmpRsc.U_Project;
                    MOR.RoutingOperationResources.U_OcrCode = tmpRsc.U_OcrCode;
                    MOR.RoutingOperationResources.U_OcrCode2 = tmpRsc.U_OcrCode2;
                    MOR.RoutingOperationResources.U_OcrCode3 = tmpRsc.U_OcrCode3;
                    MOR.RoutingOperationResources.U_OcrCode4 = tmpRsc.U_OcrCode4;
                    MOR.RoutingOperationResources.U_OcrCode5 = tmpRsc.U_OcrCode5;
                    // GetRscCost returns four triples of time cost, fixed cost and variable cost;
                    // going by the assignments, Item1 feeds the Q fields, Item2 the S fields,
                    // Item3 the R fields and Item4 the L fields.
                    var resCost = GetRscCost(tmpRsc.U_RscCode);
                    MOR.RoutingOperationResources.U_QTimeCost = resCost.Item1.Item1;
                    MOR.RoutingOperationResources.U_QFixedCost = resCost.Item1.Item2;
                    MOR.RoutingOperationResources.U_QVariableCost = resCost.Item1.Item3;
                    MOR.RoutingOperationResources.U_RTimeCost = resCost.Item3.Item1;
                    MOR.RoutingOperationResources.U_RFixedCost = resCost.Item3.Item2;
                    MOR.RoutingOperationResources.U_RVariableCost = resCost.Item3.Item3;
                    MOR.RoutingOperationResources.U_SetupTime = tmpRsc.U_SetupTime;
                    MOR.RoutingOperationResources.U_STimeCost = resCost.Item2.Item1;
                    MOR.RoutingOperationResources.U_SFixedCost = resCost.Item2.Item2;
                    MOR.RoutingOperationResources.U_SVariableCost = resCost.Item2.Item3;
                    MOR.RoutingOperationResources.U_StockTime = tmpRsc.U_StockTime;
                    MOR.RoutingOperationResources.U_LTimeCost = resCost.Item4.Item1;
                    MOR.RoutingOperationResources.U_LFixedCost = resCost.Item4.Item2;
                    MOR.RoutingOperationResources.U_LVariableCost = resCost.Item4.Item3;
                    // The count is looked up with the token and the resource code assigned just
                    // above.
                    MOR.RoutingOperationResources.U_NrOfResources = Tools.ItemUtils.Technology.GetNumberOfResources(this.Token, MOR.RoutingOperationResources.U_RscCode);

                    // Captured before Add so the resource property rows below carry the source
                    // resource's row code.
                    RSCRTGOPRCODE = tmpRsc.U_OprRscCode;
                    foreach (var udf_item in tmpRsc.UDFItems.getUDFNames())
                    {
                        try
                        {
                            MOR.RoutingOperationResources.UDFItems.Item(udf_item).Value = tmpRsc.UDFItems.Item(udf_item).Value;
                        }
                        catch { }
                    }
                    // Add is called only after every field and user-defined field of the resource
                    // row is set.
                    MOR.RoutingOperationResources.Add();

                    // Resource properties are matched on operation code and resource row, so a
                    // resource gets only its own properties.
                    foreach (var orp in operationDoc.OperationResourceProperties.Where(orp => orp.U_OprCode == U_OprCode && orp.U_OprRscCode == tmpRsc.U_OprRscCode))
                    {
                        MOR.RoutingOperationResourceProperties.U_OprCode = orp.U_OprCode;
                        MOR.RoutingOperationResourceProperties.U_PrpCode = orp.U_PrpCode;
                        MOR.RoutingOperationResourceProperties.U_PrpConType = orp.U_PrpConType;
                        MOR.RoutingOperationResourceProperties.U_PrpConValue = orp.U_PrpConValue;
                        MOR.RoutingOperationResourceProperties.U_PrpConValueTo = orp.U_PrpConValueTo;
                        MOR.RoutingOperationResourceProperties.U_RtgOprCode = U_RtgOprCode;
                        MOR.RoutingOperationResourceProperties.U_RtOpRscCode = RSCRTGOPRCODE;
                        MOR.RoutingOperationResourceProperties.U_UnitOfMeasure = orp.U_UnitOfMeasure;
                        MOR.RoutingOperationResourceProperties.U_WordCode = orp.U_WordCode;
                        MOR.RoutingOperationResourceProperties.U_Remarks = orp.U_Remarks;
                        foreach (var udf_item in orp.UDFItems.getUDFNames())
                        {
                            try
                            {
                                MOR.RoutingOperationResourceProperties.UDFItems.Item(udf_item).Value = orp.UDFItems.Item(udf_item).Value;
                            }
                            catch { }
                        }
                        MOR.RoutingOperationResourceProperties.Add();
                    }
                }
                else
                {
                    // This branch also runs when no resource matches; the loops then write nothing
                    // and the tool loop finds no rows.
                    var tmpRscRtgOprCode = 0;
                    foreach (var rsc in res)
                    {
                        // The counter is incremented before use, so the first resource row gets 1,
                        // the second 2, and so on.
                        tmpRscRtgOprCode++;
                        // The same cost tuple mapping as in the single resource branch applies
                        // here.
                        var resCost = GetRscCost(rsc.U_RscCode);
                        MOR.RoutingOperationResources.U_OprCode = U_OprCode;
                        MOR.RoutingOperationResources.U_RtgOprCode = U_RtgOprCode;
                        MOR.RoutingOperationResources.U_QueueTime = rsc.U_QueueTime;
                        MOR.RoutingOperationResources.U_QTimeCost = resCost.Item1.Item1;
                        MOR.RoutingOperationResources.U_QFixedCost = resCost.Item1.Item2;
                        MOR.RoutingOperationResources.U_QVariableCost = resCost.Item1.Item3;
                        MOR.RoutingOperationResources.U_Remarks = rsc.U_Remarks;
                        MOR.RoutingOperationResources.U_RscCode = rsc.U_RscCode;
                        (MOR.RoutingOperationResources as ManufacturingOrderRoutingOperationResources).U_RscType = rsc.U_RscType;
                        (MOR.RoutingOperationResources as ManufacturingOrderRoutingOperationResources).U_RtgOprRscCode = tmpRscRtgOprCode;
                        MOR.RoutingOperationResources.U_RunRate = rsc.U_RunRate;
                        MOR.RoutingOperationResources.U_RunTime = rsc.U_RunTime;
                        MOR.RoutingOperationResources.U_RTimeCost = resCost.Item3.Item1;
                        MOR.RoutingOperationResources.U_RFixedCost = resCost.Item3.Item2;
                        MOR.RoutingOperationResources.U_RVariableCost = resCost.Item3.Item3;
                        MOR.RoutingOperationResources.U_SetupTime = rsc.U_SetupTime;
                        MOR.RoutingOperationResources.U_STimeCost = resCost.Item2.Item1;
                        MOR.RoutingOperationResources.U_SFixedCost = resCost.Item2.Item2;
                        MOR.RoutingOperationResources.U_SVariableCost = resCost.Item2.Item3;
                        MOR.RoutingOperationResources.U_StockTime = rsc.U_StockTime;
                        MOR.RoutingOperationResources.U_LTimeCost = resCost.Item4.Item1;
                        MOR.RoutingOperationResources.U_LFixedCost = resCost.Item4.Item2;
                        MOR.RoutingOperationResources.U_LVariableCost = resCost.Item4.Item3;
                        MOR.RoutingOperationResources.U_StockRate = rsc.U_StockRate;
                        MOR.RoutingOperationResources.U_SetupRate = rsc.U_SetupRate;
                        MOR.RoutingOperationResources.U_QueueRate = rsc.U_QueueRate;
                        MOR.RoutingOperationResources.U_CycleCap = rsc.U_CycleCap;
                        MOR.RoutingOperationResources.U_HasCycles = rsc.U_HasCycles;
                        MOR.RoutingOperationResources.U_Project = rsc.U_Project;
                        MOR.RoutingOperationResources.U_OcrCode = rsc.U_OcrCode;
                        MOR.RoutingOperationResources.U_OcrCode2 = rsc.U_OcrCode2;
                        MOR.RoutingOperationResources.U_OcrCode3 = rsc.U_OcrCode3;
                        MOR.RoutingOperationResources.U_OcrCode4 = rsc.U_OcrCode4;
                        MOR.RoutingOperationResources.U_OcrCode5 = rsc.U_OcrCode5;
                        MOR.RoutingOperationResources.U_NrOfResources = Tools.ItemUtils.Technology.GetNumberOfResources(this.Token, MOR.RoutingOperationResources.U_RscCode);

                        // Updated for each resource, so the property rows written in this pass
                        // reference the resource just added.
                        RSCRTGOPRCODE = rsc.U_OprRscCode;
                        foreach (var udf_item in rsc.UDFItems.getUDFNames())
                        {
                            try
                            {
                                MOR.RoutingOperationResources.UDFItems.Item(udf_item).Value = rsc.UDFItems.Item(udf_item).Value;
                            }
                            catch { }
                        }
                        // The resource row is added before its properties, and the properties are
                        // written in the same pass, so every resource's property rows follow it.
                        MOR.RoutingOperationResources.Add();

                        // Resource properties are matched on operation code and resource row, so
                        // a resource gets only its own properties.
                        foreach (var orp in operationDoc.OperationResourceProperties.Where(orp => orp.U_OprCode == U_OprCode && orp.U_OprRscCode == rsc.U_OprRscCode))
                        {
                            MOR.RoutingOperationResourceProperties.U_OprCode = orp.U_OprCode;
                            MOR.RoutingOperationResourceProperties.U_PrpCode = orp.U_PrpCode;
                            MOR.RoutingOperationResourceProperties.U_PrpConType = orp.U_PrpConType;
                            MOR.RoutingOperationResourceProperties.U_PrpConValue = orp.U_PrpConValue;
                            MOR.RoutingOperationResourceProperties.U_PrpConValueTo = orp.U_PrpConValueTo;
                            MOR.RoutingOperationResourceProperties.U_RtgOprCode = U_RtgOprCode;
                            MOR.RoutingOperationResourceProperties.U_RtOpRscCode = RSCRTGOPRCODE;
                            MOR.RoutingOperationResourceProperties.U_UnitOfMeasure = orp.U_UnitOfMeasure;
                            MOR.RoutingOperationResourceProperties.U_WordCode = orp.U_WordCode;
                            MOR.RoutingOperationResourceProperties.U_Remarks = orp.U_Remarks;
                            foreach (var udf_item in orp.UDFItems.getUDFNames())
                            {
                                try
                                {
                                    MOR.RoutingOperationResourceProperties.UDFItems.Item(udf_item).Value = orp.UDFItems.Item(udf_item).Value;
                                }
                                catch { }
                            }
                            MOR.RoutingOperationResourceProperties.Add();
                        }
                    }
                    // Non-tool source resources of this operation, as a deferred query used to
                    // find the source row for each tool.
                    var except = res.Where(r => r.U_RscType != ResourceType.Tool);
                    // Tool rows of the order that belong to this routing operation, including the
                    // rows just added.
                    var resources = MOR.RoutingOperationResources.Where(r => r.U_RscType == ResourceType.Tool && r.U_RtgOprCode == U_RtgOprCode);
                    // For each tool row of this routing operation the machine fields are filled
                    // from another row found in two lookups.
                    foreach (var tool in MOR.RoutingOperationResources.Where(r => r.U_RscType == ResourceType.Tool && r.U_RtgOprCode == U_RtgOprCode))
                    {
                        // First, the first non-tool source resource with the same resource code as
                        // the tool row is found.
                        var findToolToGetMachineCode = except.FirstOrDefault(opr => opr.U_RscCode == tool.U_RscCode);
                        // Second, the tool row whose U_RtgOprRscCode equals that source row's
                        // U_OprRscCode is found; its resource code and line number become the
                        // tool's machine code and machine line.
                        var machine = resources.FirstOrDefault(r => r.U_RtgOprRscCode == findToolToGetMachineCode.U_OprRscCode);
                        tool.U_MachineCode = machine.U_RscCode;
                        tool.U_MachineLineNum = machine.U_LineNum;
                    }
                }

            }
            finally
            {
                (MOR as ManufacturingOrder).ChangingFromUdo = false;
                // After the child collections were written, the current line is set back to
                // CurrentPos.
                this.SetCurrentLine(this.CurrentPos);
                // The recalculation runs after the flag is cleared, on every exit path.
                RecalculateResut();
            }
        }
    }
}
