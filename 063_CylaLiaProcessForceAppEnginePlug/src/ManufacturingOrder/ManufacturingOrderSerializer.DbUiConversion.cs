/*
 * Copies the child row lists of a manufacturing order model onto the matching child tables of an
 * IManufacturingOrder bean; the reverse method leaves both sides unchanged. For each table, the
 * bean's cursor moves to its last row, and a new row is added only when that row is already
 * filled. Parent key codes are then copied down from whichever parent row is current, and each
 * optional model field is written only when it is non-null. Property, relation, resource and
 * resource-property tables first lose the bean rows tied to the current parent when the matching
 * WithDefauls flag is false. Input/output rows and attachments are only reused or appended, never
 * deleted.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public partial class ManufacturingOrderSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrder, IManufacturingOrder>
    {
        /// <summary>
        /// Has an empty body, so neither the model nor the bean changes when this direction is
        /// called.
        /// </summary>
        public override void DB2UI(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrder udo, IManufacturingOrder udoBean)
        {
        }

        /// <summary>
        /// Writes the model into the bean in a fixed order: input/output rows with their
        /// properties, then operation properties, relations, resources with their properties, and
        /// finally attachments. Every child table reads its parent codes from the current
        /// RoutingOperations row, or from the input/output or resource row just written. Moving any
        /// parent's cursor between these steps changes which rows get deleted and which codes the
        /// new rows receive.
        /// </summary>
        public override void UI2DB(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder.ManufacturingOrder udo, IManufacturingOrder udoBean)
        {
            // Both lists must be non-null. If either side lacks the collection, the whole
            // input/output block is skipped, including cleanup and writing of the nested
            // properties.
            if (udo.RoutingOperationInputOutput != null && udoBean.RoutingOperationInputOutput != null)
                udo.RoutingOperationInputOutput.ForEach(routingOperationInputOutput =>
                {
                    // Add row if required
                    udoBean.RoutingOperationInputOutput.SetCurrentLine(udoBean.RoutingOperationInputOutput.Count - 1);
                    // The cursor is on the last bean row. A filled row is kept and a fresh one is
                    // appended, while an empty last row is reused. Example: with three rows and
                    // row 2 filled, Add gives four rows and the cursor moves to index 3. With row
                    // 2 empty, the cursor stays at 2.
                    if (udoBean.RoutingOperationInputOutput.IsRowFilled())
                    {
                        // Add grows Count by one, so the next line's Count - 1 points at the row
                        // just created.
                        udoBean.RoutingOperationInputOutput.Add();
                        // Without this second cursor move, the writes below would land on the
                        // filled row that was meant to be preserved.
                        udoBean.RoutingOperationInputOutput.SetCurrentLine(udoBean.RoutingOperationInputOutput.Count - 1);
                    }
                    // Routing operation and operation codes come from the current
                    // RoutingOperations row, not from the model. Every input/output row written in
                    // this loop therefore shares that operation's codes.
                    udoBean.RoutingOperationInputOutput.U_RtgOprCode = udoBean.RoutingOperations.U_RtgOprCode;
                    udoBean.RoutingOperationInputOutput.U_OprCode = udoBean.RoutingOperations.U_OprCode;
                    // Each optional field is copied only when the model supplies a value. A null
                    // keeps whatever the target row already holds, which on a reused empty row is
                    // its current content.
                    if (routingOperationInputOutput.U_IOOprCode != null)
                        udoBean.RoutingOperationInputOutput.U_IOOprCode = routingOperationInputOutput.U_IOOprCode.Value;
                    if (routingOperationInputOutput.U_ItemCode != null)
                        udoBean.RoutingOperationInputOutput.U_ItemCode = routingOperationInputOutput.U_ItemCode;
                    if (routingOperationInputOutput.U_Direction != null)
                        udoBean.RoutingOperationInputOutput.U_Direction = routingOperationInputOutput.U_Direction.Value;
                    if (routingOperationInputOutput.U_ItemType != null)
                        udoBean.RoutingOperationInputOutput.U_ItemType = routingOperationInputOutput.U_ItemType.Value;
                    if (routingOperationInputOutput.U_BaseLine != null)
                        udoBean.RoutingOperationInputOutput.U_BaseLine = routingOperationInputOutput.U_BaseLine.Value;
                    if (routingOperationInputOutput.U_InTimeCalc != null)
                        udoBean.RoutingOperationInputOutput.U_InTimeCalc = routingOperationInputOutput.U_InTimeCalc.Value;
                    // Quantity and ratio are cast to double, the type the bean fields take. Other
                    // numeric fields in this block are copied without a cast.
                    if (routingOperationInputOutput.U_Quantity != null)
                        udoBean.RoutingOperationInputOutput.U_Quantity = (double)routingOperationInputOutput.U_Quantity.Value;
                    if (routingOperationInputOutput.U_Ratio != null)
                        udoBean.RoutingOperationInputOutput.U_Ratio = (double)routingOperationInputOutput.U_Ratio.Value;
                    // User-defined fields are handed over only after the built-in fields are set
                    // on the same current row.
                    UDFsToUdo(udoBean.RoutingOperationInputOutput, routingOperationInputOutput, true);

                    // A missing property list is replaced with an empty one, so the ForEach below
                    // runs zero times instead of throwing. The cleanup still runs, so a null list
                    // with WithDefauls false leaves no matching property rows.
                    if (routingOperationInputOutput.RoutingOperationInputOutputProperties == null)
                        routingOperationInputOutput.RoutingOperationInputOutputProperties =
                            new List<ManufacturingOrderRoutingOperationInputOutputProperties>();

                    // Delete unnecessary
                    var gridChildren = ((IAdvancedUDOChildBean)(udoBean.RoutingOperationInputOutputProperties)).IMasterBean.Childs;

                    // WithDefauls is read with .Value, so it must hold a value for every
                    // input/output row. An empty nullable throws InvalidOperationException here.
                    // When it is true, existing property rows are kept and new ones are appended
                    // after them.
                    if (!routingOperationInputOutput.WithDefauls.Value)
                        foreach (int add in from child in gridChildren
                                            where
                                                ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationInputOutputProperties)child)
                                                .U_RtgCode == udoBean.RoutingOperationInputOutput.U_RtgCode &&
                                                ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationInputOutputProperties)child)
                                                .U_RtgOprCode == udoBean.RoutingOperationInputOutput.U_RtgOprCode &&
                                                ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationInputOutputProperties)child)
                                                .U_OprCode == udoBean.RoutingOperationInputOutput.U_OprCode &&
                                                ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationInputOutputProperties)child)
                                                .U_IOOprCode ==
                                                udoBean.RoutingOperationInputOutput
                                                    .U_IOOprCode
                                            select
                                                ((IAdvancedUDOChildBean)child).CurrentPosition
                                            into position
                                            orderby position descending
                                            select position)
                        {
                            // Only rows whose four codes match the current input/output are
                            // removed. Positions are removed highest first, so a removal never
                            // shifts a row still waiting to be removed below it. Example: matches
                            // at positions 2, 5 and 7 are deleted in the order 7, 5, 2.
                            udoBean.RoutingOperationInputOutputProperties.DelRowAtPos(add);
                        }

                    // Each property row is written against the current input/output row. The
                    // bean's input/output cursor must stay on the row set above for the whole
                    // loop.
                    routingOperationInputOutput.RoutingOperationInputOutputProperties.ForEach(
                        routingOperationInputOutputProperties =>
                        {
                            // Add row if required
                            udoBean.RoutingOperationInputOutputProperties.SetCurrentLine(
                                udoBean.RoutingOperationInputOutputProperties.Count - 1);
                            // This is the same reuse-or-append rule as for the parent rows: only a
                            // filled last row causes a new row to be added.
                            if (udoBean.RoutingOperationInputOutputProperties.IsRowFilled())
                            {
                                udoBean.RoutingOperationInputOutputProperties.Add();
                                udoBean.RoutingOperationInputOutputProperties.SetCurrentLine(
                                    udoBean.RoutingOperationInputOutputProperties.Count - 1);
                            }
                            // Three parent codes are always copied from the current input/output
                            // row, whether or not the model sets them. This links the property to
                            // that row. They match three of the four codes the cleanup above
                            // compares.
                            udoBean.RoutingOperationInputOutputProperties.U_RtgOprCode =
                                udoBean.RoutingOperationInputOutput.U_RtgOprCode;
                            udoBean.RoutingOperationInputOutputProperties.U_OprCode =
                                udoBean.RoutingOperationInputOutput.U_OprCode;
                            udoBean.RoutingOperationInputOutputProperties.U_IOOprCode =
                                udoBean.RoutingOperationInputOutput.U_IOOprCode;
                            // The remaining property fields follow the null-means-keep rule.
                            // Condition values are cast to double for the bean.
                            if (routingOperationInputOutputProperties.U_PrpCode != null)
                                udoBean.RoutingOperationInputOutputProperties.U_PrpCode =
                                    routingOperationInputOutputProperties.U_PrpCode;
                            if (routingOperationInputOutputProperties.U_PrpConType != null)
                                udoBean.RoutingOperationInputOutputProperties.U_PrpConType =
                                    routingOperationInputOutputProperties.U_PrpConType.Value;
                            // The lower and upper bounds of the condition are copied
                            // independently, so one can be set while the other keeps its existing
                            // value.
                            if (routingOperationInputOutputProperties.U_PrpConValue != null)
                                udoBean.RoutingOperationInputOutputProperties.U_PrpConValue =
                                    (double)routingOperationInputOutputProperties.U_PrpConValue.Value;
                            if (routingOperationInputOutputProperties.U_PrpConValueTo != null)
                                udoBean.RoutingOperationInputOutputProperties.U_PrpConValueTo =
                                    (double)routingOperationInputOutputProperties.U_PrpConValueTo.Value;
                            if (routingOperationInputOutputProperties.U_UnitOfMeasure != null)
                                udoBean.RoutingOperationInputOutputProperties.U_UnitOfMeasure =
                                    routingOperationInputOutputProperties.U_UnitOfMeasure;
                            if (routingOperationInputOutputProperties.U_WordCode != null)
                                udoBean.RoutingOperationInputOutputProperties.U_WordCode =
                                    routingOperationInputOutputProperties.U_WordCode;
                            if (routingOperationInputOutputProperties.U_Remarks != null)
                                udoBean.RoutingOperationInputOutputProperties.U_Remarks =
                                    routingOperationInputOutputProperties.U_Remarks;
                            // User-defined fields of the property row are applied after its
                            // built-in fields.
                            UDFsToUdo(udoBean.RoutingOperationInputOutputProperties, routingOperationInputOutputProperties, true);
                        });
                });
            // Operation properties are handled only when both sides have the collection. Unlike
            // the input/output block, this block is not repeated per parent row: it uses the
            // single current RoutingOperations row.
            if (udo.RoutingOperationProperties != null && udoBean.RoutingOperationProperties != null)
            {
                // Delete unnecessary
                var gridChildren = ((IAdvancedUDOChildBean)(udoBean.RoutingOperationProperties)).IMasterBean.Childs;

                // Comparing the nullable flag with == false deletes only when it is explicitly
                // false. A null flag compares unequal, so existing rows are kept, unlike the
                // .Value read used for input/output rows.
                if (udo.WithDefauls == false)
                    foreach (int add in from child in gridChildren
                                        where
                                            ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationProperties)child)
                                            .U_RtgCode == udoBean.RoutingOperations.U_RtgCode &&
                                            ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationProperties)child)
                                            .U_RtgOprCode == udoBean.RoutingOperations.U_RtgOprCode &&
                                            ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationProperties)child)
                                            .U_OprCode == udoBean.RoutingOperations.U_OprCode
                                        select ((IAdvancedUDOChildBean)child).CurrentPosition
                                        into position
                                        orderby position descending
                                        select position)
                    {
                        // Matching rows are removed highest position first, so lower rows keep their
                        // positions while the loop runs.
                        udoBean.RoutingOperationProperties.DelRowAtPos(add);
                    }

                // A null model list was already ruled out by the block's guard, so this ForEach
                // always runs, even if the list is empty.
                udo.RoutingOperationProperties.ForEach(
                    routingOperationProperties =>
                    {
                        // Add row if required
                        udoBean.RoutingOperationProperties.SetCurrentLine(
                            udoBean.RoutingOperationProperties.Count - 1);
                        // Reuses an empty last row, or appends one when the last row is filled,
                        // before any field is set.
                        if (udoBean.RoutingOperationProperties.IsRowFilled())
                        {
                            udoBean.RoutingOperationProperties.Add();
                            udoBean.RoutingOperationProperties.SetCurrentLine(
                                udoBean.RoutingOperationProperties.Count - 1);
                        }
                        // Links the property to the current operation through its routing
                        // operation and operation codes. U_RtgCode, which the cleanup also
                        // compares, is not written here.
                        udoBean.RoutingOperationProperties.U_RtgOprCode =
                            udoBean.RoutingOperations.U_RtgOprCode;
                        udoBean.RoutingOperationProperties.U_OprCode = udoBean.RoutingOperations.U_OprCode;
                        // Optional property fields are copied only when non-null. The two
                        // condition values are cast to double.
                        if (routingOperationProperties.U_PrpCode != null)
                            udoBean.RoutingOperationProperties.U_PrpCode = routingOperationProperties.U_PrpCode;
                        if (routingOperationProperties.U_PrpConType != null)
                            udoBean.RoutingOperationProperties.U_PrpConType = routingOperationProperties.U_PrpConType.Value;
                        if (routingOperationProperties.U_PrpConValue != null)
                            udoBean.RoutingOperationProperties.U_PrpConValue = (double)routingOperationProperties.U_PrpConValue.Value;
                        if (routingOperationProperties.U_PrpConValueTo != null)
                            udoBean.RoutingOperationProperties.U_PrpConValueTo = (double)routingOperationProperties.U_PrpConValueTo.Value;
                        if (routingOperationProperties.U_UnitOfMeasure != null)
                            udoBean.RoutingOperationProperties.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure;
                        if (routingOperationProperties.U_WordCode != null)
                            udoBean.RoutingOperationProperties.U_WordCode = routingOperationProperties.U_WordCode;
                        if (routingOperationProperties.U_Remarks != null)
                            udoBean.RoutingOperationProperties.U_Remarks = routingOperationProperties.U_Remarks;
                        // User-defined fields are applied last, on the row just filled.
                        UDFsToUdo(udoBean.RoutingOperationProperties, routingOperationProperties, true);
                    });
            }
            // Relations are tied to their operation by line number, not by codes, so both cleanup
            // and writing use the current operation's U_LineNum.
            if (udo.RoutingOperationRelations != null && udoBean.RoutingOperationRelations != null)
            {
                // Delete unnecessary
                var gridChildren = ((IAdvancedUDOChildBean)(udoBean.RoutingOperationRelations)).IMasterBean.Childs;

                // Deletes every relation whose U_BaseLine equals the current operation's line
                // number when the order-level flag is explicitly false. Example: if rows 1 and 4
                // carry that line, row 4 is removed, then row 1.
                if (udo.WithDefauls == false)
                    foreach (int add in from child in gridChildren
                                        where
                                        ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationRelations)child)
                                        .U_BaseLine == udoBean.RoutingOperations
                                                                    .U_LineNum
                                        select
                                        ((IAdvancedUDOChildBean)child).CurrentPosition
                                        into position
                                        orderby position descending
                                        select position)
                    {
                        // Deletion runs highest position first, so the remaining matched positions stay
                        // valid.
                        udoBean.RoutingOperationRelations.DelRowAtPos(add);
                    }

                // Each model relation becomes one bean row under the current operation.
                udo.RoutingOperationRelations.ForEach(
                    routingOperationRelations =>
                    {
                        // Add row if required
                        udoBean.RoutingOperationRelations.SetCurrentLine(
                            udoBean.RoutingOperationRelations.Count - 1);
                        // The last row is reused when empty; otherwise a row is appended and the
                        // cursor moves onto it.
                        if (udoBean.RoutingOperationRelations.IsRowFilled())
                        {
                            udoBean.RoutingOperationRelations.Add();
                            udoBean.RoutingOperationRelations.SetCurrentLine(
                                udoBean.RoutingOperationRelations.Count - 1);
                        }
                        // Always set from the operation's line number, regardless of any value in
                        // the model. This is the same key the cleanup above matches on.
                        udoBean.RoutingOperationRelations.U_BaseLine =
                            udoBean.RoutingOperations.U_LineNum;
                        // The preceding operation line is copied only when supplied. A null leaves
                        // the row's existing value.
                        if (routingOperationRelations.U_POprLine != null)
                            udoBean.RoutingOperationRelations.U_POprLine = routingOperationRelations.U_POprLine.Value;
                        UDFsToUdo(udoBean.RoutingOperationRelations, routingOperationRelations, true);
                    });
            }
            // Resources and their nested properties are processed in one pass. The resource
            // cleanup runs once, then every resource row is written together with its own
            // properties.
            if (udo.RoutingOperationResources != null && udoBean.RoutingOperationResources != null)
            {
                // Delete unnecessary
                var resourceChildren = ((IAdvancedUDOChildBean)(udoBean.RoutingOperationResources)).IMasterBean.Childs;

                // Deletion happens only when the order-level flag is explicitly false. Resources
                // are matched on the same three codes used for operation properties.
                if (udo.WithDefauls == false)
                    foreach (int add in from child in resourceChildren
                                        where
                                            ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResources)child)
                                            .U_RtgCode == udoBean.RoutingOperations.U_RtgCode &&
                                            ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResources)child)
                                            .U_RtgOprCode == udoBean.RoutingOperations.U_RtgOprCode &&
                                            ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResources)child)
                                            .U_OprCode == udoBean.RoutingOperations.U_OprCode
                                        select ((IAdvancedUDOChildBean)child).CurrentPosition
                                        into position
                                        orderby position descending
                                        select position)
                    {
                        // Resources that match the current operation's codes are removed highest
                        // position first.
                        udoBean.RoutingOperationResources.DelRowAtPos(add);
                    }

                // For each model resource: write the row, apply its user-defined fields, clean up
                // its properties in the bean, then write its model properties. The property step
                // depends on this resource row being current.
                udo.RoutingOperationResources.ForEach(
                    routingOperationResources =>
                    {
                        // Add row if required
                        udoBean.RoutingOperationResources.SetCurrentLine(udoBean.RoutingOperationResources.Count - 1);
                        // A filled last row leads to a new row, and the cursor moves onto it. An
                        // empty last row is overwritten.
                        if (udoBean.RoutingOperationResources.IsRowFilled())
                        {
                            udoBean.RoutingOperationResources.Add();
                            udoBean.RoutingOperationResources.SetCurrentLine(
                                udoBean.RoutingOperationResources.Count - 1);
                        }
                        // Parent codes come from the current operation and are always written, so
                        // every resource row in this loop shares them.
                        udoBean.RoutingOperationResources.U_RtgOprCode =
                            udoBean.RoutingOperations.U_RtgOprCode;
                        udoBean.RoutingOperationResources.U_OprCode = udoBean.RoutingOperations.U_OprCode;
                        // The resource code follows the null-means-keep rule, like every optional
                        // field below.
                        if (routingOperationResources.U_RscCode != null)
                            udoBean.RoutingOperationResources.U_RscCode = routingOperationResources.U_RscCode;
                        // Time and cost fields for queue, setup, run and stock are each copied
                        // separately and cast to double for the bean. A null in any one leaves
                        // only that field unchanged.
                        if (routingOperationResources.U_QueueTime != null)
                            udoBean.RoutingOperationResources.U_QueueTime = (double)routingOperationResources.U_QueueTime.Value;
                        if (routingOperationResources.U_QTimeCost != null)
                            udoBean.RoutingOperationResources.U_QTimeCost = (double)routingOperationResources.U_QTimeCost.Value;
                        if (routingOperationResources.U_QFixedCost != null)
                            udoBean.RoutingOperationResources.U_QFixedCost = (double)routingOperationResources.U_QFixedCost.Value;
                        if (routingOperationResources.U_QVariableCost != null)
                            udoBean.RoutingOperationResources.U_QVariableCost = (double)routingOperationResources.U_QVariableCost.Value;
                        if (routingOperationResources.U_SetupTime != null)
                            udoBean.RoutingOperationResources.U_SetupTime = (double)routingOperationResources.U_SetupTime.Value;
                        if (routingOperationResources.U_STimeCost != null)
                            udoBean.RoutingOperationResources.U_STimeCost = (double)routingOperationResources.U_STimeCost.Value;
                        if (routingOperationResources.U_SFixedCost != null)
                            udoBean.RoutingOperationResources.U_SFixedCost = (double)routingOperationResources.U_SFixedCost.Value;
                        if (routingOperationResources.U_SVariableCost != null)
                            udoBean.RoutingOperationResources.U_SVariableCost = (double)routingOperationResources.U_SVariableCost.Value;
                        if (routingOperationResources.U_RunTime != null)
                            udoBean.RoutingOperationResources.U_RunTime = (double)routingOperationResources.U_RunTime.Value;
                        if (routingOperationResources.U_RTimeCost != null)
                            udoBean.RoutingOperationResources.U_RTimeCost = (double)routingOperationResources.U_RTimeCost.Value;
                        if (routingOperationResources.U_RFixedCost != null)
                            udoBean.RoutingOperationResources.U_RFixedCost = (double)routingOperationResources.U_RFixedCost.Value;
                        if (routingOperationResources.U_RVariableCost != null)
                            udoBean.RoutingOperationResources.U_RVariableCost = (double)routingOperationResources.U_RVariableCost.Value;
                        if (routingOperationResources.U_StockTime != null)
                            udoBean.RoutingOperationResources.U_StockTime = (double)routingOperationResources.U_StockTime.Value;
                        if (routingOperationResources.U_LTimeCost != null)
                            udoBean.RoutingOperationResources.U_LTimeCost = (double)routingOperationResources.U_LTimeCost.Value;
                        if (routingOperationResources.U_LFixedCost != null)
                            udoBean.RoutingOperationResources.U_LFixedCost = (double)routingOperationResources.U_LFixedCost.Value;
                        if (routingOperationResources.U_LVariableCost != null)
                            udoBean.RoutingOperationResources.U_LVariableCost = (double)routingOperationResources.U_LVariableCost.Value;
                        // Machine code and machine line number are copied independently, so a
                        // supplied code with a null line keeps the row's previous line number.
                        if (routingOperationResources.U_MachineCode != null)
                            udoBean.RoutingOperationResources.U_MachineCode = routingOperationResources.U_MachineCode;
                        // The rate fields and the machine line number are assigned without a cast.
                        if (routingOperationResources.U_MachineLineNum != null)
                            udoBean.RoutingOperationResources.U_MachineLineNum = routingOperationResources.U_MachineLineNum.Value;
                        if (routingOperationResources.U_RunRate != null)
                            udoBean.RoutingOperationResources.U_RunRate = routingOperationResources.U_RunRate.Value;
                        if (routingOperationResources.U_StockRate != null)
                            udoBean.RoutingOperationResources.U_StockRate = routingOperationResources.U_StockRate.Value;
                        if (routingOperationResources.U_SetupRate != null)
                            udoBean.RoutingOperationResources.U_SetupRate = routingOperationResources.U_SetupRate.Value;
                        if (routingOperationResources.U_QueueRate != null)
                            udoBean.RoutingOperationResources.U_QueueRate = routingOperationResources.U_QueueRate.Value;
                        if (routingOperationResources.U_Remarks != null)
                            udoBean.RoutingOperationResources.U_Remarks = routingOperationResources.U_Remarks;
                        // Cycle settings, resource count and issue type each follow the same
                        // copy-only-when-present rule. Cycle capacity is cast to double.
                        if (routingOperationResources.U_HasCycles != null)
                            udoBean.RoutingOperationResources.U_HasCycles = routingOperationResources.U_HasCycles.Value;
                        if (routingOperationResources.U_CycleCap != null)
                            udoBean.RoutingOperationResources.U_CycleCap = (double)routingOperationResources.U_CycleCap.Value;
                        if (routingOperationResources.U_NrOfResources != null)
                            udoBean.RoutingOperationResources.U_NrOfResources = routingOperationResources.U_NrOfResources.Value;
                        if (routingOperationResources.U_IssueType != null)
                            udoBean.RoutingOperationResources.U_IssueType = routingOperationResources.U_IssueType.Value;
                        // The project and the five OcrCode fields are text values copied as given
                        // when non-null.
                        if (routingOperationResources.U_Project != null)
                            udoBean.RoutingOperationResources.U_Project = routingOperationResources.U_Project;
                        if (routingOperationResources.U_OcrCode != null)
                            udoBean.RoutingOperationResources.U_OcrCode = routingOperationResources.U_OcrCode;
                        if (routingOperationResources.U_OcrCode2 != null)
                            udoBean.RoutingOperationResources.U_OcrCode2 = routingOperationResources.U_OcrCode2;
                        if (routingOperationResources.U_OcrCode3 != null)
                            udoBean.RoutingOperationResources.U_OcrCode3 = routingOperationResources.U_OcrCode3;
                        if (routingOperationResources.U_OcrCode4 != null)
                            udoBean.RoutingOperationResources.U_OcrCode4 = routingOperationResources.U_OcrCode4;
                        if (routingOperationResources.U_OcrCode5 != null)
                            udoBean.RoutingOperationResources.U_OcrCode5 = routingOperationResources.U_OcrCode5;
                        // The freeze flag is copied when supplied. The actual-value fields below
                        // are cast to double.
                        if (routingOperationResources.U_Freeze != null)
                            udoBean.RoutingOperationResources.U_Freeze = routingOperationResources.U_Freeze.Value;
                        // Actual run, setup, queue, stock and cost values are each written only
                        // when present, so a partial update keeps the others.
                        if (routingOperationResources.U_ActRun != null)
                            udoBean.RoutingOperationResources.U_ActRun = (double)routingOperationResources.U_ActRun.Value;
                        if (routingOperationResources.U_ActSetup != null)
                            udoBean.RoutingOperationResources.U_ActSetup = (double)routingOperationResources.U_ActSetup.Value;
                        if (routingOperationResources.U_ActQueue != null)
                            udoBean.RoutingOperationResources.U_ActQueue = (double)routingOperationResources.U_ActQueue.Value;
                        if (routingOperationResources.U_ActStock != null)
                            udoBean.RoutingOperationResources.U_ActStock = (double)routingOperationResources.U_ActStock.Value;
                        if (routingOperationResources.U_ActCost != null)
                            udoBean.RoutingOperationResources.U_ActCost = (double)routingOperationResources.U_ActCost.Value;
                        // User-defined fields of the resource are applied before its nested
                        // properties are processed, while the resource row is still current.
                        UDFsToUdo(udoBean.RoutingOperationResources, routingOperationResources, true);

                        // A missing property list becomes empty, so the cleanup still runs for
                        // this resource but nothing is added.
                        if (routingOperationResources.RoutingOperationResourceProperties == null)
                            routingOperationResources.RoutingOperationResourceProperties =
                                new List<ManufacturingOrderRoutingOperationResourceProperties>();

                        // Delete unnecessary
                        var gridChildren = ((IAdvancedUDOChildBean)(udoBean.RoutingOperationResourceProperties)).IMasterBean.Childs;

                        // The resource-level flag is read with .Value and must hold a value. An
                        // empty nullable throws InvalidOperationException. Matching compares four
                        // codes, the fourth being the current resource's U_RtgOprRscCode against
                        // the property's U_RtOpRscCode.
                        if (!routingOperationResources.WithDefauls.Value)
                            foreach (int add in from child in gridChildren
                                                where
                                                    ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties)child)
                                                    .U_RtgCode == udoBean.RoutingOperationResources.U_RtgCode &&
                                                    ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties)child)
                                                    .U_RtgOprCode == udoBean.RoutingOperationResources.U_RtgOprCode &&
                                                    ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties)child)
                                                    .U_OprCode == udoBean.RoutingOperationResources.U_OprCode &&
                                                    ((CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResourceProperties)child)
                                                    .U_RtOpRscCode == udoBean.RoutingOperationResources.U_RtgOprRscCode
                                                select ((IAdvancedUDOChildBean)child).CurrentPosition
                                                into position
                                                orderby position descending
                                                select position)
                            {
                                // Rows matching the current resource's codes are removed highest
                                // position first, so pending positions do not shift.
                                udoBean.RoutingOperationResourceProperties.DelRowAtPos(add);
                            }

                        // Each property is written under the current resource row, so that row's
                        // cursor must not move during this loop.
                        routingOperationResources.RoutingOperationResourceProperties.ForEach(
                            routingOperationResourceProperties =>
                            {
                                // Add row if required
                                udoBean.RoutingOperationResourceProperties.SetCurrentLine(
                                    udoBean.RoutingOperationResourceProperties.Count - 1);
                                // Same append-or-reuse step as above, applied to the resource
                                // property table.
                                if (udoBean.RoutingOperationResourceProperties.IsRowFilled())
                                {
                                    udoBean.RoutingOperationResourceProperties.Add();
                                    udoBean.RoutingOperationResourceProperties.SetCurrentLine(
                                        udoBean.RoutingOperationResourceProperties.Count - 1);
                                }
                                // Routing operation and operation codes are copied from the
                                // current resource row, not from RoutingOperations.
                                udoBean.RoutingOperationResourceProperties.U_RtgOprCode =
                                    udoBean.RoutingOperationResources.U_RtgOprCode;
                                udoBean.RoutingOperationResourceProperties.U_OprCode =
                                    udoBean.RoutingOperationResources.U_OprCode;
                                // The resource link code is taken from the model when supplied,
                                // not from the parent row. A null keeps the existing value.
                                if (routingOperationResourceProperties.U_RtOpRscCode != null)
                                    udoBean.RoutingOperationResourceProperties.U_RtOpRscCode =
                                        routingOperationResourceProperties.U_RtOpRscCode.Value;
                                // Remaining property fields are copied only when non-null. The
                                // condition values are cast to double.
                                if (routingOperationResourceProperties.U_PrpCode != null)
                                    udoBean.RoutingOperationResourceProperties.U_PrpCode =
                                        routingOperationResourceProperties.U_PrpCode;
                                if (routingOperationResourceProperties.U_PrpConType != null)
                                    udoBean.RoutingOperationResourceProperties.U_PrpConType =
                                        routingOperationResourceProperties.U_PrpConType.Value;
                                if (routingOperationResourceProperties.U_PrpConValue != null)
                                    udoBean.RoutingOperationResourceProperties.U_PrpConValue =
                                        (double)routingOperationResourceProperties.U_PrpConValue.Value;
                                if (routingOperationResourceProperties.U_PrpConValueTo != null)
                                    udoBean.RoutingOperationResourceProperties.U_PrpConValueTo =
                                        (double)routingOperationResourceProperties.U_PrpConValueTo.Value;
                                if (routingOperationResourceProperties.U_UnitOfMeasure != null)
                                    udoBean.RoutingOperationResourceProperties.U_UnitOfMeasure =
                                        routingOperationResourceProperties.U_UnitOfMeasure;
                                if (routingOperationResourceProperties.U_WordCode != null)
                                    udoBean.RoutingOperationResourceProperties.U_WordCode =
                                        routingOperationResourceProperties.U_WordCode;
                                if (routingOperationResourceProperties.U_Remarks != null)
                                    udoBean.RoutingOperationResourceProperties.U_Remarks =
                                        routingOperationResourceProperties.U_Remarks;
                                // User-defined fields of the resource property are applied last.
                                UDFsToUdo(udoBean.RoutingOperationResourceProperties, routingOperationResourceProperties, true);
                            });
                    });
            }

            // Attachments have no cleanup step, so rows already in the bean stay and model
            // attachments are written after them. No parent codes are copied.
            if (udo.Attachments != null && udoBean.Attachments != null)
                udo.Attachments.ForEach(
                    attachments =>
                    {
                        // Add row if required
                        udoBean.Attachments.SetCurrentLine(
                            udoBean.Attachments.Count - 1);
                        // An empty last attachment row is reused; otherwise a new row is appended
                        // and selected.
                        if (udoBean.Attachments.IsRowFilled())
                        {
                            udoBean.Attachments.Add();
                            udoBean.Attachments.SetCurrentLine(
                                udoBean.Attachments.Count - 1);
                        }
                        // Path, file name and date are each copied only when present. A null
                        // leaves that column as it is on the selected row.
                        if (attachments.U_FullPath != null)
                            udoBean.Attachments.U_FullPath = attachments.U_FullPath;
                        if (attachments.U_AttPath != null)
                            udoBean.Attachments.U_AttPath = attachments.U_AttPath;
                        if (attachments.U_AttFileName != null)
                            udoBean.Attachments.U_AttFileName = attachments.U_AttFileName;
                        // The date is unwrapped from its nullable form only after the null check
                        // above.
                        if (attachments.U_AttDate != null)
                            udoBean.Attachments.U_AttDate = attachments.U_AttDate.Value;
                        // User-defined fields of the attachment are applied after its built-in
                        // fields.
                        UDFsToUdo(udoBean.Attachments, attachments, true);
                    });
        }
    }
}
