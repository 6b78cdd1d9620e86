/*
 * Copies one routing of a bill of materials into this manufacturing order's routing child rows. It
 * copies operations, operation relations, operation properties, resources with their properties,
 * inputs/outputs and input/output properties, in that order. The operations pass runs first
 * because it fills two maps that every later pass reads to rewrite references:
 * `routingsOperationCodeList` (BOM operation line number to new order line number) and
 * `routingCustomOperationCodeMapping` (BOM routing operation code to a newly generated code). Each
 * child row follows the same pattern: set its fields on the collection's current row, copy
 * matching UDFs, then call `Add`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.Translations;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder
    {
private void CopyRoutingOperationsChild(IBillOfMaterial bom, string routingCode)
        {
            // Flags the order as being changed by this code for the whole copy. The `finally`
            // block resets it even when a validation or lookup throws partway through.
            ChangingFromUdo = true;

            try
            {
                // Fails with a `UDOException` when the BOM has no routing header with the
                // requested code, so nothing is copied for an unknown routing.
                if (bom.Routings.Where(b => b.U_RtgCode == routingCode).Count() == 0)
                    throw new UDOException(Translation.GetTranslatedMessage("MOR_Can_Find_Routing"), "Manufacturing Order");
                // The active-routing check is skipped when `copy` is set. The error message names
                // `routingCode`, while the check itself passes the order's own `U_RtgCode`.
                if (!(ItemUtils.Technology.IsRoutingActive(Token, U_RtgCode)) && !copy)
                    throw new UDOException(Translation.GetTranslatedMessage("MOR_ROUTINGISNOTACTIVE", routingCode), UDOCode);

                routingOperationCode = RoutingOperations.Where(x => x.U_Status == PFOperationStatus.Closed).Select(y => y.U_LineNum).DefaultIfEmpty().Max();
                previousOperationsSequenceNumber = routingOperationCode =  RoutingOperations.Where(x => x.U_Status != PFOperationStatus.Closed).Select(y => y.U_LineNum).DefaultIfEmpty().Max();
                // Sorting by `U_OprSequence` adds operations in routing order. An overlay target
                // must therefore already be copied, and mapped, before any operation that refers
                // to it.
                var mappedOperationCodeList = bom.RoutingOperations.Where(x => x.U_RtgCode == routingCode).OrderBy(o => o.U_OprSequence);
                
                // Maps each BOM operation line number to the line number the copied operation
                // receives on the order. Relations and overlay ids are translated through it. A
                // duplicate BOM line number would make `Add` throw.
                var routingsOperationCodeList = new Dictionary<int, int>();
                foreach (var operation in mappedOperationCodeList)
                {
                        // Operations without an operation code are skipped entirely. They get no
                        // entry in either map, so later rows that refer to them fail their map
                        // lookups.
                        if (!string.IsNullOrEmpty(operation.U_OprCode))
                        {
                            ((ManufacturingOrderRoutingOperations)RoutingOperations).RaiseEvents = false;
                            // Events are switched off only around this assignment, so setting the
                            // operation code does not run the child's event handling. The line
                            // number read next is the current new row's.
                            RoutingOperations.U_OprCode = operation.U_OprCode;
                            ((ManufacturingOrderRoutingOperations)RoutingOperations).RaiseEvents = true;
                            routingsOperationCodeList.Add(operation.U_LineNum, RoutingOperations.U_LineNum);

                            RoutingOperations.U_OprOverlayCode = operation.U_OprOverlayCode;
                            RoutingOperations.U_OprOverlayId = operation.U_OprOverlayId == 0 ? 0 : routingsOperationCodeList[operation.U_OprOverlayId];
                            RoutingOperations.U_OprOverlayQty = operation.U_OprOverlayQty;
                            RoutingOperations.U_IgnoreYield = operation.U_IgnoreYield;
                            RoutingOperations.U_TestProtocolNo = operation.U_TestProtocolNo;
                            RoutingOperations.U_QCActive = operation.U_QCActive;
                            RoutingOperations.U_Rounding = operation.U_Rounding;
                            RoutingOperations.U_ForceExecOrder = operation.U_ForceExecOrder;
                            // The new operation gets a sequence number computed on the order
                            // rather than the BOM's `U_OprSequence`. The value is also stored as
                            // the previous number for the next operation.
                            var currentOperationSequenceNumber = GetOperationsSequenceNumber();

                            RoutingOperations.U_OprSequence = currentOperationSequenceNumber;
                            previousOperationsSequenceNumber = currentOperationSequenceNumber;

                            RoutingOperations.U_Remarks = operation.U_Remarks;
                            // `U_BaseLine` keeps the BOM line number the operation came from. The
                            // status is forced to `NotStarted` whatever the source row held.
                            RoutingOperations.U_BaseLine = operation.U_LineNum;
                            RoutingOperations.U_Status = PFOperationStatus.NotStarted;
                            ((ManufacturingOrderRoutingOperations)RoutingOperations).U_HasRelations = operation.U_HasRelations;
                            RoutingOperations.U_RelationType = operation.U_RelationType;
                            // The row is marked as phantom origin, and the `Base*` fields and
                            // `PhantomBomCode` record which BOM item, revision, routing and
                            // operation it was copied from.
                            RoutingOperations.U_Origin = ItemOriginType.Phantom;
                            ((ManufacturingOrderRoutingOperations)RoutingOperations).U_BaseMorCode = bom.U_ItemCode;
                            ((ManufacturingOrderRoutingOperations)RoutingOperations).U_BaseRevCode = bom.U_Revision;
                            ((ManufacturingOrderRoutingOperations)RoutingOperations).U_BaseRtgOprCode = operation.U_RtgOprCode;
                            ((ManufacturingOrderRoutingOperations)RoutingOperations).U_BaseRtgCode = operation.U_RtgCode;
                            ((ManufacturingOrderRoutingOperations)RoutingOperations).PhantomBomCode = bom.Code;
                            // Each copied operation gets a generated routing operation code. The
                            // BOM code to new code pair is stored so properties, resources and
                            // input/output rows can point at the new operation. A BOM operation
                            // code seen twice makes `Add` throw.
                            var customOperationCode = GetCustomRoutingOperationCode();
                            routingCustomOperationCodeMapping.Add(operation.U_RtgOprCode, customOperationCode);
                            RoutingOperations.U_RtgOprCode = customOperationCode;
                            // UDFs are copied by name from the source row.
                            var udfNames = operation.UDFItems.getUDFNames();

                            for (var i = 0; i < udfNames.Length; i++)
                            {
                                var udfName = udfNames[i];
                                try
                                {
                                    // A UDF is copied only when both sides report the same value
                                    // type and the source value is non-null with a non-empty
                                    // string form. Any exception while reading or writing one UDF
                                    // is swallowed, and only that field is skipped.
                                    if ((RoutingOperations.UDFItems.Item(udfName).GetValueType() == operation.UDFItems.Item(udfName).GetValueType())
                                          && (operation.UDFItems.Item(udfName).Value != null))
                                        if (!string.IsNullOrEmpty(operation.UDFItems.Item(udfName).Value.ToString()))
                                            RoutingOperations.UDFItems.Item(udfName).Value = operation.UDFItems.Item(udfName).Value;
                                }
                                catch { }
                            }

                            // Commits the operation row built from all values set above. The
                            // optional phantom input below refers to this operation through its
                            // new code.
                            RoutingOperations.Add();
                            // When the BOM operation binds its phantom and no BOM input/output row
                            // already uses this operation code, an input row is generated. It
                            // feeds the order's phantom line for this BOM item into the operation.
                            if (operation.U_BindPhantom == YesNoType.Yes && bom.RoutingsOperationInputOutput.Any(y => y.U_OprCode == operation.U_OprCode) == false)
                            {
                                // `First` throws if the order has no phantom line with the BOM's
                                // item code.
                                var phantom = Phantoms.First(x => x.U_ItemCode == bom.U_ItemCode);
                                RoutingOperationInputOutput.U_BaseLine = phantom.U_LineNum;
                                RoutingOperationInputOutput.U_Direction = ItemDirection.In;
                                // `U_IOOprCode` is set to the new input/output row's own line
                                // number. The ratio is fixed at 1, and the phantom quantity is
                                // counted in time calculation.
                                RoutingOperationInputOutput.U_IOOprCode = RoutingOperationInputOutput.U_LineNum;
                                RoutingOperationInputOutput.U_Quantity = phantom.U_Quantity;
                                RoutingOperationInputOutput.U_Ratio = 1;
                                RoutingOperationInputOutput.U_ItemCode = phantom.U_ItemCode;
                                RoutingOperationInputOutput.U_ItemType = ManufacturingComponentType.Phantom;
                                RoutingOperationInputOutput.U_OprCode = operation.U_OprCode;
                                RoutingOperationInputOutput.U_RtgOprCode = customOperationCode;
                                RoutingOperationInputOutput.U_InTimeCalc = YesNoType.Yes;
                                RoutingOperationInputOutput.Add();
                            }


                        }
                   
                }

                // Relations are copied only for operations that were actually copied.
                foreach (var baseLine in routingsOperationCodeList.Keys)
                {
                    // Both ends are translated through the line map. A predecessor operation that
                    // was not copied makes the indexer throw.
                    foreach (var operationRel in bom.RoutingsOperationRelation.Where(x => x.U_BaseLine == baseLine))
                    {
                        RoutingOperationRelations.U_BaseLine = routingsOperationCodeList[baseLine];
                        RoutingOperationRelations.U_POprLine = routingsOperationCodeList[operationRel.U_POprLine];
                        RoutingOperationRelations.Add();
                    }
                }

                // Operation properties of the chosen routing are copied, with the operation
                // reference rewritten through the code map.
                foreach (var operationProperitie in bom.RoutingOperationProperties.Where(x => x.U_RtgCode == routingCode))
                {
                    RoutingOperationProperties.U_OprCode = operationProperitie.U_OprCode;
                    RoutingOperationProperties.U_PrpCode = operationProperitie.U_PrpCode;
                    RoutingOperationProperties.U_PrpConType = operationProperitie.U_PrpConType;
                    RoutingOperationProperties.U_PrpConValue = operationProperitie.U_PrpConValue;
                    RoutingOperationProperties.U_PrpConValueTo = operationProperitie.U_PrpConValueTo;
                    // Throws `KeyNotFoundException` if the property belongs to an operation that
                    // was skipped.
                    RoutingOperationProperties.U_RtgOprCode = routingCustomOperationCodeMapping[operationProperitie.U_RtgOprCode];
                    RoutingOperationProperties.U_UnitOfMeasure = operationProperitie.U_UnitOfMeasure;
                    RoutingOperationProperties.U_WordCode = operationProperitie.U_WordCode;
                    RoutingOperationProperties.U_Remarks = operationProperitie.U_Remarks;
                    var udfNames = operationProperitie.UDFItems.getUDFNames();

                    for (var i = 0; i < udfNames.Length; i++)
                    {
                        var udfName = udfNames[i];
                        try
                        {
                            if ((RoutingOperationProperties.UDFItems.Item(udfName).GetValueType() == operationProperitie.UDFItems.Item(udfName).GetValueType())
                    && (operationProperitie.UDFItems.Item(udfName).Value != null))
                                if (!string.IsNullOrEmpty(operationProperitie.UDFItems.Item(udfName).Value.ToString()))
                                    RoutingOperationProperties.UDFItems.Item(udfName).Value = operationProperitie.UDFItems.Item(udfName).Value;
                        }
                        catch { }
                    }

                    RoutingOperationProperties.Add();
                }

                // Copies each resource of the chosen routing. Times, rates and dimensions come
                // from the BOM row, while the cost fields come from the resource's current
                // costing.
                foreach (var operres in bom.RoutingOperationResources.Where(x => x.U_RtgCode == routingCode))
                {
                    RoutingOperationResources.U_OprCode = operres.U_OprCode;
                    RoutingOperationResources.U_Remarks = operres.U_Remarks;
                    ((ManufacturingOrderRoutingOperationResources)RoutingOperationResources).RaiseEvents = false;
                    // Events are switched off while the resource code is set and its costing is
                    // fetched, then switched back on before the remaining fields are assigned.
                    RoutingOperationResources.U_RscCode = operres.U_RscCode;
                    var resourceCosting = DataProvider.GetRscCost(operres.U_RscCode);
                    ((ManufacturingOrderRoutingOperationResources)RoutingOperationResources).RaiseEvents = true;
                    RoutingOperationResources.U_RtgOprCode = routingCustomOperationCodeMapping[operres.U_RtgOprCode];
                    ((ManufacturingOrderRoutingOperationResources)RoutingOperationResources).U_RtgOprRscCode = operres.U_RtgOprRscCode;
                    RoutingOperationResources.U_QueueRate = operres.U_QueueRate;
                    RoutingOperationResources.U_QueueTime = operres.U_QueueTime;
                    // Each of the four cost groups (queue, setup, run, stock) takes `HourRate`,
                    // `FixedCost` and `VariableCost` from the costing returned above, not from the
                    // BOM row.
                    RoutingOperationResources.U_QTimeCost = resourceCosting.QueueCost.HourRate;
                    RoutingOperationResources.U_QFixedCost = resourceCosting.QueueCost.FixedCost;
                    RoutingOperationResources.U_QVariableCost = resourceCosting.QueueCost.VariableCost;
                    RoutingOperationResources.U_SetupRate = operres.U_SetupRate;
                    RoutingOperationResources.U_SetupTime = operres.U_SetupTime;
                    RoutingOperationResources.U_STimeCost = resourceCosting.SetupCost.HourRate;
                    RoutingOperationResources.U_SFixedCost = resourceCosting.SetupCost.FixedCost;
                    RoutingOperationResources.U_SVariableCost = resourceCosting.SetupCost.VariableCost;
                    RoutingOperationResources.U_RunRate = operres.U_RunRate;
                    RoutingOperationResources.U_RunTime = operres.U_RunTime;
                    RoutingOperationResources.U_RTimeCost = resourceCosting.RunCost.HourRate;
                    RoutingOperationResources.U_RFixedCost = resourceCosting.RunCost.FixedCost;
                    RoutingOperationResources.U_RVariableCost = resourceCosting.RunCost.VariableCost;
                    RoutingOperationResources.U_StockTime = operres.U_StockTime;
                    RoutingOperationResources.U_StockRate = operres.U_StockRate;
                    RoutingOperationResources.U_LTimeCost = resourceCosting.StockCost.HourRate;
                    RoutingOperationResources.U_LFixedCost = resourceCosting.StockCost.FixedCost;
                    RoutingOperationResources.U_LVariableCost = resourceCosting.StockCost.VariableCost;
                    RoutingOperationResources.U_Project = operres.U_Project;
                    RoutingOperationResources.U_OcrCode = operres.U_OcrCode;
                    RoutingOperationResources.U_OcrCode2 = operres.U_OcrCode2;
                    RoutingOperationResources.U_OcrCode3 = operres.U_OcrCode3;
                    RoutingOperationResources.U_OcrCode4 = operres.U_OcrCode4;
                    RoutingOperationResources.U_OcrCode5 = operres.U_OcrCode5;
                    RoutingOperationResources.U_CycleCap = operres.U_CycleCap;
                    RoutingOperationResources.U_HasCycles = operres.U_HasCycles;
                    RoutingOperationResources.U_NrOfResources = operres.U_NrOfResources;
                    ((ManufacturingOrderRoutingOperationResources)RoutingOperationResources).FieldDictionary.SetValueWithoutHandling("U_RscType", operres.U_RscType);
                    RoutingOperationResources.U_MachineCode = operres.U_MachineCode;
                    RoutingOperationResources.U_IssueType = operres.U_IssueType;
                    var udfNames = operres.UDFItems.getUDFNames();

                    for (var i = 0; i < udfNames.Length; i++)
                    {
                        var udfName = udfNames[i];
                        try
                        {
                            // Same UDF rule as for operations: same type, non-null and non-empty
                            // source value, and per-field exceptions ignored.
                            if ((RoutingOperationResources.UDFItems.Item(udfName).GetValueType() == operres.UDFItems.Item(udfName).GetValueType())
                            && (operres.UDFItems.Item(udfName).Value != null))
                                if (!string.IsNullOrEmpty(operres.UDFItems.Item(udfName).Value.ToString()))
                                    RoutingOperationResources.UDFItems.Item(udfName).Value = operres.UDFItems.Item(udfName).Value;
                        }
                        catch { }
                    }

                    // Resource properties are matched by the resource's BOM line number and
                    // operation code rather than by routing code. They are added before the
                    // resource row itself is added.
                    foreach (var resoucesProperitie in bom.RoutingsOperationResourceProperties.Where(x => x.U_RtOpRscCode == operres.U_LineNum && x.U_OprCode == operres.U_OprCode))
                    {
                        RoutingOperationResourceProperties.U_OprCode = resoucesProperitie.U_OprCode;
                        RoutingOperationResourceProperties.U_PrpCode = resoucesProperitie.U_PrpCode;
                        RoutingOperationResourceProperties.U_PrpConType = resoucesProperitie.U_PrpConType;
                        RoutingOperationResourceProperties.U_PrpConValue = resoucesProperitie.U_PrpConValue;
                        RoutingOperationResourceProperties.U_PrpConValueTo = resoucesProperitie.U_PrpConValueTo;
                        // Only the operation reference is rewritten. `U_RtOpRscCode` keeps the BOM
                        // resource line number.
                        RoutingOperationResourceProperties.U_RtgOprCode = routingCustomOperationCodeMapping[resoucesProperitie.U_RtgOprCode];
                        RoutingOperationResourceProperties.U_RtOpRscCode = resoucesProperitie.U_RtOpRscCode;
                        RoutingOperationResourceProperties.U_UnitOfMeasure = resoucesProperitie.U_UnitOfMeasure;
                        RoutingOperationResourceProperties.U_WordCode = resoucesProperitie.U_WordCode;
                        RoutingOperationResourceProperties.U_Remarks = resoucesProperitie.U_Remarks;
                        // Reuses the resource's `udfNames` variable for the property's UDF names.
                        udfNames = resoucesProperitie.UDFItems.getUDFNames();

                        for (var i = 0; i < udfNames.Length; i++)
                        {
                            var udfName = udfNames[i];
                            try
                            {
                                if ((RoutingOperationResourceProperties.UDFItems.Item(udfName).GetValueType() == resoucesProperitie.UDFItems.Item(udfName).GetValueType())
                                && (resoucesProperitie.UDFItems.Item(udfName).Value != null))
                                    if (!string.IsNullOrEmpty(resoucesProperitie.UDFItems.Item(udfName).Value.ToString()))
                                        RoutingOperationResourceProperties.UDFItems.Item(udfName).Value = resoucesProperitie.UDFItems.Item(udfName).Value;
                            }
                            catch { }
                        }

                        // Each property row is committed inside the resource loop.
                        RoutingOperationResourceProperties.Add();
                    }
                    // The resource row is committed after its properties.
                    RoutingOperationResources.Add();
                }

                // Each input/output row must be resolved to a line in the order's items,
                // coproducts, scraps or phantoms with the same item code. If it cannot be
                // resolved, it is skipped with a warning.
                foreach (var inout in bom.RoutingsOperationInputOutput.Where(x => x.U_RtgCode == routingCode))
                {
                    var error = string.Empty;
                    var baseLine = 0;
                    // `itemType` starts as the BOM type but can change to `Phantom` in the item
                    // case below. The BOM row's own type is still used for the switch and for
                    // error messages.
                    var itemType = inout.U_ItemType;
                    switch (inout.U_ItemType)
                    {
                        case ManufacturingComponentType.Item:
                            var item = Items.LastOrDefault(x => x.U_ItemCode == inout.U_ItemCode);
                            if (item != null)
                                baseLine = item.U_LineNum;
                            else
                            {
                                // An item code not found among items is looked up among phantoms.
                                // If found there, the row is written as a phantom input/output.
                                var phantom = Phantoms.LastOrDefault(x => x.U_ItemCode == inout.U_ItemCode);
                                if (phantom != null)
                                {
                                    baseLine = phantom.U_LineNum;
                                    itemType = ManufacturingComponentType.Phantom;
                                }
                                else
                                    error = BuildErrorMessage(inout.U_ItemType, inout.U_ItemCode, inout.U_BaseLine, bom.U_ItemCode);
                            }
                            break;
                        case ManufacturingComponentType.Cooproduct:
                            var coproduct = Coproducts.LastOrDefault(x => x.U_ItemCode == inout.U_ItemCode);
                            if (coproduct != null)
                                baseLine = coproduct.U_LineNum;
                            else
                            {
                                error = BuildErrorMessage(inout.U_ItemType, inout.U_ItemCode, inout.U_BaseLine, bom.U_ItemCode);
                            }
                            break;
                        case ManufacturingComponentType.Scrap:
                            var scrap = Scraps.LastOrDefault(x => x.U_ItemCode == inout.U_ItemCode);
                            if (scrap != null)
                                baseLine = scrap.U_LineNum;
                            else
                            {
                                error = BuildErrorMessage(inout.U_ItemType, inout.U_ItemCode, inout.U_BaseLine, bom.U_ItemCode);
                            }
                            break;
                        case ManufacturingComponentType.Phantom:
                            var phant = Phantoms.LastOrDefault(x => x.U_ItemCode == inout.U_ItemCode);
                            if (phant != null)
                                baseLine = phant.U_LineNum;
                            else
                            {
                                error = BuildErrorMessage(inout.U_ItemType, inout.U_ItemCode, inout.U_BaseLine, bom.U_ItemCode);
                            }
                            break;

                    }

                    if (!string.IsNullOrEmpty(error))
                    {
                        ((SAPbouiCOM.IStatusBar)ConnectionHolder.Application.StatusBar).SetText(error, SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Warning);
                        // The warning is shown on the status bar and registered, and this row is
                        // skipped. The loop continues with the remaining rows.
                        ExceptionHandler.RegisterError(error, true);
                    }
                    else
                    {
                        RoutingOperationInputOutput.U_BaseLine = baseLine;
                        RoutingOperationInputOutput.U_Direction = inout.U_Direction;
                        // Unlike the generated phantom input, `U_IOOprCode` is copied from the BOM
                        // unchanged. Only the operation code is remapped.
                        RoutingOperationInputOutput.U_IOOprCode = inout.U_IOOprCode;
                        RoutingOperationInputOutput.U_Quantity = inout.U_Quantity;
                        RoutingOperationInputOutput.U_Ratio = inout.U_Ratio;
                        RoutingOperationInputOutput.U_ItemCode = inout.U_ItemCode;
                        RoutingOperationInputOutput.U_ItemType = itemType;
                        RoutingOperationInputOutput.U_OprCode = inout.U_OprCode;
                        RoutingOperationInputOutput.U_RtgOprCode = routingCustomOperationCodeMapping[inout.U_RtgOprCode];
                        RoutingOperationInputOutput.U_InTimeCalc = inout.U_InTimeCalc;
                        RoutingOperationInputOutput.Add();
                    }

                }

                // Input/output properties of the chosen routing are copied with the operation
                // reference remapped.
                foreach (var inOutProperties in bom.RoutingsOperationInputOutputProperties.Where(x => x.U_RtgCode == routingCode))
                {
                    RoutingOperationInputOutputProperties.U_IOOprCode = inOutProperties.U_IOOprCode;
                    RoutingOperationInputOutputProperties.U_OprCode = inOutProperties.U_OprCode;
                    ((ChildBeans)RoutingOperationInputOutputProperties).FieldDictionary.SetValueWithoutHandling("U_PrpCode", inOutProperties.U_PrpCode);
                    RoutingOperationInputOutputProperties.U_PrpConType = inOutProperties.U_PrpConType;
                    RoutingOperationInputOutputProperties.U_PrpConValue = inOutProperties.U_PrpConValue;
                    RoutingOperationInputOutputProperties.U_PrpConValueTo = inOutProperties.U_PrpConValueTo;
                    // Throws if the property's operation was not copied.
                    RoutingOperationInputOutputProperties.U_RtgOprCode = routingCustomOperationCodeMapping[inOutProperties.U_RtgOprCode];
                    RoutingOperationInputOutputProperties.U_UnitOfMeasure = inOutProperties.U_UnitOfMeasure;
                    RoutingOperationInputOutputProperties.U_WordCode = inOutProperties.U_WordCode;
                    RoutingOperationInputOutputProperties.U_Remarks = inOutProperties.U_Remarks;
                    var udfNames = inOutProperties.UDFItems.getUDFNames();

                    for (var i = 0; i < udfNames.Length; i++)
                    {
                        var udfName = udfNames[i];
                        try
                        {
                            // Same UDF rule as above.
                            if ((RoutingOperationInputOutputProperties.UDFItems.Item(udfName).GetValueType() == inOutProperties.UDFItems.Item(udfName).GetValueType())
                        && (inOutProperties.UDFItems.Item(udfName).Value != null))
                                if (!string.IsNullOrEmpty(inOutProperties.UDFItems.Item(udfName).Value.ToString()))
                                    RoutingOperationInputOutputProperties.UDFItems.Item(udfName).Value = inOutProperties.UDFItems.Item(udfName).Value;
                        }
                        catch { }
                    }

                    RoutingOperationInputOutputProperties.Add();
                }

                // The code map is emptied once every pass has finished. Otherwise a later call
                // copying the same BOM operation codes would throw on the duplicate keys in `Add`.
                routingCustomOperationCodeMapping.Clear();

            }
            finally
            {
                // Runs on both success and exception, so the change flag never stays set after
                // this method returns.
                ChangingFromUdo = false;
            }
        }
    }
}
