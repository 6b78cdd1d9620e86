/*
 * Converts a bill-of-materials routing between its UDO child bean and the plugin model, in both
 * directions. Reading walks the routing's operation rows with the bean cursor and builds one
 * operation model per row from its user-defined fields. Writing goes from each operation down into
 * six nested row sets: operation properties, input/output, input/output properties, resources,
 * resource properties and relations. Each set follows the same pattern: remove stored rows that
 * belong to the current parent but are absent from the model, then update rows by line number or
 * append new ones. Child rows take their key codes from the parent row written just before them,
 * so the order of the nested steps matters.
 */
using System.Collections.Generic;
using System.Linq;

using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialRoutingSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRouting, IBillOfMaterialRouting>
    {
        /// <summary>
        /// Fills the routing model from the UDO. The base class handles the routing row itself,
        /// then each operation row becomes a new model object. Only user-defined fields pass
        /// through udfRepository here; the properties, inputs, resources and relations under each
        /// operation are not read. The built list always replaces model.RoutingsOperations, so if
        /// the cursor is already at EoF after MoveFirst, the model gets an empty list rather than
        /// null.
        /// </summary>
        protected override void UdfToModel(IBillOfMaterialRouting udo, BillOfMaterialRouting model)
        {
            base.UdfToModel(udo, model);
            var udoOperations = udo.RoutingsOperations;
            // Rewinds the shared cursor so a position left by earlier code cannot make the loop
            // start midway. The loop leaves the cursor at EoF.
            udoOperations.MoveFirst();
            var data = new List<BillOfMaterialRoutingOperations>();
            while (!udoOperations.EoF)
            {
                // A fresh model object per row keeps each row's values separate in the list.
                var modelItem = new BillOfMaterialRoutingOperations();
                // The repository reads whichever row the cursor is on, so this must run before
                // MoveNext advances it.
                udfRepository.UDFsToModel(modelItem, udoOperations);
                data.Add(modelItem);
                udoOperations.MoveNext();
            }
            model.RoutingsOperations = data;
        }

        /// <summary>
        /// Writes the routing model into the UDO. The base class writes the routing row first, then
        /// each operation and its nested sets. Stored operation rows not named in the model are
        /// left in place; only the nested sets under each written operation are pruned. A null
        /// operation list means only the base write happens. Nested lists that are null are
        /// replaced with empty lists on the caller's model object, which also makes the prune step
        /// remove every matching stored row.
        /// </summary>
        protected override void ModelToUdf(BillOfMaterialRouting model, IBillOfMaterialRouting udo, bool newRow = true)
        {
            base.ModelToUdf(model, udo, newRow);
            // For each operation, in this order: locate or create its row, write keys and fields,
            // then properties, inputs/outputs, resources and relations. Each nested step reads the
            // operation row's codes and line number as written here.
            model.RoutingsOperations?.ForEach(routingOperations =>
            {
                // Becomes the row every assignment below writes to, whether it is a new row or an
                // existing one.
                IBillOfMaterialRoutingOperations routingOperationsItem = null;
                // A line number of 0 marks an operation the UDO has not stored yet. Any other
                // number must match a stored operation row.
                if (routingOperations.U_LineNum == 0)
                {
                    // Moves the cursor to the last row. If that row already holds data, a row is
                    // appended and selected; otherwise the empty trailing row is reused. Example:
                    // with three filled rows, Count becomes 4 and the cursor moves to index 3.
                    udo.RoutingsOperations.SetCurrentLine(udo.RoutingsOperations.Count - 1);
                    if ((udo.RoutingsOperations as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperations.Add();
                        udo.RoutingsOperations.SetCurrentLine(udo.RoutingsOperations.Count - 1);
                    }
                    // The child collection itself is the current row, so the assignments below
                    // land on whatever line the cursor was just set to.
                    routingOperationsItem = udo.RoutingsOperations;
                }
                else
                {
                    // The match is on the stored U_LineNum value, not on the row's position in the
                    // collection.
                    routingOperationsItem = udo.RoutingsOperations.FirstOrDefault(childBean => childBean.U_LineNum == routingOperations.U_LineNum) 
                        as IBillOfMaterialRoutingOperations;
                    if (routingOperationsItem == null)
                    {
                        // An unknown line number stops the whole write with a NotFoundException.
                        // Values already assigned earlier in this call stay on the bean.
                        throw new NotFoundException(nameof(IBillOfMaterialRoutingOperations),
                            string.Format("{0}", routingOperations.U_LineNum));
                    }
                }
                // The routing code always comes from the parent UDO and the operation code always
                // from the model, even when the model's code is null. The nested steps below read
                // both back from this row as their keys.
                routingOperationsItem.U_RtgCode = udo.U_RtgCode;
                routingOperationsItem.U_RtgOprCode = routingOperations.U_RtgOprCode;
                // From here on, a field is copied only when the model supplies it. A null
                // reference or an empty nullable leaves the stored value unchanged, so a model
                // cannot clear a field by omitting it.
                if (routingOperations.U_RtgOprType != null)
                {
                    routingOperationsItem.U_RtgOprType = routingOperations.U_RtgOprType;
                }
                if (routingOperations.U_Details != null)
                {
                    routingOperationsItem.U_Details = routingOperations.U_Details;
                }
                if (routingOperations.U_ActVntCode != null)
                {
                    routingOperationsItem.U_ActVntCode = routingOperations.U_ActVntCode;
                }
                if (routingOperations.U_SubNetLevel.HasValue)
                {
                    routingOperationsItem.U_SubNetLevel = routingOperations.U_SubNetLevel.Value;
                }
                if (routingOperations.U_PlWrkCntCode != null)
                {
                    routingOperationsItem.U_PlWrkCntCode = routingOperations.U_PlWrkCntCode;
                }
                if (routingOperations.U_OprCode != null)
                {
                    routingOperationsItem.U_OprCode = routingOperations.U_OprCode;
                }
                if (routingOperations.U_RtgOprLeadTime.HasValue)
                {
                    routingOperationsItem.U_RtgOprLeadTime = routingOperations.U_RtgOprLeadTime.Value;
                }
                if (routingOperations.U_RUnitOfTime.HasValue)
                {
                    routingOperationsItem.U_RUnitOfTime = routingOperations.U_RUnitOfTime.Value;
                }
                if (routingOperations.U_StatusTimeCalc.HasValue)
                {
                    routingOperationsItem.U_StatusTimeCalc = routingOperations.U_StatusTimeCalc.Value;
                }
                if (routingOperations.U_SchedulingType.HasValue)
                {
                    routingOperationsItem.U_SchedulingType = routingOperations.U_SchedulingType.Value;
                }
                if (routingOperations.U_PlWrkCntWeight.HasValue)
                {
                    // Numeric model values are converted to double to fit the UDO field; the same
                    // pattern repeats for the quantity fields below.
                    routingOperationsItem.U_PlWrkCntWeight = (double)routingOperations.U_PlWrkCntWeight.Value;
                }
                if (routingOperations.U_InvntryValue.HasValue)
                {
                    routingOperationsItem.U_InvntryValue = (double)routingOperations.U_InvntryValue.Value;
                }
                if (routingOperations.U_CurrInvVal != null)
                {
                    routingOperationsItem.U_CurrInvVal = routingOperations.U_CurrInvVal;
                }
                if (routingOperations.U_dagyDone.HasValue)
                {
                    routingOperationsItem.U_dagyDone = routingOperations.U_dagyDone.Value;
                }
                if (routingOperations.U_DonUoMTst.HasValue)
                {
                    routingOperationsItem.U_DonUoMTst = routingOperations.U_DonUoMTst.Value;
                }
                if (routingOperations.U_CrtdQty.HasValue)
                {
                    routingOperationsItem.U_CrtdQty = (double)routingOperations.U_CrtdQty.Value;
                }
                if (routingOperations.U_EditQty.HasValue)
                {
                    routingOperationsItem.U_EditQty = (double)routingOperations.U_EditQty.Value;
                }
                if (routingOperations.U_DGBWUoM != null)
                {
                    routingOperationsItem.U_DGBWUoM = routingOperations.U_DGBWUoM;
                }
                if (routingOperations.U_EXCSTDT != null)
                {
                    routingOperationsItem.U_EXCSTDT = routingOperations.U_EXCSTDT;
                }
                // User-defined fields of the operation are copied after the standard fields.
                udfRepository.UDFsToUdo(routingOperationsItem, routingOperations, true);

                // A null list is replaced with an empty one, so the prune below removes every
                // stored property row of this operation, and the ForEach after it adds nothing.
                if (routingOperations.RoutingOperationProperties == null)
                {
                    routingOperations.RoutingOperationProperties = new List<BillOfMaterialRoutingOperationProperties>();
                }
                // Childs of the master bean also holds rows belonging to other routings and
                // operations, which is why the filter below narrows them by both codes.
                var routingOperationPropertiesMasterBean = (udo.RoutingOperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                foreach (var item in routingOperationPropertiesMasterBean.Where(childBean =>
                    (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgCode == udo.U_RtgCode
                    && (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgOprCode == routingOperationsItem.U_RtgOprCode
                    && !routingOperations.RoutingOperationProperties.Any(routingOperationProperties => (childBean as IBillOfMaterialRoutingOperationProperties).U_LineNum == routingOperationProperties.U_LineNum)
                ).Select(childBean => childBean.U_LineNum).OrderByDescending(i => i))
                {
                    // OrderByDescending buffers every match before the first deletion, so removing
                    // rows does not disturb enumeration of Childs. Numbers reach DelRowAtPos
                    // highest first; if a removal shifts later rows, the numbers still waiting
                    // keep pointing at the same rows.
                    udo.RoutingOperationProperties.DelRowAtPos(item);
                }
                // Runs after the prune, so a row appended here cannot be removed by the filter
                // above in the same pass.
                routingOperations.RoutingOperationProperties.ForEach(routingOperationProperties =>
                {
                    IBillOfMaterialRoutingOperationProperties routingOperationPropertiesItem = null;
                    // Same rule as for operations: 0 means append or reuse the empty trailing row,
                    // any other number means update the stored row.
                    if (routingOperationProperties.U_LineNum == 0)
                    {
                        // Reuses the last row when it is empty; otherwise it appends one and moves
                        // the cursor to it.
                        udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                        if ((udo.RoutingOperationProperties as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RoutingOperationProperties.Add();
                            udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                        }
                        routingOperationPropertiesItem = udo.RoutingOperationProperties;
                    }
                    else
                    {
                        // The lookup searches the master bean's Childs rather than the cursor, so
                        // a stored row is found whatever line is current. The match is on line
                        // number alone.
                        routingOperationPropertiesItem = routingOperationPropertiesMasterBean.FirstOrDefault(childBean =>
                            (childBean as IBillOfMaterialRoutingOperationProperties).U_LineNum == routingOperationProperties.U_LineNum)
                            as IBillOfMaterialRoutingOperationProperties;
                        if (routingOperationPropertiesItem == null)
                        {
                            // The exception carries the line number that had no stored row and
                            // aborts the rest of the write.
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationProperties.U_LineNum",
                                string.Format("{0}", routingOperationProperties.U_LineNum));
                        }
                    }
                    // Keys are always copied from the operation row written above, binding the
                    // property row to that operation regardless of the model's own key values.
                    routingOperationPropertiesItem.U_RtgCode = routingOperationsItem.U_RtgCode;
                    routingOperationPropertiesItem.U_RtgOprCode = routingOperationsItem.U_RtgOprCode;
                    // Optional fields are copied only when supplied; the two range values are
                    // converted to double.
                    if (routingOperationProperties.U_OprCode != null)
                    {
                        routingOperationPropertiesItem.U_OprCode = routingOperationProperties.U_OprCode;
                    }
                    if (routingOperationProperties.U_PrpCode != null)
                    {
                        routingOperationPropertiesItem.U_PrpCode = routingOperationProperties.U_PrpCode;
                    }
                    if (routingOperationProperties.U_PrpConType.HasValue)
                    {
                        routingOperationPropertiesItem.U_PrpConType = routingOperationProperties.U_PrpConType.Value;
                    }
                    if (routingOperationProperties.U_PrpConValue.HasValue)
                    {
                        routingOperationPropertiesItem.U_PrpConValue = (double)routingOperationProperties.U_PrpConValue.Value;
                    }
                    if (routingOperationProperties.U_PrpConValueTo.HasValue)
                    {
                        routingOperationPropertiesItem.U_PrpConValueTo = (double)routingOperationProperties.U_PrpConValueTo.Value;
                    }
                    if (routingOperationProperties.U_UnitOfMeasure != null)
                    {
                        routingOperationPropertiesItem.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure;
                    }
                    if (routingOperationProperties.U_WordCode != null)
                    {
                        routingOperationPropertiesItem.U_WordCode = routingOperationProperties.U_WordCode;
                    }
                    if (routingOperationProperties.U_Remarks != null)
                    {
                        routingOperationPropertiesItem.U_Remarks = routingOperationProperties.U_Remarks;
                    }
                    // User-defined fields of the property row are copied last.
                    udfRepository.UDFsToUdo(routingOperationPropertiesItem, routingOperationProperties, true);
                });

                // A null input/output list becomes empty, so every stored input/output row of this
                // operation is pruned.
                if (routingOperations.RoutingsOperationInputOutput == null)
                {
                    routingOperations.RoutingsOperationInputOutput = new List<BillOfMaterialRoutingOperationInputOutput>();
                }
                // Childs again spans the whole master bean, hence the key filter below.
                var routingsOperationInputOutputMasterBean = (udo.RoutingsOperationInputOutput as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Matches by routing, operation and operation code (U_OprCode) taken from the
                // operation row. Unlike the property prune above, a matching row is also removed
                // when it is not filled, even if the model names its line number. This clears
                // empty rows before new ones are appended.
                foreach (var item in routingsOperationInputOutputMasterBean.Where(childBean =>
                    (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgCode == routingOperationsItem.U_RtgCode
                    && (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgOprCode == routingOperationsItem.U_RtgOprCode
                    && (childBean as IBillOfMaterialRoutingOperationInputOutput).U_OprCode == routingOperationsItem.U_OprCode
                    && (!routingOperations.RoutingsOperationInputOutput.Any(routingsOperationInputOutput => (childBean as IBillOfMaterialRoutingOperationInputOutput).U_LineNum == routingsOperationInputOutput.U_LineNum)
                        || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                ).Select(childBean => childBean.U_LineNum).OrderByDescending(i => i))
                {
                    // Deletion runs highest line number first over a fully buffered list, as in
                    // the property step.
                    udo.RoutingsOperationInputOutput.DelRowAtPos(item);
                }
                // Each model entry updates a stored row by line number or takes the last row; its
                // nested properties are written before moving on to the next entry.
                routingOperations.RoutingsOperationInputOutput.ForEach(routingsOperationInputOutput =>
                {
                    IBillOfMaterialRoutingOperationInputOutput routingsOperationInputOutputItem = null;
                    // Line number 0 appends a row or reuses the empty trailing row; other numbers
                    // must exist.
                    if (routingsOperationInputOutput.U_LineNum == 0)
                    {
                        udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                        if ((udo.RoutingsOperationInputOutput as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RoutingsOperationInputOutput.Add();
                            udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                        }
                        routingsOperationInputOutputItem = udo.RoutingsOperationInputOutput;
                    }
                    else
                    {
                        // Line-number lookup across the whole master bean, independent of the
                        // cursor.
                        routingsOperationInputOutputItem = routingsOperationInputOutputMasterBean.FirstOrDefault(childBean =>
                            (childBean as IBillOfMaterialRoutingOperationInputOutput).U_LineNum == routingsOperationInputOutput.U_LineNum)
                            as IBillOfMaterialRoutingOperationInputOutput;
                        if (routingsOperationInputOutputItem == null)
                        {
                            // A missing line number aborts the write with its number in the
                            // exception.
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationInputOutput.U_LineNum",
                                string.Format("{0}", routingsOperationInputOutput.U_LineNum));
                        }
                    }
                    // All three keys are overwritten from the operation row, so they always agree
                    // with the operation that owns this input/output.
                    routingsOperationInputOutputItem.U_RtgCode = routingOperationsItem.U_RtgCode;
                    routingsOperationInputOutputItem.U_RtgOprCode = routingOperationsItem.U_RtgOprCode;
                    routingsOperationInputOutputItem.U_OprCode = routingOperationsItem.U_OprCode;
                    // Optional fields follow the same rule: copied only when present, quantities
                    // converted to double.
                    if (routingsOperationInputOutput.U_ItemCode != null)
                    {
                        routingsOperationInputOutputItem.U_ItemCode = routingsOperationInputOutput.U_ItemCode;
                    }
                    if (routingsOperationInputOutput.U_ItemType.HasValue)
                    {
                        routingsOperationInputOutputItem.U_ItemType = routingsOperationInputOutput.U_ItemType.Value;
                    }
                    if (routingsOperationInputOutput.U_BaseLine.HasValue)
                    {
                        routingsOperationInputOutputItem.U_BaseLine = routingsOperationInputOutput.U_BaseLine.Value;
                    }
                    if (routingsOperationInputOutput.U_Direction.HasValue)
                    {
                        routingsOperationInputOutputItem.U_Direction = routingsOperationInputOutput.U_Direction.Value;
                    }
                    if (routingsOperationInputOutput.U_InTimeCalc.HasValue)
                    {
                        routingsOperationInputOutputItem.U_InTimeCalc = routingsOperationInputOutput.U_InTimeCalc.Value;
                    }
                    if (routingsOperationInputOutput.U_Quantity.HasValue)
                    {
                        routingsOperationInputOutputItem.U_Quantity = (double)routingsOperationInputOutput.U_Quantity.Value;
                    }
                    if (routingsOperationInputOutput.U_Ratio.HasValue)
                    {
                        routingsOperationInputOutputItem.U_Ratio = (double)routingsOperationInputOutput.U_Ratio.Value;
                    }
                    // User-defined fields are copied before the nested properties, which read keys
                    // back from this row.
                    udfRepository.UDFsToUdo(routingsOperationInputOutputItem, routingsOperationInputOutput, true);

                    // A null property list becomes empty, so every stored property row of this
                    // input/output is pruned.
                    if (routingsOperationInputOutput.RoutingsOperationInputOutputProperties == null)
                    {
                        routingsOperationInputOutput.RoutingsOperationInputOutputProperties = new List<BillOfMaterialRoutingOperationInputOutputProperties>();
                    }
                    // Rows for every input/output sit in one master bean, so the filter matches on
                    // three key codes.
                    var routingsOperationInputOutputPropertiesMasterBean = (udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                    // Matches on routing code, operation code and U_IOOprCode as currently held on
                    // the input/output row. U_IOOprCode is not assigned in this method, so the
                    // stored value is used. Rows that are missing from the model or not filled are
                    // removed.
                    foreach (var item in routingsOperationInputOutputPropertiesMasterBean.Where(childBean =>
                        (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgCode == routingsOperationInputOutputItem.U_RtgCode
                        && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgOprCode == routingsOperationInputOutputItem.U_RtgOprCode
                        && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_IOOprCode == routingsOperationInputOutputItem.U_IOOprCode
                        && (!routingsOperationInputOutput.RoutingsOperationInputOutputProperties.Any(routingsOperationInputOutputProperties => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_LineNum == routingsOperationInputOutputProperties.U_LineNum)
                            || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                    ).Select(childBean => childBean.U_LineNum).OrderByDescending(i => i))
                    {
                        // Highest numbers are deleted first over a buffered list.
                        udo.RoutingsOperationInputOutputProperties.DelRowAtPos(item);
                    }
                    // Writes each property row under the current input/output row.
                    routingsOperationInputOutput.RoutingsOperationInputOutputProperties.ForEach(routingsOperationInputOutputProperties =>
                    {
                        IBillOfMaterialRoutingOperationInputOutputProperties routingsOperationInputOutputPropertiesItem = null;
                        // Zero selects the last row or a newly appended one; other numbers must
                        // exist.
                        if (routingsOperationInputOutputProperties.U_LineNum == 0)
                        {
                            udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                            if ((udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                            {
                                udo.RoutingsOperationInputOutputProperties.Add();
                                udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                            }
                            routingsOperationInputOutputPropertiesItem = udo.RoutingsOperationInputOutputProperties;
                        }
                        else
                        {
                            // Finds the stored row by line number alone, across the whole master
                            // bean.
                            routingsOperationInputOutputPropertiesItem = routingsOperationInputOutputPropertiesMasterBean.FirstOrDefault(childBean =>
                                (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_LineNum == routingsOperationInputOutputProperties.U_LineNum)
                                as IBillOfMaterialRoutingOperationInputOutputProperties;
                            if (routingsOperationInputOutputPropertiesItem == null)
                            {
                                // Unknown line numbers abort the write.
                                throw new NotFoundException(nameof(IBillOfMaterialRoutingOperationInputOutputProperties),
                                    string.Format("{0}", routingsOperationInputOutputProperties.U_LineNum));
                            }
                        }
                        // Keys are copied from the input/output row, including U_IOOprCode read
                        // back from that row.
                        routingsOperationInputOutputPropertiesItem.U_RtgCode = routingsOperationInputOutputItem.U_RtgCode;
                        routingsOperationInputOutputPropertiesItem.U_RtgOprCode = routingsOperationInputOutputItem.U_RtgOprCode;
                        routingsOperationInputOutputPropertiesItem.U_IOOprCode = routingsOperationInputOutputItem.U_IOOprCode;
                        // Optional fields are copied only when supplied; range values are
                        // converted to double.
                        if (routingsOperationInputOutputProperties.U_OprCode != null)
                        {
                            routingsOperationInputOutputPropertiesItem.U_OprCode = routingsOperationInputOutputProperties.U_OprCode;
                        }
                        if (routingsOperationInputOutputProperties.U_PrpCode != null)
                        {
                            routingsOperationInputOutputPropertiesItem.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode;
                        }
                        if (routingsOperationInputOutputProperties.U_PrpConType.HasValue)
                        {
                            routingsOperationInputOutputPropertiesItem.U_PrpConType = routingsOperationInputOutputProperties.U_PrpConType.Value;
                        }
                        if (routingsOperationInputOutputProperties.U_PrpConValue.HasValue)
                        {
                            routingsOperationInputOutputPropertiesItem.U_PrpConValue = (double)routingsOperationInputOutputProperties.U_PrpConValue.Value;
                        }
                        if (routingsOperationInputOutputProperties.U_PrpConValueTo.HasValue)
                        {
                            routingsOperationInputOutputPropertiesItem.U_PrpConValueTo = (double)routingsOperationInputOutputProperties.U_PrpConValueTo.Value;
                        }
                        if (routingsOperationInputOutputProperties.U_UnitOfMeasure != null)
                        {
                            routingsOperationInputOutputPropertiesItem.U_UnitOfMeasure = routingsOperationInputOutputProperties.U_UnitOfMeasure;
                        }
                        if (routingsOperationInputOutputProperties.U_WordCode != null)
                        {
                            routingsOperationInputOutputPropertiesItem.U_WordCode = routingsOperationInputOutputProperties.U_WordCode;
                        }
                        if (routingsOperationInputOutputProperties.U_Remarks != null)
                        {
                            routingsOperationInputOutputPropertiesItem.U_Remarks = routingsOperationInputOutputProperties.U_Remarks;
                        }
                        // User-defined fields of the property row are copied last.
                        udfRepository.UDFsToUdo(routingsOperationInputOutputPropertiesItem, routingsOperationInputOutputProperties, true);
                    });
                });

                // A null resource list becomes empty, so every stored resource of this operation
                // is pruned.
                if (routingOperations.RoutingOperationResources == null)
                {
                    routingOperations.RoutingOperationResources = new List<BillOfMaterialRoutingOperationResources>();
                }
                // The bean reference is kept rather than its Childs, and both the filter and the
                // lookup below go through it.
                var routingOperationResourceMasterBean = udo.RoutingOperationResources as IAdvancedUDOChildBean;
                // Matches by the parent routing code and the operation row's code. As with
                // operation properties, only rows missing from the model are removed; unfilled
                // rows stay.
                foreach (var item in routingOperationResourceMasterBean.IMasterBean.Childs.Where(childBean =>
                    (childBean as IBillOfMaterialRoutingOperationResources).U_RtgCode == udo.U_RtgCode
                    && (childBean as IBillOfMaterialRoutingOperationResources).U_RtgOprCode == routingOperationsItem.U_RtgOprCode
                    && !routingOperations.RoutingOperationResources.Any(routingOperationResources => (childBean as IBillOfMaterialRoutingOperationResources).U_LineNum == routingOperationResources.U_LineNum)
                ).Select(childBean => childBean.U_LineNum).OrderByDescending(i => i))
                {
                    // Line numbers are deleted highest first over a buffered list.
                    udo.RoutingOperationResources.DelRowAtPos(item);
                }
                // Each resource entry writes its row and then its own property rows before the
                // next entry.
                routingOperations.RoutingOperationResources.ForEach(routingOperationResources =>
                {
                    IBillOfMaterialRoutingOperationResources routingOperationResourcesItem = null;
                    // Zero appends a row or reuses the empty trailing row; other numbers must
                    // match a stored row.
                    if (routingOperationResources.U_LineNum == 0)
                    {
                        udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                        if ((udo.RoutingOperationResources as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RoutingOperationResources.Add();
                            udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                        }
                        routingOperationResourcesItem = udo.RoutingOperationResources;
                    }
                    else
                    {
                        // The lookup goes through the master bean's Childs by line number,
                        // independent of the cursor.
                        routingOperationResourcesItem = routingOperationResourceMasterBean.IMasterBean.Childs.FirstOrDefault(childBean =>
                            (childBean as IBillOfMaterialRoutingOperationResources).U_LineNum == routingOperationResources.U_LineNum)
                            as IBillOfMaterialRoutingOperationResources;
                        if (routingOperationResourcesItem == null)
                        {
                            // A missing resource line aborts the write with that number.
                            throw new NotFoundException(nameof(IBillOfMaterialRoutingOperationResources),
                                string.Format("{0}", routingOperationResources.U_LineNum));
                        }
                    }
                    // Both keys are always overwritten: the operation code from the operation row,
                    // the routing code from the parent UDO.
                    routingOperationResourcesItem.U_RtgOprCode = routingOperationsItem.U_RtgOprCode;
                    routingOperationResourcesItem.U_RtgCode = udo.U_RtgCode;
                    // The resource code is copied only when supplied, and the nested property step
                    // reads it back from this row as its third key. A new row whose code is not
                    // supplied keeps whatever value the row already holds.
                    if (routingOperationResources.U_RtgOprRscCode != null)
                    {
                        routingOperationResourcesItem.U_RtgOprRscCode = routingOperationResources.U_RtgOprRscCode;
                    }
                    if (routingOperationResources.U_DetailType != null)
                    {
                        routingOperationResourcesItem.U_DetailType = routingOperationResources.U_DetailType;
                    }
                    if (routingOperationResources.U_BaseLine.HasValue)
                    {
                        routingOperationResourcesItem.U_BaseLine = routingOperationResources.U_BaseLine.Value;
                    }
                    if (routingOperationResources.U_FlotorType != null)
                    {
                        routingOperationResourcesItem.U_FlotorType = routingOperationResources.U_FlotorType;
                    }
                    if (routingOperationResources.U_alocType.HasValue)
                    {
                        routingOperationResourcesItem.U_alocType = routingOperationResources.U_alocType.Value;
                    }
                    if (routingOperationResources.U_Type.HasValue)
                    {
                        routingOperationResourcesItem.U_Type = routingOperationResources.U_Type.Value;
                    }
                    if (routingOperationResources.U_prepTime.HasValue)
                    {
                        // Time and quantity values are converted to double; absent values leave
                        // the stored ones unchanged.
                        routingOperationResourcesItem.U_prepTime = (double)routingOperationResources.U_prepTime.Value;
                    }
                    if (routingOperationResources.U_opTimeCalc.HasValue)
                    {
                        routingOperationResourcesItem.U_opTimeCalc = routingOperationResources.U_opTimeCalc.Value;
                    }
                    if (routingOperationResources.U_preTime.HasValue)
                    {
                        routingOperationResourcesItem.U_preTime = (double)routingOperationResources.U_preTime.Value;
                    }
                    if (routingOperationResources.U_poTime.HasValue)
                    {
                        routingOperationResourcesItem.U_poTime = (double)routingOperationResources.U_poTime.Value;
                    }
                    if (routingOperationResources.U_teardTime.HasValue)
                    {
                        routingOperationResourcesItem.U_teardTime = (double)routingOperationResources.U_teardTime.Value;
                    }
                    if (routingOperationResources.U_UoM != null)
                    {
                        routingOperationResourcesItem.U_UoM = routingOperationResources.U_UoM;
                    }
                    if (routingOperationResources.U_measureUnit != null)
                    {
                        routingOperationResourcesItem.U_measureUnit = routingOperationResources.U_measureUnit;
                    }
                    if (routingOperationResources.U_PUoMtst.HasValue)
                    {
                        routingOperationResourcesItem.U_PUoMtst = routingOperationResources.U_PUoMtst.Value;
                    }
                    if (routingOperationResources.U_CorectQty.HasValue)
                    {
                        routingOperationResourcesItem.U_CorectQty = (double)routingOperationResources.U_CorectQty.Value;
                    }
                    if (routingOperationResources.U_stdQtyVal.HasValue)
                    {
                        routingOperationResourcesItem.U_stdQtyVal = (double)routingOperationResources.U_stdQtyVal.Value;
                    }
                    if (routingOperationResources.U_EXCSTDT != null)
                    {
                        routingOperationResourcesItem.U_EXCSTDT = routingOperationResources.U_EXCSTDT;
                    }
                    // User-defined fields are copied before the nested properties.
                    udfRepository.UDFsToUdo(routingOperationResourcesItem, routingOperationResources, true);

                    // A null list becomes empty, so every stored property row of this resource is
                    // pruned.
                    if (routingOperationResources.RoutingsOperationResourceProperties == null)
                    {
                        routingOperationResources.RoutingsOperationResourceProperties = new List<BillOfMaterialRoutingOperationResourceProperties>();
                    }
                    var routingsOperationResourcePropertiesMasterBean = (udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                    // Matches on routing, operation and resource code; the stored field is named
                    // U_RtOpRscCode and is compared with the resource row's U_RtgOprRscCode. Rows
                    // missing from the model or not filled are removed.
                    foreach (var item in routingsOperationResourcePropertiesMasterBean.Where(childBean =>
                        (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgCode == routingOperationResourcesItem.U_RtgCode
                        && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgOprCode == routingOperationResourcesItem.U_RtgOprCode
                        && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtOpRscCode == routingOperationResourcesItem.U_RtgOprRscCode
                        && (!routingOperationResources.RoutingsOperationResourceProperties.Any(routingsOperationResourceProperties => (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_LineNum == routingsOperationResourceProperties.U_LineNum)
                            || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                    ).Select(childBean => childBean.U_LineNum).OrderByDescending(i => i))
                    {
                        // Highest numbers are deleted first from the buffered selection.
                        udo.RoutingsOperationResourceProperties.DelRowAtPos(item);
                    }
                    // Writes each property row under the current resource row.
                    routingOperationResources.RoutingsOperationResourceProperties.ForEach(routingsOperationResourceProperties =>
                    {
                        IBillOfMaterialRoutingOperationResourceProperties routingsOperationResourcePropertiesItem = null;
                        // Zero selects the empty trailing row or a new one; other numbers must
                        // exist.
                        if (routingsOperationResourceProperties.U_LineNum == 0)
                        {
                            udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                            if ((udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                            {
                                udo.RoutingsOperationResourceProperties.Add();
                                udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                            }
                            routingsOperationResourcePropertiesItem = udo.RoutingsOperationResourceProperties;
                        }
                        else
                        {
                            // Line-number lookup across all resource property rows.
                            routingsOperationResourcePropertiesItem = routingsOperationResourcePropertiesMasterBean.FirstOrDefault(childBean =>
                                (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_LineNum == routingsOperationResourceProperties.U_LineNum)
                                as IBillOfMaterialRoutingOperationResourceProperties;
                            if (routingsOperationResourcePropertiesItem == null)
                            {
                                // A missing line number aborts the write.
                                throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationResourceProperties.U_LineNum",
                                    string.Format("{0}", routingsOperationResourceProperties.U_LineNum));
                            }
                        }
                        // All three keys come from the resource row, binding the property row to
                        // it.
                        routingsOperationResourcePropertiesItem.U_RtgOprCode = routingOperationResourcesItem.U_RtgOprCode;
                        routingsOperationResourcePropertiesItem.U_RtgCode = routingOperationResourcesItem.U_RtgCode;
                        routingsOperationResourcePropertiesItem.U_RtOpRscCode = routingOperationResourcesItem.U_RtgOprRscCode;
                        // Optional fields are copied only when supplied; range values are
                        // converted to double.
                        if (routingsOperationResourceProperties.U_PrpCode != null)
                        {
                            routingsOperationResourcePropertiesItem.U_PrpCode = routingsOperationResourceProperties.U_PrpCode;
                        }
                        if (routingsOperationResourceProperties.U_OprCode != null)
                        {
                            routingsOperationResourcePropertiesItem.U_OprCode = routingsOperationResourceProperties.U_OprCode;
                        }
                        if (routingsOperationResourceProperties.U_PrpConType.HasValue)
                        {
                            routingsOperationResourcePropertiesItem.U_PrpConType = routingsOperationResourceProperties.U_PrpConType.Value;
                        }
                        if (routingsOperationResourceProperties.U_PrpConValue.HasValue)
                        {
                            routingsOperationResourcePropertiesItem.U_PrpConValue = (double)routingsOperationResourceProperties.U_PrpConValue.Value;
                        }
                        if (routingsOperationResourceProperties.U_PrpConValueTo.HasValue)
                        {
                            routingsOperationResourcePropertiesItem.U_PrpConValueTo = (double)routingsOperationResourceProperties.U_PrpConValueTo.Value;
                        }
                        if (routingsOperationResourceProperties.U_UnitOfMeasure != null)
                        {
                            routingsOperationResourcePropertiesItem.U_UnitOfMeasure = routingsOperationResourceProperties.U_UnitOfMeasure;
                        }
                        if (routingsOperationResourceProperties.U_WordCode != null)
                        {
                            routingsOperationResourcePropertiesItem.U_WordCode = routingsOperationResourceProperties.U_WordCode;
                        }
                        if (routingsOperationResourceProperties.U_Remarks != null)
                        {
                            routingsOperationResourcePropertiesItem.U_Remarks = routingsOperationResourceProperties.U_Remarks;
                        }
                        // User-defined fields of the property row are copied last.
                        udfRepository.UDFsToUdo(routingsOperationResourcePropertiesItem, routingsOperationResourceProperties, true);
                    });
                });
                // Relations are written after resources. A null list becomes empty, so every
                // stored relation of this operation is pruned.
                if (routingOperations.RoutingsOperationRelation == null)
                {
                    routingOperations.RoutingsOperationRelation = new List<BillOfMaterialRoutingOperationRelations>();
                }
                // Relations of all operations share one master bean.
                var routingsOperationRelationMasterBean = (udo.RoutingsOperationRelation as IAdvancedUDOChildBean).IMasterBean.Childs;
                foreach (var item in routingsOperationRelationMasterBean.Where(childBean =>
                    (childBean as IBillOfMaterialRoutingOperationRelations).U_BaseLine == routingOperationsItem.U_LineNum
                    && (!routingOperations.RoutingsOperationRelation.Any(routingsOperationRelation =>
                     (childBean as IBillOfMaterialRoutingOperationRelations).U_LineNum == routingsOperationRelation.U_LineNum)
                        || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                ).Select(childBean => childBean.U_LineNum).OrderByDescending(i => i))
                {
                    // Highest numbers are deleted first over a buffered list.
                    udo.RoutingsOperationRelation.DelRowAtPos(item);
                }
                routingOperations.RoutingsOperationRelation.ForEach(routingsOperationRelation =>
                {
                    IBillOfMaterialRoutingOperationRelations routingsOperationRelationItem = null;
                    // Zero appends a relation row or reuses the empty trailing row; other numbers
                    // must exist.
                    if (routingsOperationRelation.U_LineNum == 0)
                    {
                        udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                        if ((udo.RoutingsOperationRelation as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RoutingsOperationRelation.Add();
                            udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                        }
                        routingsOperationRelationItem = udo.RoutingsOperationRelation;
                    }
                    else
                    {
                        // The lookup matches by line number only, across all relations.
                        routingsOperationRelationItem = routingsOperationRelationMasterBean.FirstOrDefault(childBean =>
                            (childBean as IBillOfMaterialRoutingOperationRelations).U_LineNum == routingsOperationRelation.U_LineNum)
                            as IBillOfMaterialRoutingOperationRelations;
                        if (routingsOperationRelationItem == null)
                        {
                            throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationRelations.U_LineNum",
                                string.Format("{0}", routingsOperationRelation.U_LineNum));
                        }
                    }
                    // Always re-points the relation at the current operation's line number, so the
                    // prune filter above finds it on the next write.
                    routingsOperationRelationItem.U_BaseLine = routingOperationsItem.U_LineNum;
                    // Optional relation fields are copied only when supplied.
                    if (routingsOperationRelation.U_POprLine.HasValue)
                    {
                        routingsOperationRelationItem.U_POprLine = routingsOperationRelation.U_POprLine.Value;
                    }
                    if (routingsOperationRelation.U_PhantomOprCode != null)
                    {
                        routingsOperationRelationItem.U_PhantomOprCode = routingsOperationRelation.U_PhantomOprCode;
                    }
                    if (routingsOperationRelation.U_PhantomItemCode != null)
                    {
                        routingsOperationRelationItem.U_PhantomItemCode = routingsOperationRelation.U_PhantomItemCode;
                    }
                    // User-defined fields of the relation are copied last, closing the write for
                    // this operation.
                    udfRepository.UDFsToUdo(routingsOperationRelationItem, routingsOperationRelation, true);
                });
            });
        }
    }
}
