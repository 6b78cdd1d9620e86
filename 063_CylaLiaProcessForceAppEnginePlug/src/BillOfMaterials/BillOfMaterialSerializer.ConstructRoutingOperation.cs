/*
 * Copies one routing operation from the incoming model into the bill-of-material UDO, then brings
 * that operation's resources, resource properties, operation properties, input/output rows and
 * relations into line with the model. A model line number of 0 fills the last empty row or appends
 * a new one, and any other value must match an existing row. Only non-null model fields overwrite
 * UDO values, so a null scalar leaves the stored value unchanged. For each child collection, rows
 * of this operation that the model omits or that are unfilled are deleted first, and then each
 * model entry is written, mostly through sibling Construct* helpers. The UDO collections'
 * current-line cursors are shared state that the new-row path depends on.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialSerializer : ProcessForceUdoBeanSerializer<
        Models.Models.BillOfMaterials.BillOfMaterial, IBillOfMaterial>
    {
        /// <summary>
        /// Writes one model operation into udo under the routing given by routingsItem, and throws
        /// NotFoundException when a nonzero U_LineNum matches no row. routingOperationsMasterBean
        /// is searched for existing rows and is expected to hold the RoutingOperations child beans.
        /// </summary>
        private void ConstructRoutingOperation(IBillOfMaterial udo, IBillOfMaterialRouting routingsItem,
            List<IUDOChildBean> routingOperationsMasterBean,
            Models.Models.BillOfMaterials.BillOfMaterialRoutingOperations routingOperations)
        {
            var routingOperationsItem = default(IBillOfMaterialRoutingOperations);

            // A U_LineNum of 0 marks a row that is new to the UDO. Any other value must identify
            // an existing child row.
            if (routingOperations.U_LineNum == 0)
            {
                // Points the cursor at the last row and reuses it if it is still empty. Otherwise
                // a row is appended and the cursor moves to it. For example, with Count 3 and a
                // filled last row, Add makes Count 4 and the cursor moves to index 3.
                udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);

                if (udo.RoutingOperations.IsRowFilled())
                {
                    udo.RoutingOperations.Add();
                    udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
                }

                // The collection object serves as the row item, so every later assignment and read
                // goes to whichever row the cursor points at. U_RtgCode and U_RtgOprCode are read
                // through it until the end of this method, so the RoutingOperations cursor must
                // stay on this row throughout.
                routingOperationsItem = udo.RoutingOperations;
            }
            else
            {
                // Linear search by U_LineNum. The cast assumes every child bean implements
                // IBillOfMaterialRoutingOperations, and the first match wins if line numbers
                // repeat.
                routingOperationsItem = routingOperationsMasterBean.FirstOrDefault(childBean =>
                        ((IBillOfMaterialRoutingOperations) childBean).U_LineNum ==
                        routingOperations.U_LineNum) as
                    IBillOfMaterialRoutingOperations;

                // The exception carries the field path and the unmatched line number.
                if (routingOperationsItem == null)
                    throw new NotFoundException(
                        "CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperations.U_LineNum",
                        $"{routingOperations.U_LineNum}");
            }

            // The routing code always comes from the parent routing, not from the model, so the
            // row stays keyed to that routing. The deletion filters below match on this key.
            routingOperationsItem.U_RtgCode = routingsItem.U_RtgCode;
            // Each optional field is written only when the model supplies it, so a partial model
            // updates just the fields it carries.
            if (routingOperations.U_OprCode != null)
            {
                routingOperationsItem.U_OprCode = routingOperations.U_OprCode;
            }

            if (routingOperations.U_OprSequence != null)
            {
                routingOperationsItem.U_OprSequence = routingOperations.U_OprSequence.Value;
            }

            if (routingOperations.U_OprOverlayCode != null)
            {
                routingOperationsItem.U_OprOverlayCode = routingOperations.U_OprOverlayCode;
            }

            if (routingOperations.U_OprOverlayId != null)
            {
                routingOperationsItem.U_OprOverlayId = routingOperations.U_OprOverlayId.Value;
            }

            if (routingOperations.U_OprOverlayQty != null)
            {
                routingOperationsItem.U_OprOverlayQty = routingOperations.U_OprOverlayQty.Value;
            }

            if (routingOperations.U_Remarks != null)
            {
                routingOperationsItem.U_Remarks = routingOperations.U_Remarks;
            }

            if (routingOperations.U_IgnoreYield != null)
            {
                // The integer is cast straight to the enum, and C# does not check that it names a
                // defined member, so an out-of-range number is stored as is.
                routingOperationsItem.U_IgnoreYield = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingOperations.U_IgnoreYield.Value);
            }

            if (routingOperations.U_HasRelations != null)
            {
                routingOperationsItem.U_HasRelations = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingOperations.U_HasRelations.Value);
            }

            if (routingOperations.U_TestProtocolNo != null)
            {
                routingOperationsItem.U_TestProtocolNo = routingOperations.U_TestProtocolNo;
            }

            if (routingOperations.U_QCActive != null)
            {
                routingOperationsItem.U_QCActive = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingOperations.U_QCActive.Value);
            }

            if (routingOperations.U_Rounding != null)
            {
                routingOperationsItem.U_Rounding = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingOperations.U_Rounding.Value);
            }

            if (routingOperations.U_ForceExecOrder != null)
            {
                routingOperationsItem.U_ForceExecOrder = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingOperations.U_ForceExecOrder.Value);
            }

            if (routingOperations.U_RelationType != null)
            {
                // The same unchecked cast, here to OperationRelationType.
                routingOperationsItem.U_RelationType = (global::CylaLia.ProcessForce.API.Enumerators.OperationRelationType)(routingOperations.U_RelationType.Value);
            }

            if (routingOperations.U_PhantomBOMCode != null)
            {
                routingOperationsItem.U_PhantomBOMCode = routingOperations.U_PhantomBOMCode;
            }

            if (routingOperations.U_BindPhantom != null)
            {
                routingOperationsItem.U_BindPhantom = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingOperations.U_BindPhantom.Value);
            }

            // User-defined fields are copied after the standard ones, onto the same row the cursor
            // selected.
            UdfSerializer.UDFsToUdo(routingOperationsItem, routingOperations, true);

            #region RoutingOperationResources

            // A null resource list becomes an empty one. Every existing resource row of this
            // operation then fails the Any test below and is deleted. A missing list therefore
            // clears the rows, unlike a missing scalar field, which leaves its value alone.
            if (routingOperations.RoutingOperationResources == null)
                routingOperations.RoutingOperationResources =
                    new List<Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationResources>();

            // The same child list is used both to pick rows for deletion and, after the deletions,
            // to find existing rows by U_LineNum.
            var routingOperationResourcesMasterBean =
                udo.RoutingOperationResources.IMasterBean.Childs;
            // Selects resource rows of this routing and operation that are either absent from the
            // model by U_LineNum or not filled. OrderByDescending buffers all matches before the
            // first deletion runs. Deleting from the highest position down keeps the remaining
            // positions valid. For example, with positions 1 and 3, deleting 3 first leaves 1 in
            // place, while deleting 1 first would shift the old 3 to 2.
            foreach (var childBean in routingOperationResourcesMasterBean
                .Where(childBean =>
                    ((IBillOfMaterialRoutingOperationResources) childBean).U_RtgCode ==
                    routingOperationsItem.U_RtgCode &&
                    ((IBillOfMaterialRoutingOperationResources) childBean).U_RtgOprCode ==
                    routingOperationsItem.U_RtgOprCode &&
                    (!routingOperations.RoutingOperationResources.Any(routingOperationResources =>
                        ((IBillOfMaterialRoutingOperationResources) childBean).U_LineNum ==
                        routingOperationResources.U_LineNum) ||
                     !(childBean as IAdvancedUDOChildBean).IsRowFilled())).Select(childBean =>
                    childBean.CurrentLine).OrderByDescending(_ => _))
            {
                // Removes the row at the collected position.
                udo.RoutingOperationResources.DelRowAtPos(childBean);
            }

            // Each model resource is resolved to a UDO row with the same new-or-existing rule used
            // for operations, and then its fields are copied.
            routingOperations.RoutingOperationResources.ForEach(routingOperationResources =>
            {
                var routingOperationResourcesItem = default(IBillOfMaterialRoutingOperationResources);

                if (routingOperationResources.U_LineNum == 0)
                {
                    // The same empty-last-row reuse as for operations, applied to the resource
                    // collection's own cursor.
                    udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);

                    if (udo.RoutingOperationResources.IsRowFilled())
                    {
                        udo.RoutingOperationResources.Add();
                        udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources
                                                                         .Count - 1);
                    }

                    // For a new row the collection again stands in for the item, so the helpers
                    // called later in this iteration read and write through its cursor.
                    routingOperationResourcesItem = udo.RoutingOperationResources;
                }
                else
                {
                    // The U_LineNum lookup covers all resource rows in the UDO, not only those of
                    // this operation.
                    routingOperationResourcesItem = routingOperationResourcesMasterBean.FirstOrDefault(
                            childBean =>
                                ((IBillOfMaterialRoutingOperationResources) childBean).U_LineNum ==
                                routingOperationResources.U_LineNum) as
                        IBillOfMaterialRoutingOperationResources;

                    // An unknown nonzero line number aborts the whole construction with this
                    // exception.
                    if (routingOperationResourcesItem == null)
                        throw new NotFoundException(
                            "CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationResources.U_LineNum",
                            $"{routingOperationResources.U_LineNum}");
                }

                // Links the resource to its parent by copying both keys from the operation row.
                // This overrides whatever the model holds, so the resource always belongs to this
                // operation.
                routingOperationResourcesItem.U_RtgCode    = routingOperationsItem.U_RtgCode;
                routingOperationResourcesItem.U_RtgOprCode = routingOperationsItem.U_RtgOprCode;
                // From here the resource follows the same rule: only non-null model values are
                // written.
                if (routingOperationResources.U_OprCode != null)
                {
                    routingOperationResourcesItem.U_OprCode = routingOperationResources.U_OprCode;
                }

                if (routingOperationResources.U_RscCode != null)
                {
                    routingOperationResourcesItem.U_RscCode = routingOperationResources.U_RscCode;
                }

                if (routingOperationResources.U_IsDefault != null)
                {
                    routingOperationResourcesItem.U_IsDefault = routingOperationResources.U_IsDefault;
                }

                if (routingOperationResources.U_MachineCode != null)
                {
                    routingOperationResourcesItem.U_MachineCode = routingOperationResources.U_MachineCode;
                }

                if (routingOperationResources.U_QueueTime != null)
                {
                    routingOperationResourcesItem.U_QueueTime = routingOperationResources.U_QueueTime.Value;
                }

                if (routingOperationResources.U_SetupTime != null)
                {
                    routingOperationResourcesItem.U_SetupTime = routingOperationResources.U_SetupTime.Value;
                }

                if (routingOperationResources.U_RunTime != null)
                {
                    routingOperationResourcesItem.U_RunTime = routingOperationResources.U_RunTime.Value;
                }

                if (routingOperationResources.U_StockTime != null)
                {
                    routingOperationResourcesItem.U_StockTime = routingOperationResources.U_StockTime.Value;
                }

                if (routingOperationResources.U_RunRate != null)
                {
                    // Rate fields are cast to RateType without any range check.
                    routingOperationResourcesItem.U_RunRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_RunRate.Value);
                }

                if (routingOperationResources.U_StockRate != null)
                {
                    routingOperationResourcesItem.U_StockRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_StockRate.Value);
                }

                if (routingOperationResources.U_SetupRate != null)
                {
                    routingOperationResourcesItem.U_SetupRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_SetupRate.Value);
                }

                if (routingOperationResources.U_QueueRate != null)
                {
                    routingOperationResourcesItem.U_QueueRate = (global::CylaLia.ProcessForce.API.Enumerators.RateType)(routingOperationResources.U_QueueRate.Value);
                }

                if (routingOperationResources.U_Remarks != null)
                {
                    routingOperationResourcesItem.U_Remarks = routingOperationResources.U_Remarks;
                }

                if (routingOperationResources.U_HasCycles != null)
                {
                    routingOperationResourcesItem.U_HasCycles = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(routingOperationResources.U_HasCycles.Value);
                }

                if (routingOperationResources.U_CycleCap != null)
                {
                    routingOperationResourcesItem.U_CycleCap = routingOperationResources.U_CycleCap.Value;
                }

                if (routingOperationResources.U_NrOfResources != null)
                {
                    routingOperationResourcesItem.U_NrOfResources =
                        routingOperationResources.U_NrOfResources.Value;
                }

                if (routingOperationResources.U_IssueType != null)
                {
                    // IssueType gets the same unchecked cast.
                    routingOperationResourcesItem.U_IssueType = (global::CylaLia.ProcessForce.API.Enumerators.IssueType)(routingOperationResources.U_IssueType.Value);
                }

                if (routingOperationResources.U_Project != null)
                {
                    routingOperationResourcesItem.U_Project = routingOperationResources.U_Project;
                }

                if (routingOperationResources.U_OcrCode != null)
                {
                    routingOperationResourcesItem.U_OcrCode = routingOperationResources.U_OcrCode;
                }

                if (routingOperationResources.U_OcrCode2 != null)
                {
                    routingOperationResourcesItem.U_OcrCode2 = routingOperationResources.U_OcrCode2;
                }

                if (routingOperationResources.U_OcrCode3 != null)
                {
                    routingOperationResourcesItem.U_OcrCode3 = routingOperationResources.U_OcrCode3;
                }

                if (routingOperationResources.U_OcrCode4 != null)
                {
                    routingOperationResourcesItem.U_OcrCode4 = routingOperationResources.U_OcrCode4;
                }

                if (routingOperationResources.U_OcrCode5 != null)
                {
                    routingOperationResourcesItem.U_OcrCode5 = routingOperationResources.U_OcrCode5;
                }

                // The resource's user-defined fields are copied last, onto the row just resolved.
                UdfSerializer.UDFsToUdo(routingOperationResourcesItem, routingOperationResources, true);

                #region RoutingsOperationResourceProperties

                // A null property list becomes an empty one, so the deletion step treats the model
                // as having no properties for this resource.
                if (routingOperationResources.RoutingsOperationResourceProperties == null)
                    routingOperationResources.RoutingsOperationResourceProperties =
                        new List<Models.Models.BillOfMaterials.
                            BillOfMaterialRoutingOperationResourceProperties>();

                var routingsOperationResourcePropertiesMasterBean =
                    udo.RoutingsOperationResourceProperties.IMasterBean.Childs;
                // IsRoutingOperationResourcePropertyRemoved decides which rows go, given the
                // operation and the model resource. Positions are deleted in descending order for
                // the same reason as above.
                foreach (var childBean in
                    routingsOperationResourcePropertiesMasterBean
                        .Where(childBean => IsRoutingOperationResourcePropertyRemoved(childBean,
                            routingOperationsItem, routingOperationResources))
                        .Select(childBean => childBean.CurrentLine).OrderByDescending(_ => _))
                {
                    udo.RoutingsOperationResourceProperties.DelRowAtPos(childBean);
                }

                // Each property is written against the resolved resource item. When that item is
                // the collection itself, its cursor must still point at this resource's row.
                routingOperationResources.RoutingsOperationResourceProperties.ForEach(
                    routingOperationResourceProperties =>
                        ConstructRoutingOperationResourceProperties(udo, routingOperationsItem,
                            routingOperationResourcesItem, routingsOperationResourcePropertiesMasterBean,
                            routingOperationResourceProperties));

                #endregion
            });

            #endregion

            #region RoutingOperationProperties

            // Operation-level properties follow the same pattern, and a null list deletes all of
            // this operation's property rows.
            if (routingOperations.RoutingOperationProperties == null)
                routingOperations.RoutingOperationProperties =
                    new List<Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationProperties>();

            var routingOperationPropertiesMasterBean =
                udo.RoutingOperationProperties.IMasterBean.Childs;
            // Uses the same criteria as resources: the routing and operation keys match, and the
            // U_LineNum is either missing from the model or the row is unfilled.
            foreach (var childBean in routingOperationPropertiesMasterBean
                .Where(childBean =>
                    ((IBillOfMaterialRoutingOperationProperties) childBean).U_RtgCode ==
                    routingOperationsItem.U_RtgCode &&
                    ((IBillOfMaterialRoutingOperationProperties) childBean).U_RtgOprCode ==
                    routingOperationsItem.U_RtgOprCode &&
                    (!routingOperations.RoutingOperationProperties.Any(routingOperationProperties =>
                        ((IBillOfMaterialRoutingOperationProperties) childBean).U_LineNum ==
                        routingOperationProperties.U_LineNum) ||
                     !(childBean as IAdvancedUDOChildBean).IsRowFilled())).Select(childBean =>
                    childBean.CurrentLine).OrderByDescending(_ => _))
            {
                // Deleting in descending position order keeps the positions still queued valid.
                udo.RoutingOperationProperties.DelRowAtPos(childBean);
            }

            // ConstructRoutingOperationProperties resolves or appends each row and fills it from
            // the model.
            routingOperations.RoutingOperationProperties.ForEach(routingOperationProperties =>
                ConstructRoutingOperationProperties(udo, routingOperationsItem,
                    routingOperationPropertiesMasterBean, routingOperationProperties));

            #endregion

            #region RoutingsOperationInputOutput

            // Input/output rows start with the same null-to-empty step, so an absent list removes
            // the existing rows that IsRoutingOperationInputOutputRemoved selects.
            if (routingOperations.RoutingsOperationInputOutput == null)
                routingOperations.RoutingsOperationInputOutput =
                    new List<Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationInputOutput>();

            var routingsOperationInputOutputMasterBean =
                udo.RoutingsOperationInputOutput.IMasterBean.Childs;
            // Unlike the inline filters above, this predicate receives the model operation and the
            // operation row and decides on its own.
            foreach (var childBean in routingsOperationInputOutputMasterBean
                .Where(childBean => IsRoutingOperationInputOutputRemoved(childBean, routingOperations,
                    routingOperationsItem))
                .Select(childBean => childBean.CurrentLine).OrderByDescending(_ => _))
            {
                udo.RoutingsOperationInputOutput.DelRowAtPos(childBean);
            }

            // Each model input/output entry is written after the deletions, so lookups see the
            // trimmed collection.
            routingOperations.RoutingsOperationInputOutput.ForEach(routingOperationInputOutput =>
                ConstructRoutingOperationInputOutput(udo, routingOperationsItem,
                    routingsOperationInputOutputMasterBean, routingOperationInputOutput));

            #endregion

            #region RoutingsOperationRelation

            // Relations follow the same reconcile-then-write order as the other child collections.
            if (routingOperations.RoutingsOperationRelation == null)
                routingOperations.RoutingsOperationRelation =
                    new List<Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationRelations>();

            var routingsOperationRelationMasterBean =
                udo.RoutingsOperationRelation.IMasterBean.Childs;
            // IsRoutingOperationRelationRemoved chooses the rows to delete, which are removed from
            // the highest position down.
            foreach (var childBean in routingsOperationRelationMasterBean
                .Where(childBean => IsRoutingOperationRelationRemoved(childBean, routingOperations,
                    routingOperationsItem))
                .Select(childBean => childBean.CurrentLine).OrderByDescending(_ => _))
            {
                udo.RoutingsOperationRelation.DelRowAtPos(childBean);
            }

            // Relations are written last, after the operation row and all its other children have
            // been settled.
            routingOperations.RoutingsOperationRelation.ForEach(routingOperationRelation =>
                ConstructRoutingOperationRelation(udo, routingOperationsItem,
                    routingsOperationRelationMasterBean, routingOperationRelation));

            #endregion
        }
    }
}
