/*
 * Writes routing-operation detail lines from plugin model objects into the bill-of-materials UDO
 * held in the serializer's udo field. RoutingOperationToUdo reconciles three child collections for
 * one routing operation: properties, input/output lines (each with its own nested properties) and
 * operation relations. RoutingOperationResourcesToUdo does the same for one operation resource's
 * properties. Each collection first deletes UDO rows of the parent that the model no longer lists
 * or that are empty. It then writes model lines with U_LineNum 0 into a reused empty row or a new
 * row, and lines with other numbers update the rows they name, throwing NotFoundException when a
 * number has no row.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialSerializer : ProcessForceUdoBeanSerializer<BillOfMaterial, IBillOfMaterial>
    {
        #region Routing Operation

        /// <summary>
        /// Brings the UDO rows under one routing operation in line with the model.
        /// routingOperations supplies the wanted child lines. routingOperationsItem is the UDO
        /// operation row whose route, operation-line and operation codes (and line number, for
        /// relations) decide which UDO rows belong to it, and are copied onto rows written. The
        /// three sections run in order, and each one deletes before it writes, so rows dropped from
        /// the model are gone before new rows are appended.
        /// </summary>
        protected void RoutingOperationToUdo(BillOfMaterialRoutingOperations routingOperations, IBillOfMaterialRoutingOperations routingOperationsItem)
        {
            // Childs is read once here and serves both the delete query and the lookups of
            // existing lines by U_LineNum in the local function below.
            var routingOperationPropertiesMasterBean = udo.RoutingOperationProperties.IMasterBean.Childs;

            #region Routing Operation - Properties

            var routingOperationPropertiesToDeleteRow = routingOperationPropertiesMasterBean
                .Where(childBean => (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgOprCode == routingOperationsItem.U_RtgOprCode
                                    && (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgCode == routingOperationsItem.U_RtgCode
                                    && (childBean as IBillOfMaterialRoutingOperationProperties).U_OprCode == routingOperationsItem.U_OprCode
                                    && (!routingOperations.RoutingOperationProperties.Any(routingOperationProperties => (childBean as IBillOfMaterialRoutingOperationProperties).U_LineNum == routingOperationProperties.U_LineNum)
                                    || !(childBean as IAdvancedUDOChildBean).IsRowFilled()));

            // OrderByDescending buffers the whole query before yielding anything, so Childs is
            // fully read before DelRowAtPos changes the collection. Deleting from the highest
            // number down (7, then 4 in the example) keeps each lower number pointing at the same
            // row even if a deletion shifts the rows after it.
            foreach (var childBean in routingOperationPropertiesToDeleteRow
                     .Select(childBean => (childBean as IBillOfMaterialRoutingOperationProperties).U_LineNum)
                     .OrderByDescending(u_LineNum => u_LineNum))
            {
                // The row's U_LineNum value is what is passed as the position to delete.
                udo.RoutingOperationProperties.DelRowAtPos(childBean);
            }

            // First pass: lines with U_LineNum 0 are new to the UDO and are appended, or fill an
            // empty trailing row, before any existing line is updated.
            var routingOperationProperties = routingOperations.RoutingOperationProperties.Where(routingOperationProperties =>
            {
                return (routingOperationProperties.U_LineNum == 0);
            });

            foreach (var item in routingOperationProperties)
            {
                RoutingOperationPropertiesToUdo(item);
            }

            // Second pass: lines with a non-zero U_LineNum update the rows they name. Where is
            // deferred, so Count is read for each item while this loop runs. A line with U_LineNum
            // 0 is taken again only if the collection reports no rows at that moment.
            routingOperationProperties = routingOperations.RoutingOperationProperties.Where(routingOperationProperties =>
            {
                return !(routingOperationProperties.U_LineNum == 0)
                        || udo.RoutingOperationProperties.Count == 0;
            });

            foreach (var item in routingOperationProperties)
            {
                RoutingOperationPropertiesToUdo(item);
            }

            // Writes one model property line: it chooses the target row, stamps the parent
            // operation's route codes on it, copies only the optional fields the model sets, and
            // then passes the line to serializationOptions.UDFsToUdo for its user-defined fields.
            void RoutingOperationPropertiesToUdo(BillOfMaterialRoutingOperationProperties routingOperationProperties)
            {
                IBillOfMaterialRoutingOperationProperties billOfMaterialRoutingOperationProperties = null;
                // U_LineNum 0 marks a line not yet stored; any other value must match a row
                // already in Childs.
                if (routingOperationProperties.U_LineNum == 0)
                {
                    // Selects the last row. If that row holds data, a row is added and selected;
                    // otherwise the empty row is reused, so successive new lines do not leave
                    // blanks. Example: with Count 3, row 2 is selected; if it is filled, Add
                    // raises Count to 4 and row 3 is selected and written.
                    udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                    if ((udo.RoutingOperationProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingOperationProperties.Add();
                        udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                    }
                    // The child bean itself is the write target, so its setters act on whichever
                    // row is current after the selection above.
                    billOfMaterialRoutingOperationProperties = udo.RoutingOperationProperties;
                }
                else
                {
                    // The lookup searches every property row by U_LineNum, not only this
                    // operation's rows. The key assignments below then bind the row found to this
                    // operation. A number with no row throws NotFoundException, carrying the field
                    // path and the missing value, out of RoutingOperationToUdo.
                    billOfMaterialRoutingOperationProperties = routingOperationPropertiesMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialRoutingOperationProperties).U_LineNum == routingOperationProperties.U_LineNum) as IBillOfMaterialRoutingOperationProperties;
                    if (billOfMaterialRoutingOperationProperties == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationProperties.U_LineNum", $"{routingOperationProperties.U_LineNum}");
                    }
                }
                // Route and operation-line codes always come from the parent row, whatever the
                // model line holds. U_OprCode, by contrast, is taken from the model line and only
                // when it is set.
                billOfMaterialRoutingOperationProperties.U_RtgCode = routingOperationsItem.U_RtgCode;
                billOfMaterialRoutingOperationProperties.U_RtgOprCode = routingOperationsItem.U_RtgOprCode;

                // A null model value leaves the UDO field as it is, so a model that sends only
                // some fields updates only those; a freshly added row keeps whatever the new row
                // holds for the rest.
                if (routingOperationProperties.U_OprCode != null)
                {
                    billOfMaterialRoutingOperationProperties.U_OprCode = routingOperationProperties.U_OprCode;
                }
                if (routingOperationProperties.U_PrpCode != null)
                {
                    billOfMaterialRoutingOperationProperties.U_PrpCode = routingOperationProperties.U_PrpCode;
                }

                // Nullable values are applied only when present. The condition type is cast to the
                // ConditionType enum from the model's value, and the two condition values are
                // converted to double for the UDO.
                if (routingOperationProperties.U_PrpConType.HasValue)
                {
                    billOfMaterialRoutingOperationProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingOperationProperties.U_PrpConType.Value);
                }
                if (routingOperationProperties.U_PrpConValue.HasValue)
                {
                    billOfMaterialRoutingOperationProperties.U_PrpConValue = (double)routingOperationProperties.U_PrpConValue.Value;
                }
                if (routingOperationProperties.U_PrpConValueTo.HasValue)
                {
                    billOfMaterialRoutingOperationProperties.U_PrpConValueTo = (double)routingOperationProperties.U_PrpConValueTo.Value;
                }

                if (routingOperationProperties.U_UnitOfMeasure != null)
                {
                    billOfMaterialRoutingOperationProperties.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure;
                }
                if (routingOperationProperties.U_WordCode != null)
                {
                    billOfMaterialRoutingOperationProperties.U_WordCode = routingOperationProperties.U_WordCode;
                }
                if (routingOperationProperties.U_Remarks != null)
                {
                    billOfMaterialRoutingOperationProperties.U_Remarks = routingOperationProperties.U_Remarks;
                }

                // Copies the model line's user-defined fields onto the same row once the standard
                // fields are set.
                serializationOptions.UDFsToUdo(billOfMaterialRoutingOperationProperties, routingOperationProperties, true);
            }
            #endregion

            #region Routing Operation - Input Output

            // Input/output lines go through the same delete and two write passes, but each written
            // line also reconciles its own nested property rows.
            var routingOperationInputOutputs = routingOperations.RoutingsOperationInputOutput;
            var routingsOperationInputOutputMasterBean = udo.RoutingsOperationInputOutput.IMasterBean.Childs;

            // Same selection rule as for properties: rows of this operation, matched on route,
            // operation-line and operation code, whose number the model omits or that are empty.
            var routingsOperationInputOutputsToDelete = routingsOperationInputOutputMasterBean.Where(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgCode == routingOperationsItem.U_RtgCode
                                                                                                                   && (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgOprCode == routingOperationsItem.U_RtgOprCode
                                                                                                                   && (childBean as IBillOfMaterialRoutingOperationInputOutput).U_OprCode == routingOperationsItem.U_OprCode
                                                                                                                   && (!routingOperationInputOutputs.Any(routingsOperationInputOutput => (childBean as IBillOfMaterialRoutingOperationInputOutput).U_LineNum == routingsOperationInputOutput.U_LineNum)
                                                                                                                   || !(childBean as IAdvancedUDOChildBean).IsRowFilled()));
            // The whole selection is buffered and then deleted from the highest U_LineNum down,
            // for the same reason as the property rows.
            foreach (var childBean in routingsOperationInputOutputsToDelete
                     .Select(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutput).U_LineNum)
                     .OrderByDescending(u_LineNum => u_LineNum))
            {
                udo.RoutingsOperationInputOutput.DelRowAtPos(childBean);
            }

            // New input/output lines (U_LineNum 0) are written first.
            var routingOperationInputOutput = routingOperations.RoutingsOperationInputOutput.Where(routingOperationInputOutput =>
            {
                return routingOperationInputOutput.U_LineNum == 0;
            });

            foreach (var item in routingOperationInputOutput)
            {
                RoutingInputOutput(item);
            }

            // Existing lines follow; Count is read during the loop, so zero-numbered lines are
            // taken again only while the collection reports no rows.
            routingOperationInputOutput = routingOperations.RoutingsOperationInputOutput.Where(routingOperationInputOutput =>
            {
                return !(routingOperationInputOutput.U_LineNum == 0)
                        || udo.RoutingsOperationInputOutput.Count == 0;
            });

            foreach (var item in routingOperationInputOutput)
            {
                RoutingInputOutput(item);
            }

            // Writes one input/output line and then its nested properties. Unlike the property
            // section, U_OprCode here always comes from the parent operation row, not from the
            // model line.
            void RoutingInputOutput(BillOfMaterialRoutingOperationInputOutput routingsOperationInputOutput)
            {
                IBillOfMaterialRoutingOperationInputOutput routingsOperationInputOutputItem = null;
                // A new line reuses the trailing empty row or adds one, exactly as for properties.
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
                    // Looked up by U_LineNum across all input/output rows; the key assignments
                    // below bind the row found to this operation, and a missing number throws
                    // NotFoundException.
                    routingsOperationInputOutputItem = routingsOperationInputOutputMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutput).U_LineNum == routingsOperationInputOutput.U_LineNum) as IBillOfMaterialRoutingOperationInputOutput;
                    if (routingsOperationInputOutputItem == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationInputOutput.U_LineNum", $"{routingsOperationInputOutput.U_LineNum}");
                    }
                }

                // All three parent codes are written every time, overriding whatever the model
                // line carries.
                routingsOperationInputOutputItem.U_RtgCode = routingOperationsItem.U_RtgCode;
                routingsOperationInputOutputItem.U_RtgOprCode = routingOperationsItem.U_RtgOprCode;
                routingsOperationInputOutputItem.U_OprCode = routingOperationsItem.U_OprCode;

                if (routingsOperationInputOutput.U_ItemCode != null)
                {
                    routingsOperationInputOutputItem.U_ItemCode = routingsOperationInputOutput.U_ItemCode;
                }

                // The item type, direction and in-time flag are cast from the model's values to
                // their enums. U_BaseLine is copied unchanged, and quantity and ratio are
                // converted to double; each is applied only when present.
                if (routingsOperationInputOutput.U_ItemType.HasValue)
                {
                    routingsOperationInputOutputItem.U_ItemType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(routingsOperationInputOutput.U_ItemType.Value);
                }
                if (routingsOperationInputOutput.U_BaseLine.HasValue)
                {
                    routingsOperationInputOutputItem.U_BaseLine = routingsOperationInputOutput.U_BaseLine.Value;
                }
                if (routingsOperationInputOutput.U_Direction.HasValue)
                {
                    routingsOperationInputOutputItem.U_Direction = (global::CylaLia.ProcessForce.API.Enumerators.ItemDirection)(routingsOperationInputOutput.U_Direction.Value);
                }
                if (routingsOperationInputOutput.U_InTimeCalc.HasValue)
                {
                    routingsOperationInputOutputItem.U_InTimeCalc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingsOperationInputOutput.U_InTimeCalc.Value);
                }
                if (routingsOperationInputOutput.U_Quantity.HasValue)
                {
                    routingsOperationInputOutputItem.U_Quantity = (double)routingsOperationInputOutput.U_Quantity.Value;
                }
                if (routingsOperationInputOutput.U_Ratio.HasValue)
                {
                    routingsOperationInputOutputItem.U_Ratio = (double)routingsOperationInputOutput.U_Ratio.Value;
                }

                // User-defined fields of the input/output line are written before its nested
                // property rows are touched.
                serializationOptions.UDFsToUdo(routingsOperationInputOutputItem, routingsOperationInputOutput, true);

                #region Routing Operation - Input Output - Properties

                // A missing nested list becomes an empty one. ForEach can then run, and the delete
                // query below finds no model line for any nested row of this line, so all of them
                // are removed. The new list is stored on the model object itself, so the caller
                // sees it afterwards.
                if (routingsOperationInputOutput.RoutingsOperationInputOutputProperties == null)
                {
                    routingsOperationInputOutput.RoutingsOperationInputOutputProperties = new System.Collections.Generic.List<BillOfMaterialRoutingOperationInputOutputProperties>();
                }

                // Read for each input/output line, after that line's own fields were written.
                var routingsOperationInputOutputPropertiesMasterBean = (udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;

                // Nested rows belong to this input/output line when their route, operation-line
                // and U_IOOprCode match the values now on the row just written. U_IOOprCode is
                // read from that row and not set by this code. Rows the model omits or that are
                // empty are buffered and deleted from the highest U_LineNum down.
                foreach (var childBean in routingsOperationInputOutputPropertiesMasterBean
                         .Where(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgCode == routingsOperationInputOutputItem.U_RtgCode
                                             && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgOprCode == routingsOperationInputOutputItem.U_RtgOprCode
                                             && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_IOOprCode == routingsOperationInputOutputItem.U_IOOprCode
                                             && (!routingsOperationInputOutput.RoutingsOperationInputOutputProperties.Any(routingsOperationInputOutputProperties => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_LineNum == routingsOperationInputOutputProperties.U_LineNum)
                                             || !(childBean as IAdvancedUDOChildBean).IsRowFilled()))
                                             .Select(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_LineNum)
                                             .OrderByDescending(u_LineNum => u_LineNum))
                {
                    udo.RoutingsOperationInputOutputProperties.DelRowAtPos(childBean);
                }

                // Unlike the outer sections, new and existing nested lines are handled in a single
                // pass in list order.
                routingsOperationInputOutput.RoutingsOperationInputOutputProperties.ForEach(routingsOperationInputOutputProperties =>
                {
                    IBillOfMaterialRoutingOperationInputOutputProperties billOfMaterialRoutingOperationInputOutputProperties;
                    if (routingsOperationInputOutputProperties.U_LineNum == 0)
                    {
                        // A new nested line reuses the trailing empty row or adds one, as in the
                        // other sections.
                        udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                        if ((udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RoutingsOperationInputOutputProperties.Add();
                            udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                        }
                        billOfMaterialRoutingOperationInputOutputProperties = udo.RoutingsOperationInputOutputProperties;
                    }
                    else
                    {
                        // An existing nested line is found by U_LineNum among all nested rows. The
                        // exception's field name is built with nameof, so it holds the interface
                        // name and not a full namespace path.
                        billOfMaterialRoutingOperationInputOutputProperties = routingsOperationInputOutputPropertiesMasterBean
                    .FirstOrDefault(childBean => (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_LineNum == routingsOperationInputOutputProperties.U_LineNum) as IBillOfMaterialRoutingOperationInputOutputProperties;

                        if (billOfMaterialRoutingOperationInputOutputProperties == null)
                        {
                            throw new NotFoundException($"{nameof(IBillOfMaterialRoutingOperationInputOutputProperties)}.{nameof(IBillOfMaterialRoutingOperationInputOutputProperties.U_LineNum)}", $"{routingsOperationInputOutputProperties.U_LineNum}");
                        }
                    }
                    // Keys come from the input/output row just written, not from
                    // routingOperationsItem. Of the model's own values, only word code and remarks
                    // are copied, and only when set.
                    billOfMaterialRoutingOperationInputOutputProperties.U_RtgOprCode = routingsOperationInputOutputItem.U_RtgOprCode;
                    billOfMaterialRoutingOperationInputOutputProperties.U_IOOprCode = routingsOperationInputOutputItem.U_IOOprCode;
                    billOfMaterialRoutingOperationInputOutputProperties.U_RtgCode = routingsOperationInputOutputItem.U_RtgCode;

                    if (routingsOperationInputOutputProperties.U_WordCode != null)
                    {
                        billOfMaterialRoutingOperationInputOutputProperties.U_WordCode = routingsOperationInputOutputProperties.U_WordCode;
                    }
                    if (routingsOperationInputOutputProperties.U_Remarks != null)
                    {
                        billOfMaterialRoutingOperationInputOutputProperties.U_Remarks = routingsOperationInputOutputProperties.U_Remarks;
                    }
                });

                #endregion Routing Operation - Input Output - Properties
            }

            #endregion Routing Operation - Input Output

            #region Routing Operation  - Relations

            // Relations are tied to the operation by line number rather than by codes: a relation
            // belongs here when its U_BaseLine equals the operation row's U_LineNum.
            var routingOperationRelations = routingOperations.RoutingsOperationRelation;
            var routingsOperationRelationMasterBean = udo.RoutingsOperationRelation.IMasterBean.Childs;
            var routingsOperationRelationsToDelete = routingsOperationRelationMasterBean.Where(childBean => (childBean as IBillOfMaterialRoutingOperationRelations).U_BaseLine == routingOperationsItem.U_LineNum
                                                                                                             && (!routingOperationRelations.Any(routingsOperationRelation => (childBean as IBillOfMaterialRoutingOperationRelations).U_LineNum == routingsOperationRelation.U_LineNum)
                                                                                                             || !(childBean as IAdvancedUDOChildBean).IsRowFilled()));
            // Buffered and removed from the highest line number down, like the other collections.
            foreach (var childBean in routingsOperationRelationsToDelete
                     .Select(childBean => (childBean as IBillOfMaterialRoutingOperationRelations).U_LineNum)
                     .OrderByDescending(u_LineNum => u_LineNum))
            {
                udo.RoutingsOperationRelation.DelRowAtPos(childBean);
            }

            // New relations (U_LineNum 0) are written first.
            var routingOperationRelation = routingOperations.RoutingsOperationRelation.Where(routingOperationRelation =>
            {
                return routingOperationRelation.U_LineNum == 0;
            });

            foreach (var item in routingOperationRelation)
            {
                RoutingOperationRelations(item);
            }

            // Existing relations are written next; Count is read during the loop, so a
            // zero-numbered relation is taken again only while the collection reports no rows.
            routingOperationRelation = routingOperations.RoutingsOperationRelation.Where(routingOperationRelation =>
            {
                return !(routingOperationRelation.U_LineNum == 0)
                        || udo.RoutingsOperationRelation.Count == 0;
            });

            foreach (var item in routingOperationRelation)
            {
                RoutingOperationRelations(item);
            }

            // Writes one relation. It links the relation to the operation through U_BaseLine and
            // copies the parent operation line and phantom codes when the model sets them.
            void RoutingOperationRelations(BillOfMaterialRoutingOperationRelations routingsOperationRelation)
            {
                IBillOfMaterialRoutingOperationRelations billOfMaterialRoutingOperationRelations = null;
                // A new relation reuses the trailing empty row or adds one.
                if (routingsOperationRelation.U_LineNum == 0)
                {
                    udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                    if ((udo.RoutingsOperationRelation as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationRelation.Add();
                        udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                    }
                    billOfMaterialRoutingOperationRelations = udo.RoutingsOperationRelation;
                }
                else
                {
                    // The lookup searches every relation row by U_LineNum, regardless of its
                    // current U_BaseLine; a missing number throws NotFoundException.
                    billOfMaterialRoutingOperationRelations = routingsOperationRelationMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialRoutingOperationRelations).U_LineNum == routingsOperationRelation.U_LineNum) as IBillOfMaterialRoutingOperationRelations;
                    if (billOfMaterialRoutingOperationRelations == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationRelations.U_LineNum", $"{routingsOperationRelation.U_LineNum}");
                    }
                }
                // Always assigned, so the row found above ends up under this operation's line even
                // if it was stored under another one.
                billOfMaterialRoutingOperationRelations.U_BaseLine = routingOperationsItem.U_LineNum;

                // The parent operation line is copied only when the model gives one; otherwise the
                // row keeps its stored value.
                if (routingsOperationRelation.U_POprLine.HasValue)
                {
                    billOfMaterialRoutingOperationRelations.U_POprLine = routingsOperationRelation.U_POprLine.Value;
                }
                if (routingsOperationRelation.U_PhantomOprCode != null)
                {
                    billOfMaterialRoutingOperationRelations.U_PhantomOprCode = routingsOperationRelation.U_PhantomOprCode;
                }
                if (routingsOperationRelation.U_PhantomItemCode != null)
                {
                    billOfMaterialRoutingOperationRelations.U_PhantomItemCode = routingsOperationRelation.U_PhantomItemCode;
                }

                // The relation's user-defined fields are copied onto the same row last.
                serializationOptions.UDFsToUdo(billOfMaterialRoutingOperationRelations, routingsOperationRelation, true);
            }

            #endregion Routing Operation - Relations
        }

        /// <summary>
        /// Brings the property rows of one operation resource in line with the model.
        /// routingOperationResources holds the wanted lines, and routingOperationResourcesItem is
        /// the UDO resource row whose route, operation-line and resource codes select and key those
        /// rows. It follows the same delete, new-line and existing-line sequence as
        /// RoutingOperationToUdo.
        /// </summary>
        protected void RoutingOperationResourcesToUdo(BillOfMaterialRoutingOperationResources routingOperationResources, IBillOfMaterialRoutingOperationResources routingOperationResourcesItem)
        {
            // Read once and used both for choosing rows to delete and for finding existing rows by
            // U_LineNum.
            var routingsOperationResourcePropertiesMasterBean = udo.RoutingsOperationResourceProperties.IMasterBean.Childs;

            #region Operation Resources - Operation Resource Properties

            // The property row's U_RtOpRscCode is compared with the resource row's
            // U_RtgOprRscCode, and the same pair is assigned when writing. Rows that match all
            // three codes but are absent from the model or empty are chosen.
            var routingsOperationResourceProperties = routingsOperationResourcePropertiesMasterBean
             .Where(childBean => (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgCode == routingOperationResourcesItem.U_RtgCode
                                 && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgOprCode == routingOperationResourcesItem.U_RtgOprCode
                                 && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtOpRscCode == routingOperationResourcesItem.U_RtgOprRscCode
                                 && (!routingOperationResources.RoutingsOperationResourceProperties.Any(routingsOperationResourceProperties => (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_LineNum == routingsOperationResourceProperties.U_LineNum)
                                 || !(childBean as IAdvancedUDOChildBean).IsRowFilled()));

            // OrderByDescending buffers the selection first, and rows go from the highest
            // U_LineNum down so that lower numbers still point at the same rows.
            foreach (var childBean in routingsOperationResourceProperties
                     .Select(childBean => (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_LineNum)
                     .OrderByDescending(u_LineNum => u_LineNum))
            {
                udo.RoutingsOperationResourceProperties.DelRowAtPos(childBean);
            }

            // Lines with U_LineNum 0 are new and are written before existing ones.
            var newRoutingsOperationResourceProperties = routingOperationResources.RoutingsOperationResourceProperties.Where(routingsOperationResourceProperties =>
            {
                return (routingsOperationResourceProperties.U_LineNum == 0);
            });

            foreach (var item in newRoutingsOperationResourceProperties)
            {
                RoutingsOperationResourceProperties(item);
            }

            // Existing lines are written next; Count is read while looping, so zero-numbered lines
            // come again only if the collection reports no rows.
            newRoutingsOperationResourceProperties = routingOperationResources.RoutingsOperationResourceProperties.Where(routingsOperationResourceProperties =>
            {
                return !(routingsOperationResourceProperties.U_LineNum == 0)
                        || udo.RoutingsOperationResourceProperties.Count == 0;
            });

            foreach (var item in newRoutingsOperationResourceProperties)
            {
                RoutingsOperationResourceProperties(item);
            }

            // Writes one resource property line: it chooses the row, sets the three keys from the
            // resource row, and copies the optional fields and user-defined fields.
            void RoutingsOperationResourceProperties(BillOfMaterialRoutingOperationResourceProperties routingsOperationResourceProperties)
            {
                IBillOfMaterialRoutingOperationResourceProperties billOfMaterialRoutingOperationResourceProperties = null;
                // A new line selects the last row, adds a row when that one is filled, and writes
                // to whichever row is current.
                if (routingsOperationResourceProperties.U_LineNum == 0)
                {
                    udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                    if ((udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationResourceProperties.Add();
                        udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                    }
                    billOfMaterialRoutingOperationResourceProperties = udo.RoutingsOperationResourceProperties;
                }
                else
                {
                    // Existing lines are found by U_LineNum among all resource property rows; a
                    // missing number throws NotFoundException.
                    billOfMaterialRoutingOperationResourceProperties = routingsOperationResourcePropertiesMasterBean.FirstOrDefault(childBean => (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_LineNum == routingsOperationResourceProperties.U_LineNum) as IBillOfMaterialRoutingOperationResourceProperties;
                    if (billOfMaterialRoutingOperationResourceProperties == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationResourceProperties.U_LineNum", $"{routingsOperationResourceProperties.U_LineNum}");
                    }
                }

                // Keys always come from the resource row, overriding any values the model line
                // holds.
                billOfMaterialRoutingOperationResourceProperties.U_RtgOprCode = routingOperationResourcesItem.U_RtgOprCode;
                billOfMaterialRoutingOperationResourceProperties.U_RtgCode = routingOperationResourcesItem.U_RtgCode;
                billOfMaterialRoutingOperationResourceProperties.U_RtOpRscCode = routingOperationResourcesItem.U_RtgOprRscCode;

                // Property and operation codes are taken from the model line only when not null.
                if (routingsOperationResourceProperties.U_PrpCode != null)
                {
                    billOfMaterialRoutingOperationResourceProperties.U_PrpCode = routingsOperationResourceProperties.U_PrpCode;
                }
                if (routingsOperationResourceProperties.U_OprCode != null)
                {
                    billOfMaterialRoutingOperationResourceProperties.U_OprCode = routingsOperationResourceProperties.U_OprCode;
                }

                // The condition type is cast to ConditionType, and the condition values are
                // converted to double; each is applied only when present.
                if (routingsOperationResourceProperties.U_PrpConType.HasValue)
                {
                    billOfMaterialRoutingOperationResourceProperties.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(routingsOperationResourceProperties.U_PrpConType.Value);
                }
                if (routingsOperationResourceProperties.U_PrpConValue.HasValue)
                {
                    billOfMaterialRoutingOperationResourceProperties.U_PrpConValue = (double)routingsOperationResourceProperties.U_PrpConValue.Value;
                }
                if (routingsOperationResourceProperties.U_PrpConValueTo.HasValue)
                {
                    billOfMaterialRoutingOperationResourceProperties.U_PrpConValueTo = (double)routingsOperationResourceProperties.U_PrpConValueTo.Value;
                }

                if (routingsOperationResourceProperties.U_UnitOfMeasure != null)
                {
                    billOfMaterialRoutingOperationResourceProperties.U_UnitOfMeasure = routingsOperationResourceProperties.U_UnitOfMeasure;
                }
                if (routingsOperationResourceProperties.U_WordCode != null)
                {
                    billOfMaterialRoutingOperationResourceProperties.U_WordCode = routingsOperationResourceProperties.U_WordCode;
                }
                if (routingsOperationResourceProperties.U_Remarks != null)
                {
                    billOfMaterialRoutingOperationResourceProperties.U_Remarks = routingsOperationResourceProperties.U_Remarks;
                }

                // User-defined fields of the resource property line are written onto the same row
                // last.
                serializationOptions.UDFsToUdo(billOfMaterialRoutingOperationResourceProperties, routingsOperationResourceProperties, true);
            }

            #endregion Operation Resources - Operation Resource Properties
        }

        #endregion Routing Operation
    }
}
