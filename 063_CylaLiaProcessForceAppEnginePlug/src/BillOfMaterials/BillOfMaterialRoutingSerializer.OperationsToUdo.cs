/*
 * Writes a routing model and its nested operation lists into the routing's parent bill-of-material
 * object; the reverse direction is left entirely to the base serializer. For each model operation,
 * ModelToUdo finds the existing operation row by line number, or reuses or appends a trailing row
 * when the line number is 0, and copies only the values the model supplies. Four child tables
 * follow for that operation: resources with their property rows, operation properties, inputs and
 * outputs, and relations. For each table it first deletes the rows of this routing and operation
 * that the model no longer lists or that are empty, then finds or appends a row for every model
 * entry. All these rows sit in flat tables on the parent object and are tied to an operation only
 * through the routing and operation codes written here.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialRoutingSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRouting, IBillOfMaterialRouting>
    {
        /// <summary>
        /// Reading a routing row back into a model adds nothing here; nested operation rows are not
        /// read by this override.
        /// </summary>
        public override void UdoToModel(object model, IBillOfMaterialRouting udoChild)
        {
            base.UdoToModel(model, udoChild);
        }

        /// <summary>
        /// Pushes the model's operations and their child lists onto the parent bill of material,
        /// creating, updating or deleting rows. Rows with an unknown nonzero line number raise
        /// NotFoundException, possibly after earlier operations have already been written.
        /// </summary>
        public override void ModelToUdo(IBillOfMaterialRouting udoChild, object model)
        {
            // The operation table and every child table live on the parent object, not on the
            // routing row itself, so all row edits go through this reference.
            var udo = udoChild.UDOMasterBean as IBillOfMaterial;
            // Existing operation rows are looked up in this list by line number. It is read once,
            // before the base call and before any row is added.
            var routingOperationsMasterBean = udo.RoutingOperations.IMasterBean.Childs;

            // The routing row's own fields, including the U_RtgCode that is copied onto every
            // operation below, are written by the base serializer before the operations are
            // handled.
            base.ModelToUdo(udoChild, model);
            var serializationModel = (BillOfMaterialRouting)model;
            serializationModel.RoutingOperations.ForEach(routingOperations =>
            {
                IBillOfMaterialRoutingOperations routingOperationsItem = null;

                // Line number 0 marks an operation that is not yet stored. Any other value must
                // match a row that already exists.
                if (routingOperations.U_LineNum == 0)
                {
                    // Moves the table cursor to the last row. With Count 3 that is index 2: if row
                    // 2 is still empty it is filled, otherwise Add makes Count 4 and the cursor
                    // moves to index 3.
                    udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
                    if (udo.RoutingOperations.IsRowFilled())
                    {
                        udo.RoutingOperations.Add();
                        udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count - 1);
                    }

                    // The table itself stands for its current row, so writes through this
                    // reference land in the row the cursor was just set to.
                    routingOperationsItem = udo.RoutingOperations;
                }
                else
                {
                    // The search compares line numbers only, over every operation row of the bill
                    // of material, without filtering on the routing code.
                    routingOperationsItem = routingOperationsMasterBean
                        .FirstOrDefault(childBean =>
                            (childBean as IBillOfMaterialRoutingOperations).U_LineNum == routingOperations.U_LineNum) as IBillOfMaterialRoutingOperations;
                    // The exception carries the field name and the missing line number as text.
                    if (routingOperationsItem is null) throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperations.U_LineNum", $"{routingOperations.U_LineNum}");
                }
                // The operation always takes the routing's code, so an operation sent under this
                // routing is re-pointed to it even if the row held another code.
                routingOperationsItem.U_RtgCode = udoChild.U_RtgCode;
                // A null model value leaves the stored field untouched, so a partial model only
                // changes the fields it supplies and cannot clear a field to empty.
                if (routingOperations.U_OprCode != null) routingOperationsItem.U_OprCode = routingOperations.U_OprCode;
                if (routingOperations.U_OprSequence != null) routingOperationsItem.U_OprSequence = routingOperations.U_OprSequence.Value;
                if (routingOperations.U_OprOverlayCode != null) routingOperationsItem.U_OprOverlayCode = routingOperations.U_OprOverlayCode;
                if (routingOperations.U_OprOverlayId != null) routingOperationsItem.U_OprOverlayId = routingOperations.U_OprOverlayId.Value;
                if (routingOperations.U_OprOverlayQty != null) routingOperationsItem.U_OprOverlayQty = routingOperations.U_OprOverlayQty.Value;
                if (routingOperations.U_Remarks != null) routingOperationsItem.U_Remarks = routingOperations.U_Remarks;
                if (routingOperations.U_IgnoreYield != null) routingOperationsItem.U_IgnoreYield = routingOperations.U_IgnoreYield.Value;
                if (routingOperations.U_HasRelations != null) routingOperationsItem.U_HasRelations = routingOperations.U_HasRelations.Value;
                if (routingOperations.U_TestProtocolNo != null) routingOperationsItem.U_TestProtocolNo = routingOperations.U_TestProtocolNo;
                if (routingOperations.U_QCActive != null) routingOperationsItem.U_QCActive = routingOperations.U_QCActive.Value;
                if (routingOperations.U_Rounding != null) routingOperationsItem.U_Rounding = routingOperations.U_Rounding.Value;
                if (routingOperations.U_ForceExecOrder != null) routingOperationsItem.U_ForceExecOrder = routingOperations.U_ForceExecOrder.Value;
                if (routingOperations.U_RelationType != null) routingOperationsItem.U_RelationType = routingOperations.U_RelationType.Value;
                if (routingOperations.U_PhantomBOMCode != null) routingOperationsItem.U_PhantomBOMCode = routingOperations.U_PhantomBOMCode;
                if (routingOperations.U_BindPhantom != null) routingOperationsItem.U_BindPhantom = routingOperations.U_BindPhantom.Value;
                // Copies this operation's user-defined field values from the model onto the same
                // row.
                UDFsToUdo(routingOperationsItem, routingOperations, true);

                #region RoutingOperationResources

                // A missing resource list is replaced by an empty one on the model itself. The
                // delete step then removes every resource row of this operation.
                if (routingOperations.RoutingOperationResources is null)
                    routingOperations.RoutingOperationResources = new List<BillOfMaterialRoutingOperationResources>();
                // This list is read again for each operation, so it reflects the deletions and
                // additions made for earlier operations.
                var routingOperationResourcesMasterBean = udo.RoutingOperationResources.IMasterBean.Childs;
                var rowsToDel = from childBean in routingOperationResourcesMasterBean
                                where (childBean as IBillOfMaterialRoutingOperationResources).U_RtgCode == routingOperationsItem.U_RtgCode
                                    && (childBean as IBillOfMaterialRoutingOperationResources).U_RtgOprCode == routingOperationsItem.U_RtgOprCode
                                    && (!routingOperations.RoutingOperationResources.Any(routingOperationResources => (childBean as IBillOfMaterialRoutingOperationResources).U_LineNum == routingOperationResources.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                                select routingOperationResourcesMasterBean.IndexOf(childBean);
                // OrderByDescending reads the whole query before the first deletion, so the
                // positions are all taken from the unchanged table. Deleting from the highest
                // position down keeps the lower positions valid; deleting position 2 before 5
                // would shift the row at 5 to 4.
                foreach (var rowToDel in rowsToDel.Select(i => i).OrderByDescending(i => i))
                {
                    udo.RoutingOperationResources.DelRowAtPos(rowToDel);
                }
                // Each model resource is either matched to a stored row by line number or written
                // into a reused or new trailing row, using the same rule as the operations.
                routingOperations.RoutingOperationResources.ForEach(routingOperationResources =>
                {
                    IBillOfMaterialRoutingOperationResources routingOperationResourcesItem = null;

                    // Zero means a new resource. The last resource row is reused when empty,
                    // otherwise a row is appended and the cursor moves to it.
                    if (routingOperationResources.U_LineNum == 0)
                    {
                        udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                        if (udo.RoutingOperationResources.IsRowFilled())
                        {
                            udo.RoutingOperationResources.Add();
                            udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                        }

                        routingOperationResourcesItem = udo.RoutingOperationResources;
                    }
                    else
                    {
                        // As with operations, the match uses the line number alone and covers
                        // resource rows of every operation.
                        routingOperationResourcesItem = routingOperationResourcesMasterBean
                            .FirstOrDefault(childBean =>
                                (childBean as IBillOfMaterialRoutingOperationResources).U_LineNum == routingOperationResources.U_LineNum) as IBillOfMaterialRoutingOperationResources;
                        if (routingOperationResourcesItem is null) throw new NotFoundException("CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterialRoutingOperationResources.U_LineNum", $"{routingOperationResources.U_LineNum}");
                    }
                    // Both link codes come from the operation row after it was updated. That row
                    // is the only thing tying this resource to its operation.
                    routingOperationResourcesItem.U_RtgCode = routingOperationsItem.U_RtgCode;
                    routingOperationResourcesItem.U_RtgOprCode = routingOperationsItem.U_RtgOprCode;
                    // Null values keep what the row already has; this holds for every optional
                    // field copied below.
                    if (routingOperationResources.U_OprCode != null) routingOperationResourcesItem.U_OprCode = routingOperationResources.U_OprCode;
                    if (routingOperationResources.U_RscCode != null) routingOperationResourcesItem.U_RscCode = routingOperationResources.U_RscCode;
                    if (routingOperationResources.U_IsDefault != null) routingOperationResourcesItem.U_IsDefault = routingOperationResources.U_IsDefault;
                    if (routingOperationResources.U_MachineCode != null) routingOperationResourcesItem.U_MachineCode = routingOperationResources.U_MachineCode;
                    if (routingOperationResources.U_QueueTime != null) routingOperationResourcesItem.U_QueueTime = routingOperationResources.U_QueueTime.Value;
                    if (routingOperationResources.U_SetupTime != null) routingOperationResourcesItem.U_SetupTime = routingOperationResources.U_SetupTime.Value;
                    if (routingOperationResources.U_RunTime != null) routingOperationResourcesItem.U_RunTime = routingOperationResources.U_RunTime.Value;
                    if (routingOperationResources.U_StockTime != null) routingOperationResourcesItem.U_StockTime = routingOperationResources.U_StockTime.Value;
                    if (routingOperationResources.U_RunRate != null) routingOperationResourcesItem.U_RunRate = routingOperationResources.U_RunRate.Value;
                    if (routingOperationResources.U_StockRate != null) routingOperationResourcesItem.U_StockRate = routingOperationResources.U_StockRate.Value;
                    if (routingOperationResources.U_SetupRate != null) routingOperationResourcesItem.U_SetupRate = routingOperationResources.U_SetupRate.Value;
                    if (routingOperationResources.U_QueueRate != null) routingOperationResourcesItem.U_QueueRate = routingOperationResources.U_QueueRate.Value;
                    if (routingOperationResources.U_Remarks != null) routingOperationResourcesItem.U_Remarks = routingOperationResources.U_Remarks;
                    if (routingOperationResources.U_HasCycles != null) routingOperationResourcesItem.U_HasCycles = routingOperationResources.U_HasCycles.Value;
                    if (routingOperationResources.U_CycleCap != null) routingOperationResourcesItem.U_CycleCap = routingOperationResources.U_CycleCap.Value;
                    if (routingOperationResources.U_NrOfResources != null) routingOperationResourcesItem.U_NrOfResources = routingOperationResources.U_NrOfResources.Value;
                    if (routingOperationResources.U_IssueType != null) routingOperationResourcesItem.U_IssueType = routingOperationResources.U_IssueType.Value;
                    if (routingOperationResources.U_Project != null) routingOperationResourcesItem.U_Project = routingOperationResources.U_Project;
                    if (routingOperationResources.U_OcrCode != null) routingOperationResourcesItem.U_OcrCode = routingOperationResources.U_OcrCode;
                    if (routingOperationResources.U_OcrCode2 != null) routingOperationResourcesItem.U_OcrCode2 = routingOperationResources.U_OcrCode2;
                    if (routingOperationResources.U_OcrCode3 != null) routingOperationResourcesItem.U_OcrCode3 = routingOperationResources.U_OcrCode3;
                    if (routingOperationResources.U_OcrCode4 != null) routingOperationResourcesItem.U_OcrCode4 = routingOperationResources.U_OcrCode4;
                    if (routingOperationResources.U_OcrCode5 != null) routingOperationResourcesItem.U_OcrCode5 = routingOperationResources.U_OcrCode5;
                    // User-defined fields of the resource are copied after the standard fields,
                    // onto the same row.
                    UDFsToUdo(routingOperationResourcesItem, routingOperationResources, true);

                    #region RoutingsOperationResourceProperties

                    // A missing property list is treated as empty, so this resource keeps no
                    // property rows of its own.
                    if (routingOperationResources.RoutingsOperationResourceProperties is null)
                        routingOperationResources.RoutingsOperationResourceProperties = new List<BillOfMaterialRoutingOperationResourceProperties>();
                    // This list is read again for each resource, so rows added while handling an
                    // earlier resource of the same operation are included.
                    var routingsOperationResourcePropertiesMasterBean = udo.RoutingsOperationResourceProperties.IMasterBean.Childs;
                    // The match uses the routing and operation codes, just like the resource rows
                    // above. No resource line is part of the filter, so a row is kept while any
                    // resource of this operation still lists its line number.
                    var routingsOperationResourcePropertiesRowsToDel = from childBean in routingsOperationResourcePropertiesMasterBean
                                                                       where (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgCode == routingOperationsItem.U_RtgCode
                                                                           && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgOprCode == routingOperationsItem.U_RtgOprCode
                                                                           && (!routingOperations.RoutingOperationResources.Any(operationResource => operationResource.RoutingsOperationResourceProperties != null && operationResource.RoutingsOperationResourceProperties.Any(routingOperationResourceProperties => (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_LineNum == routingOperationResourceProperties.U_LineNum)) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                                                                       select routingsOperationResourcePropertiesMasterBean.IndexOf(childBean);
                    // Positions are gathered in full before any row is removed and deleted from
                    // the highest down, as for resources.
                    foreach (var routingsOperationResourcePropertiesRowToDel in routingsOperationResourcePropertiesRowsToDel.Select(i => i).OrderByDescending(i => i))
                    {
                        udo.RoutingsOperationResourceProperties.DelRowAtPos(routingsOperationResourcePropertiesRowToDel);
                    }
                    // Property rows only receive their link codes here; no other model field or
                    // user-defined field of a property is written.
                    routingOperationResources.RoutingsOperationResourceProperties.ForEach(routingOperationResourceProperties =>
                    {
                        IBillOfMaterialRoutingOperationResourceProperties routingOperationResourcePropertiesItem = null;

                        // Zero means a new property row, placed in the last empty row or in a
                        // freshly appended one.
                        if (routingOperationResourceProperties.U_LineNum == 0)
                        {
                            udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                            if (udo.RoutingsOperationResourceProperties.IsRowFilled())
                            {
                                udo.RoutingsOperationResourceProperties.Add();
                                udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                            }

                            routingOperationResourcePropertiesItem = udo.RoutingsOperationResourceProperties;
                        }
                        else
                        {
                            // The lookup matches on line number alone, across the property rows of
                            // every operation.
                            routingOperationResourcePropertiesItem = routingsOperationResourcePropertiesMasterBean
                                .FirstOrDefault(childBean =>
                                    (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_LineNum == routingOperationResourceProperties.U_LineNum) as IBillOfMaterialRoutingOperationResourceProperties;
                            // Unlike the operation and resource lookups, the exception here names
                            // the field only by its short member name.
                            if (routingOperationResourcePropertiesItem is null) throw new NotFoundException(nameof(IBillOfMaterialRoutingOperationResourceProperties.U_LineNum), $"{routingOperationResourceProperties.U_LineNum}");
                        }
                        // Both codes come from the updated operation row, so a property follows
                        // its operation even if it was stored under other codes.
                        routingOperationResourcePropertiesItem.U_RtgCode = routingOperationsItem.U_RtgCode;
                        routingOperationResourcePropertiesItem.U_RtgOprCode = routingOperationsItem.U_RtgOprCode;
                    });

                    #endregion
                });

                #endregion

                #region RoutingOperationProperties

                // A missing list counts as empty, so every property row of this operation is then
                // deleted.
                if (routingOperations.RoutingOperationProperties is null)
                    routingOperations.RoutingOperationProperties = new List<BillOfMaterialRoutingOperationProperties>();
                // This list is read once per operation, after all resource handling for that
                // operation is done.
                var routingOperationPropertiesMasterBean = udo.RoutingOperationProperties.IMasterBean.Childs;
                // Picks the positions of rows linked to this routing and operation that the model
                // does not list by line number, together with empty rows.
                var propertiesRowsToDel = from childBean in routingOperationPropertiesMasterBean
                                          where (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgCode == routingOperationsItem.U_RtgCode
                                              && (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgOprCode == routingOperationsItem.U_RtgOprCode
                                              && (!routingOperations.RoutingOperationProperties.Any(routingOperationProperties => (childBean as IBillOfMaterialRoutingOperationProperties).U_LineNum == routingOperationProperties.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                                          select routingOperationPropertiesMasterBean.IndexOf(childBean);
                // The query is fully read before the first deletion, and rows are removed from the
                // highest position down so the remaining positions stay correct.
                foreach (var propertiesRowToDel in propertiesRowsToDel.Select(i => i).OrderByDescending(i => i))
                {
                    udo.RoutingOperationProperties.DelRowAtPos(propertiesRowToDel);
                }
                // Only the two link codes are written to each property row; its other fields stay
                // as stored or as defaulted on a new row.
                routingOperations.RoutingOperationProperties.ForEach(routingOperationProperties =>
                {
                    IBillOfMaterialRoutingOperationProperties routingOperationPropertiesItem = null;

                    // Line number 0 adds or reuses the trailing row; any other value must already
                    // exist, or NotFoundException is thrown.
                    if (routingOperationProperties.U_LineNum == 0)
                    {
                        udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                        if (udo.RoutingOperationProperties.IsRowFilled())
                        {
                            udo.RoutingOperationProperties.Add();
                            udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                        }

                        routingOperationPropertiesItem = udo.RoutingOperationProperties;
                    }
                    else
                    {
                        routingOperationPropertiesItem = routingOperationPropertiesMasterBean
                            .FirstOrDefault(childBean =>
                                (childBean as IBillOfMaterialRoutingOperationProperties).U_LineNum == routingOperationProperties.U_LineNum) as IBillOfMaterialRoutingOperationProperties;
                        if (routingOperationPropertiesItem is null) throw new NotFoundException(nameof(IBillOfMaterialRoutingOperationProperties.U_LineNum), $"{routingOperationProperties.U_LineNum}");
                    }
                    // Both codes are taken from the updated operation row, linking this property
                    // to it.
                    routingOperationPropertiesItem.U_RtgCode = routingOperationsItem.U_RtgCode;
                    routingOperationPropertiesItem.U_RtgOprCode = routingOperationsItem.U_RtgOprCode;
                });

                #endregion

                #region RoutingsOperationInputOutput

                // A missing list is treated as empty, which removes every input and output row of
                // this operation.
                if (routingOperations.RoutingsOperationInputOutput is null)
                    routingOperations.RoutingsOperationInputOutput = new List<BillOfMaterialRoutingOperationInputOutput>();
                var routingsOperationInputOutputMasterBean = udo.RoutingsOperationInputOutput.IMasterBean.Childs;
                // Chooses input and output rows under this routing and operation whose line
                // numbers are absent from the model, or which are empty.
                var routingsOperationInputOutputRowsToDel = from childBean in routingsOperationInputOutputMasterBean
                                                            where (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgCode == routingOperationsItem.U_RtgCode
                                                                && (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgOprCode == routingOperationsItem.U_RtgOprCode
                                                                && (!routingOperations.RoutingsOperationInputOutput.Any(routingOperationInputOutput =>
                                                                    (childBean as IBillOfMaterialRoutingOperationInputOutput).U_LineNum == routingOperationInputOutput.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                                                            select routingsOperationInputOutputMasterBean.IndexOf(childBean);
                // Deletion runs from the highest position down so that each removal leaves the
                // lower pending positions pointing at the same rows.
                foreach (var routingsOperationInputOutputRowToDel in routingsOperationInputOutputRowsToDel.Select(i => i).OrderByDescending(i => i))
                {
                    udo.RoutingsOperationInputOutput.DelRowAtPos(routingsOperationInputOutputRowToDel);
                }
                // Each entry only links an existing or new row to this operation; no other field
                // of the entry is copied.
                routingOperations.RoutingsOperationInputOutput.ForEach(routingOperationInputOutput =>
                {
                    IBillOfMaterialRoutingOperationInputOutput routingOperationInputOutputItem = null;

                    // A zero line number takes the last row if it is empty, otherwise appends one
                    // and moves the cursor to it.
                    if (routingOperationInputOutput.U_LineNum == 0)
                    {
                        udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                        if (udo.RoutingsOperationInputOutput.IsRowFilled())
                        {
                            udo.RoutingsOperationInputOutput.Add();
                            udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                        }

                        routingOperationInputOutputItem = udo.RoutingsOperationInputOutput;
                    }
                    else
                    {
                        routingOperationInputOutputItem = routingsOperationInputOutputMasterBean
                            .FirstOrDefault(childBean =>
                                (childBean as IBillOfMaterialRoutingOperationInputOutput).U_LineNum == routingOperationInputOutput.U_LineNum) as IBillOfMaterialRoutingOperationInputOutput;
                        if (routingOperationInputOutputItem is null) throw new NotFoundException(nameof(IBillOfMaterialRoutingOperationInputOutput.U_LineNum), $"{routingOperationInputOutput.U_LineNum}");
                    }
                    // Both codes come from the updated operation row.
                    routingOperationInputOutputItem.U_RtgCode = routingOperationsItem.U_RtgCode;
                    routingOperationInputOutputItem.U_RtgOprCode = routingOperationsItem.U_RtgOprCode;
                });

                #endregion

                #region RoutingsOperationRelation

                // A missing relation list is replaced by an empty one, so all stored relation rows
                // of this operation are deleted.
                if (routingOperations.RoutingsOperationRelation is null)
                    routingOperations.RoutingsOperationRelation = new List<BillOfMaterialRoutingOperationRelations>();
                var routingsOperationRelationMasterBean = udo.RoutingsOperationRelation.IMasterBean.Childs;
                // Selects relation rows for this routing and operation whose line number the model
                // no longer lists, plus empty rows.
                var routingsOperationRelationRowsToDel = from childBean in routingsOperationRelationMasterBean
                                                         where (childBean as IBillOfMaterialRoutingOperationRelations).U_RtgCode == routingOperationsItem.U_RtgCode
                                                             && (childBean as IBillOfMaterialRoutingOperationRelations).U_RtgOprCode == routingOperationsItem.U_RtgOprCode
                                                             && (!routingOperations.RoutingsOperationRelation.Any(routingOperationRelation => (childBean as IBillOfMaterialRoutingOperationRelations).U_LineNum == routingOperationRelation.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                                                         select routingsOperationRelationMasterBean.IndexOf(childBean);
                // All positions are known before deletion starts, and rows are removed from the
                // highest down to keep the rest valid.
                foreach (var routingsOperationRelationRowToDel in routingsOperationRelationRowsToDel.Select(i => i).OrderByDescending(i => i))
                {
                    udo.RoutingsOperationRelation.DelRowAtPos(routingsOperationRelationRowToDel);
                }
                // Only the two link codes are written to each relation row; none of the entry's
                // other values reach the stored row.
                routingOperations.RoutingsOperationRelation.ForEach(routingOperationRelation =>
                {
                    IBillOfMaterialRoutingOperationRelations routingOperationRelationItem = null;

                    // Zero means a new relation, placed in the trailing empty row or in a newly
                    // appended one.
                    if (routingOperationRelation.U_LineNum == 0)
                    {
                        udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                        if (udo.RoutingsOperationRelation.IsRowFilled())
                        {
                            udo.RoutingsOperationRelation.Add();
                            udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                        }

                        routingOperationRelationItem = udo.RoutingsOperationRelation;
                    }
                    else
                    {
                        routingOperationRelationItem = routingsOperationRelationMasterBean
                            .FirstOrDefault(childBean =>
                                (childBean as IBillOfMaterialRoutingOperationRelations).U_LineNum == routingOperationRelation.U_LineNum) as IBillOfMaterialRoutingOperationRelations;
                        // Lookup failure names the line-number field and the missing value.
                        if (routingOperationRelationItem is null) throw new NotFoundException(nameof(IBillOfMaterialRoutingOperationRelations.U_LineNum), $"{routingOperationRelation.U_LineNum}");
                    }
                    // Both codes come from the updated operation row, tying the relation to it.
                    routingOperationRelationItem.U_RtgCode = routingOperationsItem.U_RtgCode;
                    routingOperationRelationItem.U_RtgOprCode = routingOperationsItem.U_RtgOprCode;
                });

                #endregion
            });
        }
    }
}
