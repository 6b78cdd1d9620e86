/*
 * Writes one routing operation of a manufacturing order from its model, then brings four kinds of
 * dependent rows in line with the model: operation properties, input/output lines with their own
 * properties, operation relations, and resources with their own properties. Each kind goes through
 * the same steps in order. A null model list becomes an empty list, existing rows tied to this
 * operation whose U_LineNum the model no longer names are deleted, and each model row is then
 * appended (U_LineNum 0) or looked up by line number and given its non-null fields. The dependent
 * rows are reached through the order in UdoObject, not through udoChild, and are linked to the
 * operation only by code fields or by U_BaseLine. Nested rows are handled inside their parent
 * row's loop, after the parent's key codes have been written, so their filters see those codes.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using System;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public partial class ManufacturingOrderRoutingOperationsSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperations,
        IManufacturingOrderRoutingOperations>
    {
        /// <summary>
        /// udoChild supplies the routing, routing operation and operation codes and the line number
        /// that the dependent rows written here are stamped with, so those values must already be
        /// set on it when this runs. The model is changed as well: any null child list on it is
        /// replaced by an empty list.
        /// </summary>
        protected override void FillUdoChild(IManufacturingOrderRoutingOperations udoChild, ManufacturingOrderRoutingOperations model)
        {
            // The dependent collections are read from the order, not from the operation row, so
            // UdoObject must hold an IManufacturingOrder; otherwise this cast throws
            // InvalidCastException before any row is touched.
            IManufacturingOrder udo = (IManufacturingOrder)UdoObject;

            #region RoutingOperationProperties

            // A null list acts like an empty one. The filter below then finds no model line
            // numbers, so every existing property row that matches this operation is selected for
            // deletion. Sending null therefore clears the operation's properties instead of
            // leaving them as they are.
            if (model.RoutingOperationProperties == null)
                model.RoutingOperationProperties = new List<ManufacturingOrderRoutingOperationProperties>();

            // Childs is the full row list behind the collection, holding the rows of all
            // operations of the order, and IndexOf on it gives the positions that DelRowAtPos
            // takes. The filter ties property rows to the operation by U_RtgOprCode and U_OprCode
            // only, without U_RtgCode. Example: this operation's rows have U_LineNum 1, 2 and 3 at
            // positions 4, 5 and 6, and the model holds line numbers 2 and 0. Positions 6 and 4
            // are chosen, in that order.
            var routingOperationPropertiesMasterBean = ((IAdvancedUDOChildBean)udo.RoutingOperationProperties).IMasterBean.Childs;
            // Property rows of this operation whose U_LineNum is absent from the model are
            // selected for deletion. Rows the model references by U_LineNum are kept for the
            // update below.
            var routingOperationPropertiesIndexes =
                    routingOperationPropertiesMasterBean.Where(o => ((IManufacturingOrderRoutingOperationProperties)o).U_RtgOprCode == udoChild.U_RtgOprCode
                                                                    && ((IManufacturingOrderRoutingOperationProperties)o).U_OprCode == udoChild.U_OprCode
                                                                    && !model.RoutingOperationProperties.Any(routingOperationProperties => ((IManufacturingOrderRoutingOperationProperties)o).U_LineNum == routingOperationProperties.U_LineNum))
                    .Select(o => routingOperationPropertiesMasterBean.IndexOf(o))
                    .OrderByDescending(o => o).ToList();

            // Positions are removed from highest to lowest. If a removal shifts the rows after it
            // down, a row whose position is still waiting in the list is never moved, while
            // ascending order would hit the wrong rows after the first removal. All positions are
            // computed before the first removal.
            foreach (var i in routingOperationPropertiesIndexes)
            {
                udo.RoutingOperationProperties.DelRowAtPos(i);
            }

            // Model rows are applied in list order. U_LineNum 0 means a new row to append, and any
            // other value names an existing row. The lookup searches every property row of the
            // order, not only this operation's. A line number that belongs to another operation's
            // row is therefore found, and that row then gets this operation's codes.
            model.RoutingOperationProperties.ForEach(routingOperationProperties =>
            {
                // Declared outside both branches so the shared assignments below can write through
                // whichever row the branch picked.
                IManufacturingOrderRoutingOperationProperties routingOperationPropertiesItem = null;
                // Zero marks a new row. A model row with U_LineNum 0 takes this branch whatever
                // rows already exist, so it never reaches the lookup and cannot raise
                // NotFoundException.
                if (routingOperationProperties.U_LineNum == 0)
                {
                    // The collection object itself is used as the row below, so the cursor has to
                    // be placed before any field is written. The last row is checked first so that
                    // a blank trailing row is reused instead of adding another one.
                    udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                    // IsRowFilled decides between reuse and append. If the last row is filled, a
                    // fresh row is added after it. If it is not filled, this model row overwrites
                    // it.
                    if (((IAdvancedUDOChildBean)udo.RoutingOperationProperties).IsRowFilled())
                    {
                        // After Add, the cursor is moved again to Count - 1 so the writes land on
                        // the added row and not on the filled row that was last before.
                        udo.RoutingOperationProperties.Add();
                        udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                    }
                    // The item is the collection positioned on its current line, not a detached
                    // row. The assignments below go to that line, and moving the cursor before
                    // they and UDFsToUdo finish would send them elsewhere.
                    routingOperationPropertiesItem = udo.RoutingOperationProperties;
                }
                else
                {
                    // An existing row is matched by U_LineNum alone, and the first match in Childs
                    // wins. If the match does not implement the properties interface, the as-cast
                    // gives null, which is reported the same way as no match.
                    routingOperationPropertiesItem = routingOperationPropertiesMasterBean.FirstOrDefault(childBean => ((IManufacturingOrderRoutingOperationProperties)childBean).U_LineNum == routingOperationProperties.U_LineNum) as IManufacturingOrderRoutingOperationProperties;
                    if (routingOperationPropertiesItem == null)
                    {
                        // The error names the field as the interface's full type name followed by
                        // .U_LineNum and carries the line number as text. A model row with
                        // U_LineNum 7 and no such row gives the value "7". Rows already deleted or
                        // written earlier in this call are not undone by this method.
                        throw new NotFoundException(typeof(IManufacturingOrderRoutingOperationProperties).FullName + "." + nameof(routingOperationProperties.U_LineNum),
                            $"{routingOperationProperties.U_LineNum}");
                    }
                }
                // The operation keys are taken from udoChild for both new and existing rows, so
                // every row written here carries the current operation's codes, whatever it held
                // before.
                routingOperationPropertiesItem.U_RtgOprCode = udoChild.U_RtgOprCode;
                routingOperationPropertiesItem.U_OprCode = udoChild.U_OprCode;
                // Null in the model means keep the stored value, so a partial model changes only
                // the fields it sets, and on a reused blank row the unset fields keep what that
                // row held. Nullable numbers are cast only after their null check, so the casts
                // cannot fail on a missing value.
                if(routingOperationProperties.U_PrpCode != null)
                   routingOperationPropertiesItem.U_PrpCode = routingOperationProperties.U_PrpCode;

                if(routingOperationProperties.U_PrpConType !=  null)
                   routingOperationPropertiesItem.U_PrpConType = (int)routingOperationProperties.U_PrpConType;

                if(routingOperationProperties.U_PrpConValue != null)
                   routingOperationPropertiesItem.U_PrpConValue = (double) routingOperationProperties.U_PrpConValue;

                if(routingOperationProperties.U_PrpConValueTo != null)
                   routingOperationPropertiesItem.U_PrpConValueTo = (double) routingOperationProperties.U_PrpConValueTo;

                if(routingOperationProperties.U_UnitOfMeasure != null)
                   routingOperationPropertiesItem.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure;

                if(routingOperationProperties.U_WordCode != null)
                   routingOperationPropertiesItem.U_WordCode = routingOperationProperties.U_WordCode;

                if(routingOperationProperties.U_Remarks != null)
                  routingOperationPropertiesItem.U_Remarks = routingOperationProperties.U_Remarks;

                // UDFsToUdo runs on the same item after the standard fields. For a new row it
                // therefore writes through the same current line, before the next model row moves
                // the cursor.
                UDFsToUdo(routingOperationPropertiesItem, routingOperationProperties);
            });
            #endregion RoutingOperationProperties

            #region RoutingOperationInputOutput
            // As with properties, a null input/output list becomes empty, and the filter then
            // selects all of this operation's input/output rows for deletion.
            if (model.RoutingOperationInputOutput == null)
                model.RoutingOperationInputOutput = new List<ManufacturingOrderRoutingOperationInputOutput>();

            var routingOperationInputOutputMasterBean = ((IAdvancedUDOChildBean)udo.RoutingOperationInputOutput).IMasterBean.Childs;
            // Input/output rows are tied to the operation by all three codes, U_RtgCode,
            // U_RtgOprCode and U_OprCode. They are selected only when their U_LineNum is missing
            // from the model, so a row whose line number the model names is kept even if it is
            // blank.
            var routingOperationInputOutputIndexes =
                    routingOperationInputOutputMasterBean.Where(o => ((IManufacturingOrderRoutingOperationInputOutput)o).U_RtgCode == udoChild.U_RtgCode
                                                            && ((IManufacturingOrderRoutingOperationInputOutput)o).U_RtgOprCode == udoChild.U_RtgOprCode
                                                            && ((IManufacturingOrderRoutingOperationInputOutput)o).U_OprCode == udoChild.U_OprCode
                                                            && !model.RoutingOperationInputOutput.Any(routingOperationInputOutput => ((IManufacturingOrderRoutingOperationInputOutput)o).U_LineNum == routingOperationInputOutput.U_LineNum))
                    .Select(o => routingOperationInputOutputMasterBean.IndexOf(o))
                    .OrderByDescending(o => o).ToList();

            // Same highest-first removal as above, so earlier removals do not move positions that
            // are still pending.
            foreach (var i in routingOperationInputOutputIndexes)
            {
                udo.RoutingOperationInputOutput.DelRowAtPos(i);
            }

            // Each input/output row is written first and its own properties are handled right
            // after, inside this loop. The nested section always works against the input/output
            // row just written.
            model.RoutingOperationInputOutput.ForEach(routingOperationInputOutput =>
            {
                IManufacturingOrderRoutingOperationInputOutput routingOperationInputOutputItem = null;
                // Zero means append, using the same reuse-or-add check on the last row as the
                // other sections.
                if (routingOperationInputOutput.U_LineNum == 0)
                {
                    udo.RoutingOperationInputOutput.SetCurrentLine(udo.RoutingOperationInputOutput.Count - 1);
                    if (((IAdvancedUDOChildBean)udo.RoutingOperationInputOutput).IsRowFilled())
                    {
                        udo.RoutingOperationInputOutput.Add();
                        udo.RoutingOperationInputOutput.SetCurrentLine(udo.RoutingOperationInputOutput.Count - 1);
                    }
                    // After the current line is taken as the item, its U_LineNum is written as 0
                    // here; the other sections do not write U_LineNum on new rows.
                    routingOperationInputOutputItem = udo.RoutingOperationInputOutput;
                    ((IManufacturingOrderRoutingOperationInputOutput)routingOperationInputOutputItem).U_LineNum = 0;
                }
                else
                {
                    // Lookup by U_LineNum alone across all input/output rows of the order; a miss,
                    // or a match of another type, throws NotFoundException.
                    routingOperationInputOutputItem = routingOperationInputOutputMasterBean.FirstOrDefault(childBean => ((IManufacturingOrderRoutingOperationInputOutput)childBean).U_LineNum == routingOperationInputOutput.U_LineNum) as IManufacturingOrderRoutingOperationInputOutput;
                    if (routingOperationInputOutputItem == null)
                    {
                        throw new NotFoundException(typeof(IManufacturingOrderRoutingOperationInputOutput).FullName + "." + nameof(routingOperationInputOutput.U_LineNum),
                            $"{routingOperationInputOutput.U_LineNum}");
                    }
                }
                // The keys are copied from udoChild before the nested properties section, because
                // that section reads U_RtgCode, U_RtgOprCode, U_OprCode and U_IOOprCode back from
                // this item to pick its rows. Moving these lines after it would make it filter on
                // the item's earlier values.
                routingOperationInputOutputItem.U_RtgCode = udoChild.U_RtgCode;
                routingOperationInputOutputItem.U_RtgOprCode = udoChild.U_RtgOprCode;
                routingOperationInputOutputItem.U_OprCode = udoChild.U_OprCode;
                // U_IOOprCode gets the same value as U_OprCode; both come from udoChild's
                // U_OprCode.
                routingOperationInputOutputItem.U_IOOprCode = udoChild.U_OprCode;
                // Same null-means-unchanged rule as the other sections, including the five
                // U_OcrCode fields below.
                if(routingOperationInputOutput.U_WhsCode != null)
                  routingOperationInputOutputItem.U_WhsCode = routingOperationInputOutput.U_WhsCode;

                if(routingOperationInputOutput.U_InputPer != null)
                  routingOperationInputOutputItem.U_InputPer = (double) routingOperationInputOutput.U_InputPer;

                if(routingOperationInputOutput.U_IssueMthd != null)
                  routingOperationInputOutputItem.U_IssueMthd = (int)routingOperationInputOutput.U_IssueMthd;
                
                if(routingOperationInputOutput.U_ItemCode != null)
                 routingOperationInputOutputItem.U_ItemCode = routingOperationInputOutput.U_ItemCode;

                if(routingOperationInputOutput.U_TranType != null)
                  routingOperationInputOutputItem.U_TranType = routingOperationInputOutput.U_TranType;

                if(routingOperationInputOutput.U_PlannedQty != null)
                  routingOperationInputOutputItem.U_PlannedQty = (double)routingOperationInputOutput.U_PlannedQty;

                if(routingOperationInputOutput.U_FreeTxtOut != null)
                  routingOperationInputOutputItem.U_FreeTxtOut = routingOperationInputOutput.U_FreeTxtOut;

                if(routingOperationInputOutput.U_OcrCode != null)
                  routingOperationInputOutputItem.U_OcrCode = routingOperationInputOutput.U_OcrCode;

                if(routingOperationInputOutput.U_OcrCode2 != null)
                  routingOperationInputOutputItem.U_OcrCode2 = routingOperationInputOutput.U_OcrCode2;

                if(routingOperationInputOutput.U_OcrCode3 != null)
                  routingOperationInputOutputItem.U_OcrCode3 = routingOperationInputOutput.U_OcrCode3;
                
                if(routingOperationInputOutput.U_OcrCode4 != null)
                  routingOperationInputOutputItem.U_OcrCode4 = routingOperationInputOutput.U_OcrCode4;

                if(routingOperationInputOutput.U_OcrCode5 != null)
                  routingOperationInputOutputItem.U_OcrCode5 = routingOperationInputOutput.U_OcrCode5;

                // UDFs are applied while this input/output item is still the row written above,
                // before the nested section begins working on the properties collection.
                UDFsToUdo(routingOperationInputOutputItem, routingOperationInputOutput);
                #region RoutingOperationInputOutputProperties

                // The null-to-empty replacement is done for each input/output row. An input/output
                // row sent without a property list loses every property row that the filter below
                // ties to it.
                if (routingOperationInputOutput.RoutingOperationInputOutputProperties == null)
                    routingOperationInputOutput.RoutingOperationInputOutputProperties = new List<ManufacturingOrderRoutingOperationInputOutputProperties>();
                
                // Childs is the properties list of the whole order. It is read again for every
                // input/output row, so each pass sees the deletions and additions made by earlier
                // passes.
                var routingOperationInputOutputPropertiesMasterBean = ((IAdvancedUDOChildBean)udo.RoutingOperationInputOutputProperties).IMasterBean.Childs;

                // A property row is tied to this input/output row by all four codes read from the
                // item. It is selected when its U_LineNum is missing from the model or when
                // IsRowFilled reports it as not filled. A filled row whose line number the model
                // lists is kept, while an unfilled row carrying these four codes is removed even
                // if its line number is listed.
                var routingOperationInputOutputPropertiesIndexes =
                        routingOperationInputOutputPropertiesMasterBean.Where(o => ((IManufacturingOrderRoutingOperationInputOutputProperties)o).U_RtgCode == routingOperationInputOutputItem.U_RtgCode
                                                                        && ((IManufacturingOrderRoutingOperationInputOutputProperties)o).U_RtgOprCode == routingOperationInputOutputItem.U_RtgOprCode
                                                                        && ((IManufacturingOrderRoutingOperationInputOutputProperties)o).U_OprCode == routingOperationInputOutputItem.U_OprCode
                                                                        && ((IManufacturingOrderRoutingOperationInputOutputProperties)o).U_IOOprCode == routingOperationInputOutputItem.U_IOOprCode
                                                                        && (!routingOperationInputOutput.RoutingOperationInputOutputProperties.Any(routingOperationInputOutputProperties => ((IManufacturingOrderRoutingOperationInputOutputProperties)o).U_LineNum == routingOperationInputOutputProperties.U_LineNum)
                                                                            || !((IAdvancedUDOChildBean)o).IsRowFilled()))
                        .Select(o => routingOperationInputOutputPropertiesMasterBean.IndexOf(o))
                        .OrderByDescending(o => o).ToList();

                // Highest position first, for the same reason as in the sections above.
                foreach (var i in routingOperationInputOutputPropertiesIndexes)
                {
                    udo.RoutingOperationInputOutputProperties.DelRowAtPos(i);
                }

                // Each property of this input/output row is applied in list order against the
                // shared properties collection.
                routingOperationInputOutput.RoutingOperationInputOutputProperties.ForEach(
                    routingOperationInputOutputProperties =>
                    {
                        IManufacturingOrderRoutingOperationInputOutputProperties routingOperationInputOutputPropertiesItem = null;
                        // Zero means a new property row; no U_LineNum is written on it here,
                        // unlike the input/output row.
                        if (routingOperationInputOutputProperties.U_LineNum == 0)
                        {
                            udo.RoutingOperationInputOutputProperties.SetCurrentLine(udo.RoutingOperationInputOutputProperties.Count - 1);
                            if (((IAdvancedUDOChildBean)udo.RoutingOperationInputOutputProperties).IsRowFilled())
                            {
                                udo.RoutingOperationInputOutputProperties.Add();
                                udo.RoutingOperationInputOutputProperties.SetCurrentLine(udo.RoutingOperationInputOutputProperties.Count - 1);
                            }

                            routingOperationInputOutputPropertiesItem = udo.RoutingOperationInputOutputProperties;
                        }
                        else
                        {
                            // The lookup uses U_LineNum alone across the whole properties list,
                            // not only rows of this input/output row, and throws NotFoundException
                            // on a miss.
                            routingOperationInputOutputPropertiesItem = routingOperationInputOutputPropertiesMasterBean.FirstOrDefault(childBean => ((IManufacturingOrderRoutingOperationInputOutputProperties)childBean).U_LineNum == routingOperationInputOutputProperties.U_LineNum) as IManufacturingOrderRoutingOperationInputOutputProperties;
                            if (routingOperationInputOutputPropertiesItem == null)
                            {
                                throw new NotFoundException(typeof(IManufacturingOrderRoutingOperationInputOutputProperties).FullName + "." + nameof(routingOperationInputOutputProperties.U_LineNum),
                                    $"{routingOperationInputOutputProperties.U_LineNum}");
                            }
                        }

                        // Keys come from the input/output item, which received them from udoChild
                        // a few lines earlier. U_IOOprCode is taken from the item's U_OprCode, not
                        // from its U_IOOprCode, though both hold the same value at this point.
                        routingOperationInputOutputPropertiesItem.U_RtgCode = routingOperationInputOutputItem.U_RtgCode;
                        routingOperationInputOutputPropertiesItem.U_RtgOprCode = routingOperationInputOutputItem.U_RtgOprCode;
                        routingOperationInputOutputPropertiesItem.U_OprCode = routingOperationInputOutputItem.U_OprCode;
                        routingOperationInputOutputPropertiesItem.U_IOOprCode = routingOperationInputOutputItem.U_OprCode;

                        // Null-means-unchanged applies to each field; the nullable numbers are
                        // cast only after their check.
                        if (routingOperationInputOutputProperties.U_PrpCode != null)
                            routingOperationInputOutputPropertiesItem.U_PrpCode = routingOperationInputOutputProperties.U_PrpCode;

                        if (routingOperationInputOutputProperties.U_PrpConType != null)
                            routingOperationInputOutputPropertiesItem.U_PrpConType = (int)routingOperationInputOutputProperties.U_PrpConType;

                        if (routingOperationInputOutputProperties.U_PrpConValue != null)
                            routingOperationInputOutputPropertiesItem.U_PrpConValue = (double)routingOperationInputOutputProperties.U_PrpConValue;

                        if (routingOperationInputOutputProperties.U_PrpConValueTo != null)
                            routingOperationInputOutputPropertiesItem.U_PrpConValueTo = (double)routingOperationInputOutputProperties.U_PrpConValueTo;

                        if (routingOperationInputOutputProperties.U_UnitOfMeasure != null)
                            routingOperationInputOutputPropertiesItem.U_UnitOfMeasure = routingOperationInputOutputProperties.U_UnitOfMeasure;

                        if (routingOperationInputOutputProperties.U_WordCode != null)
                            routingOperationInputOutputPropertiesItem.U_WordCode = routingOperationInputOutputProperties.U_WordCode;

                        if (routingOperationInputOutputProperties.U_Remarks != null)
                            routingOperationInputOutputPropertiesItem.U_Remarks = routingOperationInputOutputProperties.U_Remarks;

                        // UDFs are written last for each property row, before the next one moves
                        // the cursor.
                        UDFsToUdo(routingOperationInputOutputPropertiesItem, routingOperationInputOutputProperties);
                    });
                #endregion RoutingOperationInputOutputProperties
            });
            #endregion RoutingOperationInputOutput

            #region RoutingOperationRelations
            // A null relations list becomes empty, and then every relation row whose U_BaseLine
            // equals this operation's line number is selected for deletion.
            if (model.RoutingOperationRelations == null)
                model.RoutingOperationRelations = new List<ManufacturingOrderRoutingOperationRelations>();
            
                var routingOperationRelationsMasterBean = ((IAdvancedUDOChildBean)udo.RoutingOperationRelations).IMasterBean.Childs;
            // Relations are tied to the operation by U_BaseLine equal to udoChild.U_LineNum, not
            // by codes. Unfilled rows are removed even when their line number is listed. If
            // udoChild.U_LineNum is 0, the filter matches relation rows whose U_BaseLine is 0.
            var routingOperationRelationsIndexes =
                    routingOperationRelationsMasterBean.Where(o => ((IManufacturingOrderRoutingOperationRelations)o).U_BaseLine == udoChild.U_LineNum
                                                                   && (!model.RoutingOperationRelations.Any(routingOperationRelations => ((IManufacturingOrderRoutingOperationRelations)o).U_LineNum == routingOperationRelations.U_LineNum)
                                                                       || !((IAdvancedUDOChildBean)o).IsRowFilled()))
                    .Select(o => routingOperationRelationsMasterBean.IndexOf(o))
                    .OrderByDescending(o => o).ToList();

            // Highest position first, so earlier removals leave pending positions valid.
            foreach (var i in routingOperationRelationsIndexes)
            {
                udo.RoutingOperationRelations.DelRowAtPos(i);
            }

            // Each relation row is applied in list order; zero appends, and any other line number
            // is looked up.
            model.RoutingOperationRelations.ForEach(routingOperationRelations =>
            {
                IManufacturingOrderRoutingOperationRelations routingOperationRelationsItem = null;
                // New relation row, using the same reuse-or-add check on the last row.
                if (routingOperationRelations.U_LineNum == 0)
                {
                    udo.RoutingOperationRelations.SetCurrentLine(udo.RoutingOperationRelations.Count - 1);
                    if (((IAdvancedUDOChildBean)udo.RoutingOperationRelations).IsRowFilled())
                    {
                        udo.RoutingOperationRelations.Add();
                        udo.RoutingOperationRelations.SetCurrentLine(udo.RoutingOperationRelations.Count - 1);
                    }
                    routingOperationRelationsItem = udo.RoutingOperationRelations;
                }
                else
                {
                    // Lookup by U_LineNum across all relation rows of the order; a miss throws
                    // NotFoundException.
                    routingOperationRelationsItem = routingOperationRelationsMasterBean.FirstOrDefault(childBean => ((IManufacturingOrderRoutingOperationRelations)childBean).U_LineNum == routingOperationRelations.U_LineNum) as IManufacturingOrderRoutingOperationRelations;
                    if (routingOperationRelationsItem == null)
                    {
                        throw new NotFoundException(typeof(IManufacturingOrderRoutingOperationRelations).FullName + "." + nameof(routingOperationRelations.U_LineNum),
                            $"{routingOperationRelations.U_LineNum}");
                    }
                }
                // U_BaseLine is always set from udoChild.U_LineNum, so the model cannot attach a
                // relation to another operation. U_POprLine is the only standard field taken from
                // the model, and only when it is not null.
                routingOperationRelationsItem.U_BaseLine = udoChild.U_LineNum;
                    
                if (routingOperationRelations.U_POprLine != null)
                    routingOperationRelationsItem.U_POprLine = (int)routingOperationRelations.U_POprLine;
                
                // UDFs are applied after the link fields, on the same current line.
                UDFsToUdo(routingOperationRelationsItem, routingOperationRelations);
            });
            #endregion RoutingOperationRelations

            #region RoutingOperationResources

            // A null resources list becomes empty, so every resource row matching this operation's
            // three codes is selected for deletion.
            if (model.RoutingOperationResources == null)
                model.RoutingOperationResources = new List<ManufacturingOrderRoutingOperationResources>();
            var routingOperationResourcesMasterBean = ((IAdvancedUDOChildBean)udo.RoutingOperationResources).IMasterBean.Childs;
            // Resource rows are tied to the operation by all three codes. They are selected when
            // their line number is missing from the model or the row is not filled, so unfilled
            // rows of this operation are cleared even when listed.
            var routingOperationResourcesIndexes =
                routingOperationResourcesMasterBean.Where(o => ((IManufacturingOrderRoutingOperationResources)o).U_RtgCode ==
                                                               udoChild.U_RtgCode
                                                               && ((IManufacturingOrderRoutingOperationResources)o).U_RtgOprCode ==
                                                               udoChild.U_RtgOprCode
                                                               && ((IManufacturingOrderRoutingOperationResources)o).U_OprCode == udoChild.U_OprCode
                                                               && (!model.RoutingOperationResources.Any(
                                                                   routingOperationResources =>
                                                                       ((IManufacturingOrderRoutingOperationResources)o).U_LineNum ==
                                                                       routingOperationResources.U_LineNum) || !((IAdvancedUDOChildBean)o).IsRowFilled()))
                    .Select(o => routingOperationResourcesMasterBean.IndexOf(o))
                    .OrderByDescending(o => o).ToList();

            // Highest position first, as in the other sections.
            foreach (var i in routingOperationResourcesIndexes)
            {
                udo.RoutingOperationResources.DelRowAtPos(i);
            }

            // Each resource is written first, and its own properties are handled inside the same
            // iteration, after the resource's key fields have been set.
            model.RoutingOperationResources.ForEach(routingOperationResources =>
            {
                IManufacturingOrderRoutingOperationResources routingOperationResourcesItem = null;
                // Zero means a new resource row, placed by the same reuse-or-add check.
                if (routingOperationResources.U_LineNum == 0)
                {
                    udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                    if (((IAdvancedUDOChildBean)udo.RoutingOperationResources).IsRowFilled())
                    {
                        udo.RoutingOperationResources.Add();
                        udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                    }
                    routingOperationResourcesItem = udo.RoutingOperationResources;
                }
                else
                {
                    // Lookup by U_LineNum alone across all resource rows of the order; a miss
                    // throws NotFoundException.
                    routingOperationResourcesItem = routingOperationResourcesMasterBean.FirstOrDefault(childBean => ((IManufacturingOrderRoutingOperationResources)childBean).U_LineNum == routingOperationResources.U_LineNum) as IManufacturingOrderRoutingOperationResources;
                    if (routingOperationResourcesItem == null)
                    {
                        throw new NotFoundException(typeof(IManufacturingOrderRoutingOperationResources).FullName + "." + nameof(routingOperationResources.U_LineNum),
                            $"{routingOperationResources.U_LineNum}");
                    }
                }
                // The routing, routing operation and operation codes are written from the parent
                // here.
                routingOperationResourcesItem.U_RtgCode = udoChild.U_RtgCode;
                routingOperationResourcesItem.U_RtgOprCode = udoChild.U_RtgOprCode;
                routingOperationResourcesItem.U_OprCode = udoChild.U_OprCode;
                // U_RscCode is copied before the nested section, which filters property rows on
                // the item's U_RscCode. If the model changes a resource's code, property rows
                // still stored under the old code are not selected for deletion there. A model
                // property naming their line number still finds them, because that lookup ignores
                // codes.
                if(routingOperationResources.U_RscCode != null)
                  routingOperationResourcesItem.U_RscCode = routingOperationResources.U_RscCode;
                
                // Times and costs are cast to double only when present, and each one follows the
                // null-means-unchanged rule on its own.
                if(routingOperationResources.U_QueueTime != null)
                  routingOperationResourcesItem.U_QueueTime = (double)routingOperationResources.U_QueueTime;

                if(routingOperationResources.U_QTimeCost != null)
                  routingOperationResourcesItem.U_QTimeCost = (double)routingOperationResources.U_QTimeCost;

                if(routingOperationResources.U_QFixedCost != null)
                  routingOperationResourcesItem.U_QFixedCost = (double)routingOperationResources.U_QFixedCost;

                if(routingOperationResources.U_QVariableCost != null)
                  routingOperationResourcesItem.U_QVariableCost = (double)routingOperationResources.U_QVariableCost;

                if(routingOperationResources.U_SetupTime != null)
                  routingOperationResourcesItem.U_SetupTime = (double)routingOperationResources.U_SetupTime;

                if(routingOperationResources.U_STimeCost != null)
                  routingOperationResourcesItem.U_STimeCost = (double)routingOperationResources.U_STimeCost;

                if(routingOperationResources.U_SFixedCost != null)
                  routingOperationResourcesItem.U_SFixedCost = (double)routingOperationResources.U_SFixedCost;

                if(routingOperationResources.U_SVariableCost != null)
                  routingOperationResourcesItem.U_SVariableCost = (double)routingOperationResources.U_SVariableCost;

                if(routingOperationResources.U_RunTime != null)
                  routingOperationResourcesItem.U_RunTime = (double)routingOperationResources.U_RunTime;

                if(routingOperationResources.U_RTimeCost != null)
                  routingOperationResourcesItem.U_RTimeCost = (double)routingOperationResources.U_RTimeCost;

                if(routingOperationResources.U_RFixedCost != null)
                  routingOperationResourcesItem.U_RFixedCost = (double)routingOperationResources.U_RFixedCost;

                if(routingOperationResources.U_RVariableCost != null)
                  routingOperationResourcesItem.U_RVariableCost = (double)routingOperationResources.U_RVariableCost;

                if(routingOperationResources.U_StockTime != null)
                  routingOperationResourcesItem.U_StockTime = (double)routingOperationResources.U_StockTime;

                if(routingOperationResources.U_LTimeCost != null)
                  routingOperationResourcesItem.U_LTimeCost = (double)routingOperationResources.U_LTimeCost;

                if(routingOperationResources.U_LFixedCost != null)
                  routingOperationResourcesItem.U_LFixedCost = (double)routingOperationResources.U_LFixedCost;

                if(routingOperationResources.U_LVariableCost != null)
                  routingOperationResourcesItem.U_LVariableCost = (double)routingOperationResources.U_LVariableCost;

                if(routingOperationResources.U_MachineCode != null)
                  routingOperationResourcesItem.U_MachineCode = routingOperationResources.U_MachineCode;

                // Line numbers, rates, flags and counts are stored as int, so their model values
                // are cast to int after the null check.
                if(routingOperationResources.U_MachineLineNum != null)
                  routingOperationResourcesItem.U_MachineLineNum = (int)routingOperationResources.U_MachineLineNum;

                if(routingOperationResources.U_RunRate != null)
                  routingOperationResourcesItem.U_RunRate = (int)routingOperationResources.U_RunRate;

                if(routingOperationResources.U_StockRate != null)
                  routingOperationResourcesItem.U_StockRate = (int)routingOperationResources.U_StockRate;

                if(routingOperationResources.U_SetupRate != null)
                  routingOperationResourcesItem.U_SetupRate = (int)routingOperationResources.U_SetupRate;

                if(routingOperationResources.U_QueueRate != null)
                  routingOperationResourcesItem.U_QueueRate = (int)routingOperationResources.U_QueueRate;

                if(routingOperationResources.U_Remarks != null)
                  routingOperationResourcesItem.U_Remarks = routingOperationResources.U_Remarks;

                if(routingOperationResources.U_HasCycles != null)
                  routingOperationResourcesItem.U_HasCycles = (int)routingOperationResources.U_HasCycles;

                if(routingOperationResources.U_CycleCap != null)
                  routingOperationResourcesItem.U_CycleCap = (double) routingOperationResources.U_CycleCap;

                if(routingOperationResources.U_NrOfResources != null)
                  routingOperationResourcesItem.U_NrOfResources = (int) routingOperationResources.U_NrOfResources;

                if(routingOperationResources.U_IssueType != null)
                  routingOperationResourcesItem.U_IssueType = (int) routingOperationResources.U_IssueType;

                if(routingOperationResources.U_Project != null)
                  routingOperationResourcesItem.U_Project = routingOperationResources.U_Project;

                if(routingOperationResources.U_OcrCode != null)
                  routingOperationResourcesItem.U_OcrCode = routingOperationResources.U_OcrCode;

                if(routingOperationResources.U_OcrCode2 != null)
                  routingOperationResourcesItem.U_OcrCode2 = routingOperationResources.U_OcrCode2;

                if(routingOperationResources.U_OcrCode3 != null)
                  routingOperationResourcesItem.U_OcrCode3 = routingOperationResources.U_OcrCode3;

                if(routingOperationResources.U_OcrCode4 != null)
                  routingOperationResourcesItem.U_OcrCode4 = routingOperationResources.U_OcrCode4;

                if(routingOperationResources.U_OcrCode5 != null)
                  routingOperationResourcesItem.U_OcrCode5 = routingOperationResources.U_OcrCode5;

                if(routingOperationResources.U_Freeze != null)
                  routingOperationResourcesItem.U_Freeze = (int) routingOperationResources.U_Freeze;

                // The actual-value fields follow the same rule: a non-null model value replaces
                // the stored one.
                if(routingOperationResources.U_ActRun != null)
                  routingOperationResourcesItem.U_ActRun = (double) routingOperationResources.U_ActRun;

                if(routingOperationResources.U_ActSetup != null)
                  routingOperationResourcesItem.U_ActSetup = (double) routingOperationResources.U_ActSetup;

                if(routingOperationResources.U_ActQueue != null)
                  routingOperationResourcesItem.U_ActQueue = (double) routingOperationResources.U_ActQueue;

                if(routingOperationResources.U_ActStock != null)
                  routingOperationResourcesItem.U_ActStock = (double) routingOperationResources.U_ActStock;

                if(routingOperationResources.U_ActCost != null)
                  routingOperationResourcesItem.U_ActCost = (double) routingOperationResources.U_ActCost;

                // Resource UDFs are written before the nested section starts working on the
                // resource properties collection.
                UDFsToUdo(routingOperationResourcesItem, routingOperationResources);
                #region RoutingOperationResourceProperties

                // The null-to-empty replacement is done for each resource. A resource sent without
                // a property list loses every property row that the filter below ties to it.
                if (routingOperationResources.RoutingOperationResourceProperties == null)
                    routingOperationResources.RoutingOperationResourceProperties = new List<ManufacturingOrderRoutingOperationResourceProperties>();
                
                // Read again for every resource, so each pass sees the changes made to the
                // properties list by earlier passes.
                var routingOperationResourcePropertiesMasterBean = ((IAdvancedUDOChildBean)udo.RoutingOperationResourceProperties).IMasterBean.Childs;
                // Property rows are tied to the resource by the four codes of the resource item
                // just written, including U_RscCode. They are selected only when their line number
                // is missing from the model, so unfilled property rows are not removed by this
                // filter, unlike the resource rows.
                var routingOperationResourcePropertiesIndexes =
                    routingOperationResourcePropertiesMasterBean.Where(o => ((IManufacturingOrderRoutingOperationResourceProperties)o).U_RtgCode == routingOperationResourcesItem.U_RtgCode
                    && ((IManufacturingOrderRoutingOperationResourceProperties)o).U_RtgOprCode == routingOperationResourcesItem.U_RtgOprCode
                    && ((IManufacturingOrderRoutingOperationResourceProperties)o).U_OprCode == routingOperationResourcesItem.U_OprCode
                    && ((IManufacturingOrderRoutingOperationResourceProperties)o).U_RscCode == routingOperationResourcesItem.U_RscCode
                    && !routingOperationResources.RoutingOperationResourceProperties.Any(routingOperationResourcesProperties => ((IManufacturingOrderRoutingOperationResourceProperties)o).U_LineNum == routingOperationResourcesProperties.U_LineNum))
                    .Select(o => routingOperationResourcePropertiesMasterBean.IndexOf(o))
                    .OrderByDescending(o => o).ToList();

                // Highest position first, so removals do not move positions still to be removed.
                foreach (var i in routingOperationResourcePropertiesIndexes)
                {
                    udo.RoutingOperationResourceProperties.DelRowAtPos(i);
                }

                // Each resource property is applied in list order against the shared resource
                // properties collection.
                routingOperationResources.RoutingOperationResourceProperties.ForEach(
                    routingOperationResourcesProperties =>
                    {
                        IManufacturingOrderRoutingOperationResourceProperties routingOperationResourcesPropertiesItem = null;
                        // Zero means a new row, placed by the same reuse-or-add check on the last
                        // line.
                        if (routingOperationResourcesProperties.U_LineNum == 0)
                        {
                            udo.RoutingOperationResourceProperties.SetCurrentLine(udo.RoutingOperationResourceProperties.Count - 1);
                            if (((IAdvancedUDOChildBean)udo.RoutingOperationResourceProperties).IsRowFilled())
                            {
                                udo.RoutingOperationResourceProperties.Add();
                                udo.RoutingOperationResourceProperties.SetCurrentLine(udo.RoutingOperationResourceProperties.Count - 1);
                            }

                            routingOperationResourcesPropertiesItem = udo.RoutingOperationResourceProperties;
                        }
                        else
                        {
                            // Lookup by U_LineNum alone across all resource property rows of the
                            // order; a miss throws NotFoundException.
                            routingOperationResourcesPropertiesItem = routingOperationResourcePropertiesMasterBean.FirstOrDefault(childBean => ((IManufacturingOrderRoutingOperationResourceProperties)childBean).U_LineNum == routingOperationResourcesProperties.U_LineNum) as IManufacturingOrderRoutingOperationResourceProperties;
                            if (routingOperationResourcesPropertiesItem == null)
                            {
                                throw new NotFoundException(typeof(IManufacturingOrderRoutingOperationResourceProperties).FullName + "." + nameof(routingOperationResourcesProperties.U_LineNum),
                                    $"{routingOperationResourcesProperties.U_LineNum}");
                            }
                        }
                        // Keys come from the resource item, so every property row written here
                        // carries the resource's current U_RscCode along with its routing and
                        // operation codes.
                        routingOperationResourcesPropertiesItem.U_RtgCode = routingOperationResourcesItem.U_RtgCode;
                        routingOperationResourcesPropertiesItem.U_RtgOprCode = routingOperationResourcesItem.U_RtgOprCode;
                        routingOperationResourcesPropertiesItem.U_OprCode = routingOperationResourcesItem.U_OprCode;
                        routingOperationResourcesPropertiesItem.U_RscCode = routingOperationResourcesItem.U_RscCode;
                        
                        if(routingOperationResourcesProperties.U_PrpCode != null)
                           routingOperationResourcesPropertiesItem.U_PrpCode = routingOperationResourcesProperties.U_PrpCode;

                        if(routingOperationResourcesProperties.U_PrpConType != null)
                            routingOperationResourcesPropertiesItem.U_PrpConType = (int) routingOperationResourcesProperties.U_PrpConType;

                        if(routingOperationResourcesProperties.U_PrpConValue != null)
                            routingOperationResourcesPropertiesItem.U_PrpConValue = (double) routingOperationResourcesProperties.U_PrpConValue;

                        if(routingOperationResourcesProperties.U_PrpConValueTo != null)
                           routingOperationResourcesPropertiesItem.U_PrpConValueTo = (double) routingOperationResourcesProperties.U_PrpConValueTo;

                        if(routingOperationResourcesProperties.U_UnitOfMeasure != null)
                           routingOperationResourcesPropertiesItem.U_UnitOfMeasure = routingOperationResourcesProperties.U_UnitOfMeasure;

                        if(routingOperationResourcesProperties.U_WordCode != null)
                           routingOperationResourcesPropertiesItem.U_WordCode = routingOperationResourcesProperties.U_WordCode;

                        if(routingOperationResourcesProperties.U_Remarks != null)
                             routingOperationResourcesPropertiesItem.U_Remarks = routingOperationResourcesProperties.U_Remarks;

                        // UDFs are the final write for each resource property row, made before the
                        // next row moves the cursor.
                        UDFsToUdo(routingOperationResourcesPropertiesItem, routingOperationResourcesProperties);
                    });
                #endregion RoutingOperationResourceProperties
            });
            #endregion RoutingOperationResources
        }
    }
}
