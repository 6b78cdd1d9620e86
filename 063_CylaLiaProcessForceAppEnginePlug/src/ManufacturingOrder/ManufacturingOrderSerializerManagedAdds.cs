/*
 * Writes the child collections of a manufacturing order model into its UDO. These are input/output
 * rows with their property rows, operation properties, operation relations, resources with their
 * property rows, and attachments. A null model collection is skipped. Each model row either reuses
 * the collection's trailing row or appends one, then receives key fields through the string
 * indexer, optional fields only when the model has them, and user-defined fields through
 * UDFsToUdo. Most key codes come from udo.RoutingOperations. Nested rows copy their codes from the
 * parent row written just before them. When a WithDefauls flag is false, existing rows that match
 * the parent's keys are deleted before new rows are written.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public partial class ManufacturingOrderSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrder, IManufacturingOrder>
    {
        /// <summary>
        /// Sections run in a fixed order: input/output, operation properties, relations, resources,
        /// then attachments. Inside the input/output and resource sections, each parent row is
        /// written before its property rows, because those rows read their codes back from the
        /// parent line. order.WithDefauls is read through .Value in three sections, so it must hold
        /// a value whenever any of those collections is non-null.
        /// </summary>
        public void ManagedAdds(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrder order, IManufacturingOrder udo)
        {
            #region RoutingOperationInputOutput

            // A null list leaves the UDO's input/output rows and their property rows untouched. No
            // deletion or addition happens for that collection.
            if (order.RoutingOperationInputOutput != null)
            {
                // Each model row becomes one UDO row, appended in list order. Its property rows
                // are handled inside the same iteration, while this row is still the current line.
                order.RoutingOperationInputOutput.ForEach(routingOperationInputOutput =>
                {
                    // The current line is moved to the last row. It is reused if it is still
                    // empty; otherwise a row is appended and the pointer moves onto it. Example:
                    // Count 3 with row index 2 filled leads to Add, Count becomes 4, and the
                    // current line becomes 3.
                    udo.RoutingOperationInputOutput.SetCurrentLine(udo.RoutingOperationInputOutput.Count - 1);

                    if (udo.RoutingOperationInputOutput.IsRowFilled())
                    {
                        udo.RoutingOperationInputOutput.Add();
                        udo.RoutingOperationInputOutput.SetCurrentLine(udo.RoutingOperationInputOutput.Count - 1);
                    }

                    // Key columns go through the indexer and are written on every row, even when
                    // the model value is null. U_RtgCode is taken from the routing operation
                    // rather than from the model row.
                    udo.RoutingOperationInputOutput["U_RtgCode"] = udo.RoutingOperations.U_RtgCode;
                    udo.RoutingOperationInputOutput["U_MorCode"] = routingOperationInputOutput.U_MorCode;
                    udo.RoutingOperationInputOutput["U_RevCode"] = routingOperationInputOutput.U_RevCode;
                    udo.RoutingOperationInputOutput["U_LineNum"] = routingOperationInputOutput.U_LineNum;

                    // The operation codes come from udo.RoutingOperations and link this row to
                    // that operation. The deletion filter and the property rows below read these
                    // same values back from this line.
                    udo.RoutingOperationInputOutput.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                    udo.RoutingOperationInputOutput.U_OprCode = udo.RoutingOperations.U_OprCode;
                    // Optional fields are overwritten only when the model supplies a value. A null
                    // model field keeps whatever the reused or new row already holds.
                    if (routingOperationInputOutput.U_IOOprCode.HasValue) { udo.RoutingOperationInputOutput.U_IOOprCode = routingOperationInputOutput.U_IOOprCode.Value; }
                    if (routingOperationInputOutput.U_ItemCode != null) { udo.RoutingOperationInputOutput.U_ItemCode = routingOperationInputOutput.U_ItemCode; }
                    if (routingOperationInputOutput.U_Direction.HasValue) { udo.RoutingOperationInputOutput.U_Direction = routingOperationInputOutput.U_Direction.Value; }
                    if (routingOperationInputOutput.U_ItemType.HasValue) { udo.RoutingOperationInputOutput.U_ItemType = routingOperationInputOutput.U_ItemType.Value; }
                    if (routingOperationInputOutput.U_BaseLine.HasValue) { udo.RoutingOperationInputOutput.U_BaseLine = routingOperationInputOutput.U_BaseLine.Value; }
                    if (routingOperationInputOutput.U_InTimeCalc.HasValue) { udo.RoutingOperationInputOutput.U_InTimeCalc = routingOperationInputOutput.U_InTimeCalc.Value; }
                    // The model's quantity and ratio are cast to double, which is the type of the
                    // UDO field.
                    if (routingOperationInputOutput.U_Quantity.HasValue) { udo.RoutingOperationInputOutput.U_Quantity = (double)routingOperationInputOutput.U_Quantity.Value; }
                    if (routingOperationInputOutput.U_Ratio.HasValue) { udo.RoutingOperationInputOutput.U_Ratio = (double)routingOperationInputOutput.U_Ratio.Value; }

                    // User-defined fields of the model row are copied onto the same current line
                    // after the standard fields.
                    this.UDFsToUdo(udo.RoutingOperationInputOutput, routingOperationInputOutput, true);

                    #region RoutingOperationInputOutputProperties

                    // A null property list is replaced with an empty one so the ForEach below can
                    // run. If WithDefauls is false, the deletion still happens, so this row's
                    // existing property rows are removed and none are added.
                    if (routingOperationInputOutput.RoutingOperationInputOutputProperties == null)
                    { routingOperationInputOutput.RoutingOperationInputOutputProperties = new List<ManufacturingOrderRoutingOperationInputOutputProperties>(); }

                    // Childs holds every property row in the document, across all input/output
                    // lines. The Where filter narrows it to the rows of the line just written.
                    var routingOperationInputOutputPropertiesColllections = udo.RoutingOperationInputOutputProperties.IMasterBean.Childs;
                    // The per-row WithDefauls flag decides whether existing property rows are
                    // kept. Reading it through .Value requires the flag to be set on each model
                    // row.
                    if (!routingOperationInputOutput.WithDefauls.Value)
                    {
                        // Rows are matched on routing, routing-operation, operation and
                        // input/output codes of the current line. Positions are deleted from
                        // highest to lowest, so removing one row cannot shift a position that is
                        // still waiting to be deleted. Example: with positions 2 and 5, position 5
                        // goes first.
                        foreach (var add in
                            routingOperationInputOutputPropertiesColllections
                                .Where(childBean =>
                                    (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_RtgCode == udo.RoutingOperationInputOutput.U_RtgCode &&
                                    (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_RtgOprCode == udo.RoutingOperationInputOutput.U_RtgOprCode &&
                                    (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_OprCode == udo.RoutingOperationInputOutput.U_OprCode &&
                                    (childBean as IManufacturingOrderRoutingOperationInputOutputProperties).U_IOOprCode == udo.RoutingOperationInputOutput.U_IOOprCode
                                )
                                .Select(childBean =>
                                    childBean.Position)
                                .OrderByDescending(position =>
                                    position))
                        { udo.RoutingOperationInputOutputProperties.DelRowAtPos(add); }
                    }

                    // Each property row uses the same reuse-or-append pattern as its parent
                    // collection.
                    routingOperationInputOutput.RoutingOperationInputOutputProperties.ForEach(routingOperationInputOutputProperties =>
                    {
                        udo.RoutingOperationInputOutputProperties.SetCurrentLine(udo.RoutingOperationInputOutputProperties.Count - 1);

                        if (udo.RoutingOperationInputOutputProperties.IsRowFilled())
                        {
                            udo.RoutingOperationInputOutputProperties.Add();
                            udo.RoutingOperationInputOutputProperties.SetCurrentLine(udo.RoutingOperationInputOutputProperties.Count - 1);
                        }

                        // Keys come from the input/output line just written, not from
                        // udo.RoutingOperations, so that line must still be current here.
                        udo.RoutingOperationInputOutputProperties["U_RtgCode"] = udo.RoutingOperationInputOutput.U_RtgCode;
                        udo.RoutingOperationInputOutputProperties["U_MorCode"] = routingOperationInputOutputProperties.U_MorCode;
                        udo.RoutingOperationInputOutputProperties["U_RevCode"] = routingOperationInputOutputProperties.U_RevCode;
                        udo.RoutingOperationInputOutputProperties["U_LineNum"] = routingOperationInputOutputProperties.U_LineNum;

                        udo.RoutingOperationInputOutputProperties.U_RtgOprCode = udo.RoutingOperationInputOutput.U_RtgOprCode;
                        udo.RoutingOperationInputOutputProperties.U_OprCode = udo.RoutingOperationInputOutput.U_OprCode;
                        // U_IOOprCode is copied unconditionally from the parent line. This keeps
                        // the row matching the four-key deletion filter on a later call.
                        udo.RoutingOperationInputOutputProperties.U_IOOprCode = udo.RoutingOperationInputOutput.U_IOOprCode;
                        if (routingOperationInputOutputProperties.U_PrpCode != null) { udo.RoutingOperationInputOutputProperties.U_PrpCode = routingOperationInputOutputProperties.U_PrpCode; }
                        if (routingOperationInputOutputProperties.U_PrpConType.HasValue) { udo.RoutingOperationInputOutputProperties.U_PrpConType = routingOperationInputOutputProperties.U_PrpConType.Value; }
                        if (routingOperationInputOutputProperties.U_PrpConValue.HasValue) { udo.RoutingOperationInputOutputProperties.U_PrpConValue = (double)routingOperationInputOutputProperties.U_PrpConValue.Value; }
                        if (routingOperationInputOutputProperties.U_PrpConValueTo.HasValue) { udo.RoutingOperationInputOutputProperties.U_PrpConValueTo = (double)routingOperationInputOutputProperties.U_PrpConValueTo.Value; }
                        if (routingOperationInputOutputProperties.U_UnitOfMeasure != null) { udo.RoutingOperationInputOutputProperties.U_UnitOfMeasure = routingOperationInputOutputProperties.U_UnitOfMeasure; }
                        if (routingOperationInputOutputProperties.U_WordCode != null) { udo.RoutingOperationInputOutputProperties.U_WordCode = routingOperationInputOutputProperties.U_WordCode; }
                        if (routingOperationInputOutputProperties.U_Remarks != null) { udo.RoutingOperationInputOutputProperties.U_Remarks = routingOperationInputOutputProperties.U_Remarks; }

                        // User-defined fields of the property model are copied last, onto the
                        // current property line.
                        this.UDFsToUdo(udo.RoutingOperationInputOutputProperties, routingOperationInputOutputProperties, true);
                    });

                    #endregion RoutingOperationInputOutputProperties
                });
            }

            #endregion RoutingOperationInputOutput

            #region RoutingOperationProperties

            // Operation-level property rows, keyed to the current routing operation. A null list
            // skips both deletion and addition.
            if (order.RoutingOperationProperties != null)
            {
                // Childs covers every operation property row in the document, so only the rows for
                // this operation's codes are selected below.
                var routingOperationPropertiesCollections = udo.RoutingOperationProperties.IMasterBean.Childs;
                // Unlike the nested collections, this section uses the order-level WithDefauls
                // flag.
                if (!order.WithDefauls.Value)
                {
                    // Matches on routing, routing-operation and operation codes, and deletes in
                    // descending position order so the remaining positions stay valid.
                    foreach (var add in
                        routingOperationPropertiesCollections
                            .Where(childBean =>
                                (childBean as IManufacturingOrderRoutingOperationProperties).U_RtgCode == udo.RoutingOperations.U_RtgCode &&
                                (childBean as IManufacturingOrderRoutingOperationProperties).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode &&
                                (childBean as IManufacturingOrderRoutingOperationProperties).U_OprCode == udo.RoutingOperations.U_OprCode
                            )
                            .Select(childBean =>
                                childBean.Position)
                            .OrderByDescending(position =>
                                position))
                    { udo.RoutingOperationProperties.DelRowAtPos(add); }
                }

                // The same reuse-or-append pattern as above, one UDO row for each model row.
                order.RoutingOperationProperties.ForEach(routingOperationProperties =>
                {
                    udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);

                    if (udo.RoutingOperationProperties.IsRowFilled())
                    {
                        udo.RoutingOperationProperties.Add();
                        udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                    }

                    // The routing code comes from the operation; the other indexer keys come from
                    // the model and are written even when null.
                    udo.RoutingOperationProperties["U_RtgCode"] = udo.RoutingOperations.U_RtgCode;
                    udo.RoutingOperationProperties["U_MorCode"] = routingOperationProperties.U_MorCode;
                    udo.RoutingOperationProperties["U_RevCode"] = routingOperationProperties.U_RevCode;
                    udo.RoutingOperationProperties["U_LineNum"] = routingOperationProperties.U_LineNum;

                    // These operation codes tie the row to the current operation and are what the
                    // deletion filter compares on a later call.
                    udo.RoutingOperationProperties.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                    udo.RoutingOperationProperties.U_OprCode = udo.RoutingOperations.U_OprCode;
                    if (routingOperationProperties.U_PrpCode != null) { udo.RoutingOperationProperties.U_PrpCode = routingOperationProperties.U_PrpCode; }
                    if (routingOperationProperties.U_PrpConType.HasValue) { udo.RoutingOperationProperties.U_PrpConType = routingOperationProperties.U_PrpConType.Value; }
                    if (routingOperationProperties.U_PrpConValue.HasValue) { udo.RoutingOperationProperties.U_PrpConValue = (double)routingOperationProperties.U_PrpConValue.Value; }
                    if (routingOperationProperties.U_PrpConValueTo.HasValue) { udo.RoutingOperationProperties.U_PrpConValueTo = (double)routingOperationProperties.U_PrpConValueTo.Value; }
                    if (routingOperationProperties.U_UnitOfMeasure != null) { udo.RoutingOperationProperties.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure; }
                    if (routingOperationProperties.U_WordCode != null) { udo.RoutingOperationProperties.U_WordCode = routingOperationProperties.U_WordCode; }
                    if (routingOperationProperties.U_Remarks != null) { udo.RoutingOperationProperties.U_Remarks = routingOperationProperties.U_Remarks; }

                    // User-defined fields are applied after the standard fields.
                    this.UDFsToUdo(udo.RoutingOperationProperties, routingOperationProperties, true);
                });
            }

            #endregion RoutingOperationProperties

            #region RoutingOperationRelations

            // Relation rows link to the current routing operation by its line number rather than
            // by codes.
            if (order.RoutingOperationRelations != null)
            {
                var routingOperationRelationsCollections = udo.RoutingOperationRelations.IMasterBean.Childs;
                if (!order.WithDefauls.Value)
                {
                    // Existing relations are selected only by U_BaseLine equal to the operation's
                    // U_LineNum, then deleted in descending position order.
                    foreach (var add in
                        routingOperationRelationsCollections
                            .Where(childBean =>
                                (childBean as IManufacturingOrderRoutingOperationRelations).U_BaseLine == udo.RoutingOperations.U_LineNum
                            )
                            .Select(childBean =>
                                childBean.Position)
                            .OrderByDescending(position =>
                                position))
                    { udo.RoutingOperationRelations.DelRowAtPos(add); }
                }

                // One UDO relation row for each model row, reusing an empty trailing row when
                // there is one.
                order.RoutingOperationRelations.ForEach(routingOperationRelations =>
                {
                    udo.RoutingOperationRelations.SetCurrentLine(udo.RoutingOperationRelations.Count - 1);

                    if (udo.RoutingOperationRelations.IsRowFilled())
                    {
                        udo.RoutingOperationRelations.Add();
                        udo.RoutingOperationRelations.SetCurrentLine(udo.RoutingOperationRelations.Count - 1);
                    }

                    // U_LineNum is the only key set through the indexer for relations, and it is
                    // written even when null.
                    udo.RoutingOperationRelations["U_LineNum"] = routingOperationRelations.U_LineNum;

                    // Setting U_BaseLine from the operation's line number is what ties this
                    // relation to the operation. It is also the value the deletion filter matches.
                    udo.RoutingOperationRelations.U_BaseLine = udo.RoutingOperations.U_LineNum;
                    // U_POprLine is changed only when the model supplies it.
                    if (routingOperationRelations.U_POprLine.HasValue) { udo.RoutingOperationRelations.U_POprLine = routingOperationRelations.U_POprLine.Value; }

                    // User-defined fields of the relation model are copied last.
                    this.UDFsToUdo(udo.RoutingOperationRelations, routingOperationRelations, true);
                });
            }

            #endregion RoutingOperationRelations

            #region RoutingOperationResources

            // Resource rows for the current routing operation, each followed by its own property
            // rows.
            if (order.RoutingOperationResources != null)
            {
                // Childs spans all resource rows in the document, so rows are filtered down to
                // this operation's codes.
                var routingOperationResourcesCollections = udo.RoutingOperationResources.IMasterBean.Childs;
                if (!order.WithDefauls.Value)
                {
                    // Matches on routing, routing-operation and operation codes, deleting from the
                    // highest position downward.
                    foreach (var add in
                        routingOperationResourcesCollections
                            .Where(childBean =>
                                (childBean as IManufacturingOrderRoutingOperationResources).U_RtgCode == udo.RoutingOperations.U_RtgCode &&
                                (childBean as IManufacturingOrderRoutingOperationResources).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode &&
                                (childBean as IManufacturingOrderRoutingOperationResources).U_OprCode == udo.RoutingOperations.U_OprCode
                            )
                            .Select(childBean =>
                                childBean.Position)
                            .OrderByDescending(position =>
                                position))
                    { udo.RoutingOperationResources.DelRowAtPos(add); }
                }

                // Each resource row is written first; its property rows then read their keys from
                // that resource line.
                order.RoutingOperationResources.ForEach(routingOperationResources =>
                {
                    // Positions on the trailing resource row and appends a new one only when that
                    // row is already filled.
                    udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);

                    if (udo.RoutingOperationResources.IsRowFilled())
                    {
                        udo.RoutingOperationResources.Add();
                        udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                    }

                    // The routing code comes from the operation; morphology, revision and line
                    // keys come from the model and are always written.
                    udo.RoutingOperationResources["U_RtgCode"] = udo.RoutingOperations.U_RtgCode;
                    udo.RoutingOperationResources["U_MorCode"] = routingOperationResources.U_MorCode;
                    udo.RoutingOperationResources["U_RevCode"] = routingOperationResources.U_RevCode;
                    udo.RoutingOperationResources["U_LineNum"] = routingOperationResources.U_LineNum;

                    // The operation codes link the resource to the current operation. The
                    // resource-property section below reads them back from this line.
                    udo.RoutingOperationResources.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                    udo.RoutingOperationResources.U_OprCode = udo.RoutingOperations.U_OprCode;
                    // Every optional resource field after this point, such as times, costs, rates,
                    // machine data, distribution codes and actuals, is copied only when present in
                    // the model. Absent values leave the row's current contents.
                    if (routingOperationResources.U_RscCode != null) { udo.RoutingOperationResources.U_RscCode = routingOperationResources.U_RscCode; }
                    // Time and cost values are cast to double for the UDO.
                    if (routingOperationResources.U_QueueTime.HasValue) { udo.RoutingOperationResources.U_QueueTime = (double)routingOperationResources.U_QueueTime.Value; }
                    if (routingOperationResources.U_QTimeCost.HasValue) { udo.RoutingOperationResources.U_QTimeCost = (double)routingOperationResources.U_QTimeCost.Value; }
                    if (routingOperationResources.U_QFixedCost.HasValue) { udo.RoutingOperationResources.U_QFixedCost = (double)routingOperationResources.U_QFixedCost.Value; }
                    if (routingOperationResources.U_QVariableCost.HasValue) { udo.RoutingOperationResources.U_QVariableCost = (double)routingOperationResources.U_QVariableCost.Value; }
                    if (routingOperationResources.U_SetupTime.HasValue) { udo.RoutingOperationResources.U_SetupTime = (double)routingOperationResources.U_SetupTime.Value; }
                    if (routingOperationResources.U_STimeCost.HasValue) { udo.RoutingOperationResources.U_STimeCost = (double)routingOperationResources.U_STimeCost.Value; }
                    if (routingOperationResources.U_SFixedCost.HasValue) { udo.RoutingOperationResources.U_SFixedCost = (double)routingOperationResources.U_SFixedCost.Value; }
                    if (routingOperationResources.U_SVariableCost.HasValue) { udo.RoutingOperationResources.U_SVariableCost = (double)routingOperationResources.U_SVariableCost.Value; }
                    if (routingOperationResources.U_RunTime.HasValue) { udo.RoutingOperationResources.U_RunTime = (double)routingOperationResources.U_RunTime.Value; }
                    if (routingOperationResources.U_RTimeCost.HasValue) { udo.RoutingOperationResources.U_RTimeCost = (double)routingOperationResources.U_RTimeCost.Value; }
                    if (routingOperationResources.U_RFixedCost.HasValue) { udo.RoutingOperationResources.U_RFixedCost = (double)routingOperationResources.U_RFixedCost.Value; }
                    if (routingOperationResources.U_RVariableCost.HasValue) { udo.RoutingOperationResources.U_RVariableCost = (double)routingOperationResources.U_RVariableCost.Value; }
                    if (routingOperationResources.U_StockTime.HasValue) { udo.RoutingOperationResources.U_StockTime = (double)routingOperationResources.U_StockTime.Value; }
                    if (routingOperationResources.U_LTimeCost.HasValue) { udo.RoutingOperationResources.U_LTimeCost = (double)routingOperationResources.U_LTimeCost.Value; }
                    if (routingOperationResources.U_LFixedCost.HasValue) { udo.RoutingOperationResources.U_LFixedCost = (double)routingOperationResources.U_LFixedCost.Value; }
                    if (routingOperationResources.U_LVariableCost.HasValue) { udo.RoutingOperationResources.U_LVariableCost = (double)routingOperationResources.U_LVariableCost.Value; }
                    if (routingOperationResources.U_MachineCode != null) { udo.RoutingOperationResources.U_MachineCode = routingOperationResources.U_MachineCode; }
                    if (routingOperationResources.U_MachineLineNum.HasValue) { udo.RoutingOperationResources.U_MachineLineNum = routingOperationResources.U_MachineLineNum.Value; }
                    // The rate and count fields are assigned without a cast.
                    if (routingOperationResources.U_RunRate.HasValue) { udo.RoutingOperationResources.U_RunRate = routingOperationResources.U_RunRate.Value; }
                    if (routingOperationResources.U_StockRate.HasValue) { udo.RoutingOperationResources.U_StockRate = routingOperationResources.U_StockRate.Value; }
                    if (routingOperationResources.U_SetupRate.HasValue) { udo.RoutingOperationResources.U_SetupRate = routingOperationResources.U_SetupRate.Value; }
                    if (routingOperationResources.U_QueueRate.HasValue) { udo.RoutingOperationResources.U_QueueRate = routingOperationResources.U_QueueRate.Value; }
                    if (routingOperationResources.U_Remarks != null) { udo.RoutingOperationResources.U_Remarks = routingOperationResources.U_Remarks; }
                    if (routingOperationResources.U_HasCycles.HasValue) { udo.RoutingOperationResources.U_HasCycles = routingOperationResources.U_HasCycles.Value; }
                    if (routingOperationResources.U_CycleCap.HasValue) { udo.RoutingOperationResources.U_CycleCap = (double)routingOperationResources.U_CycleCap.Value; }
                    if (routingOperationResources.U_NrOfResources.HasValue) { udo.RoutingOperationResources.U_NrOfResources = routingOperationResources.U_NrOfResources.Value; }
                    if (routingOperationResources.U_IssueType.HasValue) { udo.RoutingOperationResources.U_IssueType = routingOperationResources.U_IssueType.Value; }
                    if (routingOperationResources.U_Project != null) { udo.RoutingOperationResources.U_Project = routingOperationResources.U_Project; }
                    if (routingOperationResources.U_OcrCode != null) { udo.RoutingOperationResources.U_OcrCode = routingOperationResources.U_OcrCode; }
                    if (routingOperationResources.U_OcrCode2 != null) { udo.RoutingOperationResources.U_OcrCode2 = routingOperationResources.U_OcrCode2; }
                    if (routingOperationResources.U_OcrCode3 != null) { udo.RoutingOperationResources.U_OcrCode3 = routingOperationResources.U_OcrCode3; }
                    if (routingOperationResources.U_OcrCode4 != null) { udo.RoutingOperationResources.U_OcrCode4 = routingOperationResources.U_OcrCode4; }
                    if (routingOperationResources.U_OcrCode5 != null) { udo.RoutingOperationResources.U_OcrCode5 = routingOperationResources.U_OcrCode5; }
                    if (routingOperationResources.U_Freeze.HasValue) { udo.RoutingOperationResources.U_Freeze = routingOperationResources.U_Freeze.Value; }
                    if (routingOperationResources.U_ActRun.HasValue) { udo.RoutingOperationResources.U_ActRun = (double)routingOperationResources.U_ActRun.Value; }
                    if (routingOperationResources.U_ActSetup.HasValue) { udo.RoutingOperationResources.U_ActSetup = (double)routingOperationResources.U_ActSetup.Value; }
                    if (routingOperationResources.U_ActQueue.HasValue) { udo.RoutingOperationResources.U_ActQueue = (double)routingOperationResources.U_ActQueue.Value; }
                    if (routingOperationResources.U_ActStock.HasValue) { udo.RoutingOperationResources.U_ActStock = (double)routingOperationResources.U_ActStock.Value; }
                    if (routingOperationResources.U_ActCost.HasValue) { udo.RoutingOperationResources.U_ActCost = (double)routingOperationResources.U_ActCost.Value; }

                    // User-defined fields of the resource are applied before its property rows are
                    // written.
                    this.UDFsToUdo(udo.RoutingOperationResources, routingOperationResources, true);

                    #region RoutingOperationResourceProperties

                    // A null property list here skips the whole nested block, including deletion.
                    // Input/output rows behave differently: their null list becomes an empty one.
                    if (routingOperationResources.RoutingOperationResourceProperties != null)
                    {
                        // Childs holds resource property rows for every resource line, so the
                        // filter below selects only the rows for this one.
                        var routingOperationResourcePropertiesCollections = udo.RoutingOperationResourceProperties.IMasterBean.Childs;
                        // Uses each resource's own WithDefauls flag. Only the property rows of the
                        // resource line just written are cleared.
                        if (!routingOperationResources.WithDefauls.Value)
                        {
                            // Besides the three operation codes, rows must match U_RtgOprRscCode
                            // of the resource line. That code is not assigned in this method, so
                            // the comparison uses whatever the resource line already carries.
                            // Positions are deleted highest first.
                            foreach (var add in
                                routingOperationResourcePropertiesCollections
                                    .Where(childBean =>
                                        (childBean as IManufacturingOrderRoutingOperationResourceProperties).U_RtgCode == udo.RoutingOperationResources.U_RtgCode &&
                                        (childBean as IManufacturingOrderRoutingOperationResourceProperties).U_RtgOprCode == udo.RoutingOperationResources.U_RtgOprCode &&
                                        (childBean as IManufacturingOrderRoutingOperationResourceProperties).U_OprCode == udo.RoutingOperationResources.U_OprCode &&
                                        (childBean as IManufacturingOrderRoutingOperationResourceProperties).U_RtOpRscCode == udo.RoutingOperationResources.U_RtgOprRscCode
                                    )
                                    .Select(childBean =>
                                        childBean.Position)
                                    .OrderByDescending(position =>
                                        position))
                            { udo.RoutingOperationResourceProperties.DelRowAtPos(add); }
                        }

                        // Each property row of this resource reuses the trailing empty row or
                        // appends a new one.
                        routingOperationResources.RoutingOperationResourceProperties.ForEach(routingOperationResourceProperties =>
                    {
                        udo.RoutingOperationResourceProperties.SetCurrentLine(udo.RoutingOperationResourceProperties.Count - 1);

                        if (udo.RoutingOperationResourceProperties.IsRowFilled())
                        {
                            udo.RoutingOperationResourceProperties.Add();
                            udo.RoutingOperationResourceProperties.SetCurrentLine(udo.RoutingOperationResourceProperties.Count - 1);
                        }

                        // Keys are read from the resource line just written, so the property rows
                        // follow the current resource, not the model row.
                        udo.RoutingOperationResourceProperties["U_RtgCode"] = udo.RoutingOperationResources.U_RtgCode;
                        udo.RoutingOperationResourceProperties["U_MorCode"] = routingOperationResourceProperties.U_MorCode;
                        udo.RoutingOperationResourceProperties["U_RevCode"] = routingOperationResourceProperties.U_RevCode;
                        udo.RoutingOperationResourceProperties["U_LineNum"] = routingOperationResourceProperties.U_LineNum;

                        udo.RoutingOperationResourceProperties.U_RtgOprCode = udo.RoutingOperationResources.U_RtgOprCode;
                        udo.RoutingOperationResourceProperties.U_OprCode = udo.RoutingOperationResources.U_OprCode;
                        // U_RtOpRscCode is taken from the model row when present, not copied from
                        // the resource line.
                        if (routingOperationResourceProperties.U_RtOpRscCode.HasValue) { udo.RoutingOperationResourceProperties.U_RtOpRscCode = routingOperationResourceProperties.U_RtOpRscCode.Value; }
                        if (routingOperationResourceProperties.U_PrpCode != null) { udo.RoutingOperationResourceProperties.U_PrpCode = routingOperationResourceProperties.U_PrpCode; }
                        if (routingOperationResourceProperties.U_PrpConType.HasValue) { udo.RoutingOperationResourceProperties.U_PrpConType = routingOperationResourceProperties.U_PrpConType.Value; }
                        if (routingOperationResourceProperties.U_PrpConValue.HasValue) { udo.RoutingOperationResourceProperties.U_PrpConValue = (double)routingOperationResourceProperties.U_PrpConValue.Value; }
                        if (routingOperationResourceProperties.U_PrpConValueTo.HasValue) { udo.RoutingOperationResourceProperties.U_PrpConValueTo = (double)routingOperationResourceProperties.U_PrpConValueTo.Value; }
                        if (routingOperationResourceProperties.U_UnitOfMeasure != null) { udo.RoutingOperationResourceProperties.U_UnitOfMeasure = routingOperationResourceProperties.U_UnitOfMeasure; }
                        if (routingOperationResourceProperties.U_WordCode != null) { udo.RoutingOperationResourceProperties.U_WordCode = routingOperationResourceProperties.U_WordCode; }
                        if (routingOperationResourceProperties.U_Remarks != null) { udo.RoutingOperationResourceProperties.U_Remarks = routingOperationResourceProperties.U_Remarks; }

                        // User-defined fields are copied onto the current resource property line.
                        this.UDFsToUdo(udo.RoutingOperationResourceProperties, routingOperationResourceProperties, true);
                    });
                    }

                    #endregion RoutingOperationResourceProperties
                });
            }

            #endregion RoutingOperationResources

            #region Attachments

            // Attachments have no WithDefauls step. Existing rows are never deleted here, and
            // model rows are only added after them.
            if (order.Attachments != null)
            {
                // Each attachment model row fills the trailing empty row or a newly appended one.
                order.Attachments.ForEach(attachments =>
                {
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);

                    if (udo.Attachments.IsRowFilled())
                    {
                        udo.Attachments.Add();
                        udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    }

                    // The document entry, object, log instance and line number are written through
                    // the indexer on every row, including null values.
                    udo.Attachments["DocEntry"] = attachments.DocEntry;
                    udo.Attachments["Object"] = attachments.Object;
                    udo.Attachments["LogInst"] = attachments.LogInst;
                    udo.Attachments["U_LineNum"] = attachments.U_LineNum;

                    // Path, file name and date are set only when supplied by the model.
                    if (attachments.U_FullPath != null) { udo.Attachments.U_FullPath = attachments.U_FullPath; }
                    if (attachments.U_AttPath != null) { udo.Attachments.U_AttPath = attachments.U_AttPath; }
                    if (attachments.U_AttFileName != null) { udo.Attachments.U_AttFileName = attachments.U_AttFileName; }
                    if (attachments.U_AttDate.HasValue) { udo.Attachments.U_AttDate = attachments.U_AttDate.Value; }

                    // User-defined fields of the attachment are copied last.
                    this.UDFsToUdo(udo.Attachments, attachments, true);
                });
            }

            #endregion Attachments
        }
    }
}
