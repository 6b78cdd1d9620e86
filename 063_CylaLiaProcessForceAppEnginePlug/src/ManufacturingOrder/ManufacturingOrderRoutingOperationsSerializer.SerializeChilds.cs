/*
 * Copies one routing operation's nested rows from the incoming model into the manufacturing order
 * document. These are the operation relations, the resources with their properties, and the
 * input/output items with their properties. Each target collection is filled the same way: move to
 * its last row, append a new row only if that one is already filled, then write fields onto the
 * current row. Nullable source values are copied only when present, so an absent value leaves the
 * row's field as it was. Resource and input/output rows take their routing-operation and operation
 * codes from the parent operation, and each one's property rows are written right after it,
 * reading their key fields back from that still-current row.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public partial class ManufacturingOrderRoutingOperationsSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperations, IManufacturingOrderRoutingOperations>
    {
        /// <summary>
        /// Runs the three child lists one after another, and a null list is skipped by the
        /// null-conditional call, so nothing is added for it. Existing rows in the relation,
        /// resource and input/output collections are never removed here; new rows go after them,
        /// which is why every block starts from the last row rather than the first. Only property
        /// rows can be deleted, and only those matching the row being written.
        /// </summary>
        protected override void SerializeChilds(IManufacturingOrderRoutingOperations udoChild, IManufacturingOrder udo)
        {
            // Relation rows have no children of their own, so each item gets just a row, its link
            // to the parent operation, its optional line value and its UDFs.
            udoChild.RoutingOperationRelations?.ForEach(routingOperationRelations =>
            {
                udo.RoutingOperationRelations.SetCurrentLine(udo.RoutingOperationRelations.Count - 1);
                if (((IAdvancedUDOChildBean)udo.RoutingOperationRelations).IsRowFilled())
                {
                    // After Add the cursor is moved again to the new last index, since every
                    // assignment below writes to whichever row is current.
                    udo.RoutingOperationRelations.Add();
                    udo.RoutingOperationRelations.SetCurrentLine(udo.RoutingOperationRelations.Count - 1);
                }
                // Links the relation row to its owning operation through the operation's line
                // number; this is set even when the source item supplies nothing else.
                udo.RoutingOperationRelations.U_BaseLine = udoChild.U_LineNum;
                // Only a present value is written, so a null U_POprLine keeps whatever the current
                // row already holds.
                if (routingOperationRelations.U_POprLine.HasValue)
                {
                    udo.RoutingOperationRelations.U_POprLine = routingOperationRelations.U_POprLine.Value;
                }
                // Runs after the fixed fields, so anything it writes to the same row takes effect
                // last.
                UDFsToUdo(udo.RoutingOperationRelations, routingOperationRelations, true);
            });
            // Each resource item is handled completely, its row and then its property rows, before
            // the next one starts, because the property step depends on which resource row is
            // current.
            udoChild.RoutingOperationResources?.ForEach(routingOperationResources =>
            {
                // Same reuse-or-append step as for relations; the resource row must stay current
                // until its property rows are done, because the deletion match and the property
                // keys below both read from it.
                udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                if (((IAdvancedUDOChildBean)udo.RoutingOperationResources).IsRowFilled())
                {
                    udo.RoutingOperationResources.Add();
                    udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                }
                // The two operation codes always come from the parent operation and overwrite any
                // value already on the row, so every resource row written here carries its
                // parent's codes.
                udo.RoutingOperationResources.U_RtgOprCode = udoChild.U_RtgOprCode;
                udo.RoutingOperationResources.U_OprCode = udoChild.U_OprCode;
                // Reference fields are guarded with a null check and value fields with HasValue;
                // either way an absent source value skips the assignment.
                if (routingOperationResources.U_RscCode != null)
                {
                    udo.RoutingOperationResources.U_RscCode = routingOperationResources.U_RscCode;
                }
                if (routingOperationResources.U_QueueTime.HasValue)
                {
                    // The time and cost values are cast explicitly to double before assignment.
                    // The same cast is used for every queue, setup, run, stock, cycle capacity and
                    // actual field below, while rates, counts and codes are assigned without a
                    // cast.
                    udo.RoutingOperationResources.U_QueueTime = (double)routingOperationResources.U_QueueTime.Value;
                }
                if (routingOperationResources.U_QTimeCost.HasValue)
                {
                    udo.RoutingOperationResources.U_QTimeCost = (double)routingOperationResources.U_QTimeCost.Value;
                }
                if (routingOperationResources.U_QFixedCost.HasValue)
                {
                    udo.RoutingOperationResources.U_QFixedCost = (double)routingOperationResources.U_QFixedCost.Value;
                }
                if (routingOperationResources.U_QVariableCost.HasValue)
                {
                    udo.RoutingOperationResources.U_QVariableCost = (double)routingOperationResources.U_QVariableCost.Value;
                }
                if (routingOperationResources.U_SetupTime.HasValue)
                {
                    udo.RoutingOperationResources.U_SetupTime = (double)routingOperationResources.U_SetupTime.Value;
                }
                if (routingOperationResources.U_STimeCost.HasValue)
                {
                    udo.RoutingOperationResources.U_STimeCost = (double)routingOperationResources.U_STimeCost.Value;
                }
                if (routingOperationResources.U_SFixedCost.HasValue)
                {
                    udo.RoutingOperationResources.U_SFixedCost = (double)routingOperationResources.U_SFixedCost.Value;
                }
                if (routingOperationResources.U_SVariableCost.HasValue)
                {
                    udo.RoutingOperationResources.U_SVariableCost = (double)routingOperationResources.U_SVariableCost.Value;
                }
                if (routingOperationResources.U_RunTime.HasValue)
                {
                    udo.RoutingOperationResources.U_RunTime = (double)routingOperationResources.U_RunTime.Value;
                }
                if (routingOperationResources.U_RTimeCost.HasValue)
                {
                    udo.RoutingOperationResources.U_RTimeCost = (double)routingOperationResources.U_RTimeCost.Value;
                }
                if (routingOperationResources.U_RFixedCost.HasValue)
                {
                    udo.RoutingOperationResources.U_RFixedCost = (double)routingOperationResources.U_RFixedCost.Value;
                }
                if (routingOperationResources.U_RVariableCost.HasValue)
                {
                    udo.RoutingOperationResources.U_RVariableCost = (double)routingOperationResources.U_RVariableCost.Value;
                }
                if (routingOperationResources.U_StockTime.HasValue)
                {
                    udo.RoutingOperationResources.U_StockTime = (double)routingOperationResources.U_StockTime.Value;
                }
                if (routingOperationResources.U_LTimeCost.HasValue)
                {
                    udo.RoutingOperationResources.U_LTimeCost = (double)routingOperationResources.U_LTimeCost.Value;
                }
                if (routingOperationResources.U_LFixedCost.HasValue)
                {
                    udo.RoutingOperationResources.U_LFixedCost = (double)routingOperationResources.U_LFixedCost.Value;
                }
                if (routingOperationResources.U_LVariableCost.HasValue)
                {
                    udo.RoutingOperationResources.U_LVariableCost = (double)routingOperationResources.U_LVariableCost.Value;
                }
                if (routingOperationResources.U_MachineCode != null)
                {
                    udo.RoutingOperationResources.U_MachineCode = routingOperationResources.U_MachineCode;
                }
                if (routingOperationResources.U_MachineLineNum.HasValue)
                {
                    udo.RoutingOperationResources.U_MachineLineNum = routingOperationResources.U_MachineLineNum.Value;
                }
                // Rates are assigned as they come, with no cast, unlike the time and cost fields
                // above.
                if (routingOperationResources.U_RunRate.HasValue)
                {
                    udo.RoutingOperationResources.U_RunRate = routingOperationResources.U_RunRate.Value;
                }
                if (routingOperationResources.U_StockRate.HasValue)
                {
                    udo.RoutingOperationResources.U_StockRate = routingOperationResources.U_StockRate.Value;
                }
                if (routingOperationResources.U_SetupRate.HasValue)
                {
                    udo.RoutingOperationResources.U_SetupRate = routingOperationResources.U_SetupRate.Value;
                }
                if (routingOperationResources.U_QueueRate.HasValue)
                {
                    udo.RoutingOperationResources.U_QueueRate = routingOperationResources.U_QueueRate.Value;
                }
                if (routingOperationResources.U_Remarks != null)
                {
                    udo.RoutingOperationResources.U_Remarks = routingOperationResources.U_Remarks;
                }
                if (routingOperationResources.U_HasCycles.HasValue)
                {
                    udo.RoutingOperationResources.U_HasCycles = routingOperationResources.U_HasCycles.Value;
                }
                if (routingOperationResources.U_CycleCap.HasValue)
                {
                    udo.RoutingOperationResources.U_CycleCap = (double)routingOperationResources.U_CycleCap.Value;
                }
                if (routingOperationResources.U_NrOfResources.HasValue)
                {
                    udo.RoutingOperationResources.U_NrOfResources = routingOperationResources.U_NrOfResources.Value;
                }
                if (routingOperationResources.U_IssueType.HasValue)
                {
                    udo.RoutingOperationResources.U_IssueType = routingOperationResources.U_IssueType.Value;
                }
                if (routingOperationResources.U_Project != null)
                {
                    udo.RoutingOperationResources.U_Project = routingOperationResources.U_Project;
                }
                if (routingOperationResources.U_OcrCode != null)
                {
                    udo.RoutingOperationResources.U_OcrCode = routingOperationResources.U_OcrCode;
                }
                if (routingOperationResources.U_OcrCode2 != null)
                {
                    udo.RoutingOperationResources.U_OcrCode2 = routingOperationResources.U_OcrCode2;
                }
                if (routingOperationResources.U_OcrCode3 != null)
                {
                    udo.RoutingOperationResources.U_OcrCode3 = routingOperationResources.U_OcrCode3;
                }
                if (routingOperationResources.U_OcrCode4 != null)
                {
                    udo.RoutingOperationResources.U_OcrCode4 = routingOperationResources.U_OcrCode4;
                }
                if (routingOperationResources.U_OcrCode5 != null)
                {
                    udo.RoutingOperationResources.U_OcrCode5 = routingOperationResources.U_OcrCode5;
                }
                if (routingOperationResources.U_Freeze.HasValue)
                {
                    udo.RoutingOperationResources.U_Freeze = routingOperationResources.U_Freeze.Value;
                }
                if (routingOperationResources.U_ActRun.HasValue)
                {
                    udo.RoutingOperationResources.U_ActRun = (double)routingOperationResources.U_ActRun.Value;
                }
                if (routingOperationResources.U_ActSetup.HasValue)
                {
                    udo.RoutingOperationResources.U_ActSetup = (double)routingOperationResources.U_ActSetup.Value;
                }
                if (routingOperationResources.U_ActQueue.HasValue)
                {
                    udo.RoutingOperationResources.U_ActQueue = (double)routingOperationResources.U_ActQueue.Value;
                }
                if (routingOperationResources.U_ActStock.HasValue)
                {
                    udo.RoutingOperationResources.U_ActStock = (double)routingOperationResources.U_ActStock.Value;
                }
                if (routingOperationResources.U_ActCost.HasValue)
                {
                    udo.RoutingOperationResources.U_ActCost = (double)routingOperationResources.U_ActCost.Value;
                }
                // Called after all typed fields and before the property rows, so it works on the
                // resource row while that row is still current.
                UDFsToUdo(udo.RoutingOperationResources, routingOperationResources, true);
                // A null property list is replaced by an empty one on the incoming model itself,
                // so the ForEach below can run. With an empty list the matching rows are still
                // deleted unless WithDefauls is true, so the resource ends up with no matching
                // property rows.
                if (routingOperationResources.RoutingOperationResourceProperties == null)
                {
                    routingOperationResources.RoutingOperationResourceProperties = new System.Collections.Generic.List<ManufacturingOrderRoutingOperationResourceProperties>();
                }
                // Picks out the property rows that belong to the resource row just written,
                // matched on U_RtgCode, U_RtgOprCode, U_OprCode and the resource line. U_RtgCode is not assigned
                // above, so the match uses whatever value the row already holds. The query is
                // deferred, so it runs only when the loop below enumerates it. OrderByDescending
                // reads the whole source before it yields anything, so every index is taken before
                // the first row is deleted.
                var trueChildsToDel = ((IAdvancedUDOChildBean)udo.RoutingOperationResourceProperties).IMasterBean.Childs.Where(childBean => (childBean as IManufacturingOrderRoutingOperationResourceProperties).U_RtgCode == udo.RoutingOperationResources.U_RtgCode &&
                    (childBean as IManufacturingOrderRoutingOperationResourceProperties).U_RtgOprCode == udo.RoutingOperationResources.U_RtgOprCode && (childBean as IManufacturingOrderRoutingOperationResourceProperties).U_OprCode == udo.RoutingOperationResources.U_OprCode
                    && (childBean as IManufacturingOrderRoutingOperationResourceProperties).U_RtOpRscCode == udo.RoutingOperationResources.U_RtgOprRscCode)
                        .Select(childBean => ((IAdvancedUDOChildBean)udo.RoutingOperationResourceProperties).IMasterBean.Childs.IndexOf(childBean)).OrderByDescending(x => x);
                // An empty WithDefauls counts as false. When it is true, the existing matching
                // property rows are kept and the incoming ones are appended after them.
                if (!routingOperationResources.WithDefauls.GetValueOrDefault())
                {
                    // Indices are removed from highest to lowest, so each deletion leaves the
                    // positions still to be deleted unchanged. Example: matches at 2 and 5 are
                    // deleted as 5 then 2. In ascending order, removing 2 would shift the old row
                    // 5 to position 4, and the second call would hit the wrong row.
                    foreach (var itemToDel in trueChildsToDel)
                    {
                        udo.RoutingOperationResourceProperties.DelRowAtPos(itemToDel);
                    }
                }
                // Appends the incoming property rows for this resource. It runs only after the
                // deletions, so the new rows are never matched and removed by the query above.
                routingOperationResources.RoutingOperationResourceProperties.ForEach(routingOperationResourceProperties =>
                {
                    // Same reuse-or-append step, now applied to the property collection after any
                    // deletions.
                    udo.RoutingOperationResourceProperties.SetCurrentLine(udo.RoutingOperationResourceProperties.Count - 1);
                    if (((IAdvancedUDOChildBean)udo.RoutingOperationResourceProperties).IsRowFilled())
                    {
                        udo.RoutingOperationResourceProperties.Add();
                        udo.RoutingOperationResourceProperties.SetCurrentLine(udo.RoutingOperationResourceProperties.Count - 1);
                    }
                    // Keys are taken from the resource row just written, which is still current,
                    // so each property row carries the same routing-operation and operation codes
                    // as its resource.
                    udo.RoutingOperationResourceProperties.U_RtgOprCode = udo.RoutingOperationResources.U_RtgOprCode;
                    udo.RoutingOperationResourceProperties.U_OprCode = udo.RoutingOperationResources.U_OprCode;
                    // The resource link code is not taken from the resource row; it is written
                    // only when the source item supplies it, and otherwise the row keeps its
                    // existing value.
                    if (routingOperationResourceProperties.U_RtOpRscCode.HasValue)
                    {
                        udo.RoutingOperationResourceProperties.U_RtOpRscCode = routingOperationResourceProperties.U_RtOpRscCode.Value;
                    }
                    if (routingOperationResourceProperties.U_PrpCode != null)
                    {
                        udo.RoutingOperationResourceProperties.U_PrpCode = routingOperationResourceProperties.U_PrpCode;
                    }
                    if (routingOperationResourceProperties.U_PrpConType.HasValue)
                    {
                        udo.RoutingOperationResourceProperties.U_PrpConType = routingOperationResourceProperties.U_PrpConType.Value;
                    }
                    if (routingOperationResourceProperties.U_PrpConValue.HasValue)
                    {
                        udo.RoutingOperationResourceProperties.U_PrpConValue = (double)routingOperationResourceProperties.U_PrpConValue.Value;
                    }
                    if (routingOperationResourceProperties.U_PrpConValueTo.HasValue)
                    {
                        udo.RoutingOperationResourceProperties.U_PrpConValueTo = (double)routingOperationResourceProperties.U_PrpConValueTo.Value;
                    }
                    if (routingOperationResourceProperties.U_UnitOfMeasure != null)
                    {
                        udo.RoutingOperationResourceProperties.U_UnitOfMeasure = routingOperationResourceProperties.U_UnitOfMeasure;
                    }
                    if (routingOperationResourceProperties.U_WordCode != null)
                    {
                        udo.RoutingOperationResourceProperties.U_WordCode = routingOperationResourceProperties.U_WordCode;
                    }
                    if (routingOperationResourceProperties.U_Remarks != null)
                    {
                        udo.RoutingOperationResourceProperties.U_Remarks = routingOperationResourceProperties.U_Remarks;
                    }
                    // The UDF copy for each property row runs last, after its typed fields.
                    UDFsToUdo(udo.RoutingOperationResourceProperties, routingOperationResourceProperties, true);
                });
            });
            // Input/output rows follow the same steps as resources: reuse-or-append, copy fields,
            // then replace or extend their property rows.
            udoChild.RoutingOperationInputOutput?.ForEach(routingOperationInputOutput =>
            {
                udo.RoutingOperationInputOutput.SetCurrentLine(udo.RoutingOperationInputOutput.Count - 1);
                if (((IAdvancedUDOChildBean)udo.RoutingOperationInputOutput).IsRowFilled())
                {
                    udo.RoutingOperationInputOutput.Add();
                    udo.RoutingOperationInputOutput.SetCurrentLine(udo.RoutingOperationInputOutput.Count - 1);
                }
                // These four fields are set by name through the indexer, with no HasValue or null
                // check, so the source value is assigned whatever it is; U_RtgCode comes from the
                // parent operation and the other three from the item.
                udo.RoutingOperationInputOutput["U_RtgCode"] = udoChild.U_RtgCode;
                udo.RoutingOperationInputOutput["U_MorCode"] = routingOperationInputOutput.U_MorCode;
                udo.RoutingOperationInputOutput["U_RevCode"] = routingOperationInputOutput.U_RevCode;
                udo.RoutingOperationInputOutput["U_LineNum"] = routingOperationInputOutput.U_LineNum;
                // The operation codes are copied from the parent unconditionally, as for resource
                // rows.
                udo.RoutingOperationInputOutput.U_RtgOprCode = udoChild.U_RtgOprCode;
                udo.RoutingOperationInputOutput.U_OprCode = udoChild.U_OprCode;
                // U_IOOprCode is written only when present, yet it is one of the keys that select
                // property rows for deletion below, so an absent value leaves the match on
                // whatever the row already holds.
                if (routingOperationInputOutput.U_IOOprCode.HasValue)
                {
                    udo.RoutingOperationInputOutput.U_IOOprCode = routingOperationInputOutput.U_IOOprCode.Value;
                }
                if (routingOperationInputOutput.U_ItemCode != null)
                {
                    udo.RoutingOperationInputOutput.U_ItemCode = routingOperationInputOutput.U_ItemCode;
                }
                if (routingOperationInputOutput.U_Direction.HasValue)
                {
                    udo.RoutingOperationInputOutput.U_Direction = routingOperationInputOutput.U_Direction.Value;
                }
                if (routingOperationInputOutput.U_ItemType.HasValue)
                {
                    udo.RoutingOperationInputOutput.U_ItemType = routingOperationInputOutput.U_ItemType.Value;
                }
                if (routingOperationInputOutput.U_BaseLine.HasValue)
                {
                    udo.RoutingOperationInputOutput.U_BaseLine = routingOperationInputOutput.U_BaseLine.Value;
                }
                if (routingOperationInputOutput.U_InTimeCalc.HasValue)
                {
                    udo.RoutingOperationInputOutput.U_InTimeCalc = routingOperationInputOutput.U_InTimeCalc.Value;
                }
                if (routingOperationInputOutput.U_Quantity.HasValue)
                {
                    udo.RoutingOperationInputOutput.U_Quantity = (double)routingOperationInputOutput.U_Quantity.Value;
                }
                if (routingOperationInputOutput.U_Ratio.HasValue)
                {
                    udo.RoutingOperationInputOutput.U_Ratio = (double)routingOperationInputOutput.U_Ratio.Value;
                }
                // Runs after the typed fields and before the property rows, while the input/output
                // row is still current.
                UDFsToUdo(udo.RoutingOperationInputOutput, routingOperationInputOutput, true);
                // As for resources, a null property list becomes an empty list on the incoming
                // model, which still allows matching rows to be deleted.
                if (routingOperationInputOutput.RoutingOperationInputOutputProperties == null)
                {
                    routingOperationInputOutput.RoutingOperationInputOutputProperties = new System.Collections.Generic.List<ManufacturingOrderRoutingOperationInputOutputProperties>();
                }
                // Selects existing property rows by U_RtgCode, U_RtgOprCode, U_OprCode and
                // U_IOOprCode read from the current input/output row. Like the resource query it
                // is deferred and sorted in descending order, and it is read in full before the
                // first deletion.
                var trueChildsToDel = ((IAdvancedUDOChildBean)udo.RoutingOperationInputOutputProperties).IMasterBean.Childs.Where(childBean => (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_RtgCode == udo.RoutingOperationInputOutput.U_RtgCode &&
                    (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_RtgOprCode == udo.RoutingOperationInputOutput.U_RtgOprCode && (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_OprCode == udo.RoutingOperationInputOutput.U_OprCode && (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_IOOprCode == udo.RoutingOperationInputOutput.U_IOOprCode)
                        .Select(childBean => ((IAdvancedUDOChildBean)udo.RoutingOperationInputOutputProperties).IMasterBean.Childs.IndexOf(childBean)).OrderByDescending(x => x);
                // Same rule as for resources: an empty WithDefauls counts as false, and true keeps
                // the existing matching rows.
                if (!routingOperationInputOutput.WithDefauls.GetValueOrDefault())
                {
                    // Descending indices keep the positions still to be deleted valid as rows are
                    // removed.
                    foreach (var itemToDel in trueChildsToDel)
                    {
                        udo.RoutingOperationInputOutputProperties.DelRowAtPos(itemToDel);
                    }
                }
                // New property rows are appended after the deletions, so they are never picked up
                // by the query.
                routingOperationInputOutput.RoutingOperationInputOutputProperties.ForEach(routingOperationInputOutputProperties =>
                {
                    udo.RoutingOperationInputOutputProperties.SetCurrentLine(udo.RoutingOperationInputOutputProperties.Count - 1);
                    if (((IAdvancedUDOChildBean)udo.RoutingOperationInputOutputProperties).IsRowFilled())
                    {
                        udo.RoutingOperationInputOutputProperties.Add();
                        udo.RoutingOperationInputOutputProperties.SetCurrentLine(udo.RoutingOperationInputOutputProperties.Count - 1);
                    }
                    // Same name-indexed fields as on the parent row: U_RtgCode is read back from
                    // the current input/output row, while the other three come from the property
                    // item.
                    udo.RoutingOperationInputOutputProperties["U_RtgCode"] = udo.RoutingOperationInputOutput.U_RtgCode;
                    udo.RoutingOperationInputOutputProperties["U_MorCode"] = routingOperationInputOutputProperties.U_MorCode;
                    udo.RoutingOperationInputOutputProperties["U_RevCode"] = routingOperationInputOutputProperties.U_RevCode;
                    udo.RoutingOperationInputOutputProperties["U_LineNum"] = routingOperationInputOutputProperties.U_LineNum;
                    udo.RoutingOperationInputOutputProperties.U_RtgOprCode = udo.RoutingOperationInputOutput.U_RtgOprCode;
                    udo.RoutingOperationInputOutputProperties.U_OprCode = udo.RoutingOperationInputOutput.U_OprCode;
                    // U_IOOprCode is copied from the parent row without a check, so every new
                    // property row carries the same key the deletion matched on.
                    udo.RoutingOperationInputOutputProperties.U_IOOprCode = udo.RoutingOperationInputOutput.U_IOOprCode;
                    if (routingOperationInputOutputProperties.U_PrpCode != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_PrpCode = routingOperationInputOutputProperties.U_PrpCode;
                    }
                    if (routingOperationInputOutputProperties.U_PrpConType.HasValue)
                    {
                        udo.RoutingOperationInputOutputProperties.U_PrpConType = routingOperationInputOutputProperties.U_PrpConType.Value;
                    }
                    if (routingOperationInputOutputProperties.U_PrpConValue.HasValue)
                    {
                        udo.RoutingOperationInputOutputProperties.U_PrpConValue = (double)routingOperationInputOutputProperties.U_PrpConValue.Value;
                    }
                    if (routingOperationInputOutputProperties.U_PrpConValueTo.HasValue)
                    {
                        udo.RoutingOperationInputOutputProperties.U_PrpConValueTo = (double)routingOperationInputOutputProperties.U_PrpConValueTo.Value;
                    }
                    if (routingOperationInputOutputProperties.U_UnitOfMeasure != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_UnitOfMeasure = routingOperationInputOutputProperties.U_UnitOfMeasure;
                    }
                    if (routingOperationInputOutputProperties.U_WordCode != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_WordCode = routingOperationInputOutputProperties.U_WordCode;
                    }
                    if (routingOperationInputOutputProperties.U_Remarks != null)
                    {
                        udo.RoutingOperationInputOutputProperties.U_Remarks = routingOperationInputOutputProperties.U_Remarks;
                    }
                    // UDF values are copied after the typed fields of each property row.
                    UDFsToUdo(udo.RoutingOperationInputOutputProperties, routingOperationInputOutputProperties, true);
                });
            });
        }
    }
}
