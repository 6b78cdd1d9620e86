/*
 * Copies a bill-of-material routing's child data in both directions between the serializable
 * models and the UDO beans of the master bill of material. BeanToUdoChildBean writes four child
 * lists (resources, operation properties, input/output and relations) into the master's flat child
 * collections. Resources and input/output rows each carry a nested property list. Rows are placed
 * by moving each collection's current-line cursor, and key codes are read from the current
 * RoutingOperations line, so that line must already be positioned on the target operation.
 * UdoChildBeanToBean goes the other way: it walks the children of one operation by index and
 * rebuilds every list. Both directions pass user-defined fields through UDFsToUdo and UDFsToBean.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialRoutingSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRouting, IBillOfMaterialRouting>
    {
        /// <summary>
        /// Writes one serializable routing into the UDO. The four child lists are handled
        /// independently, each in the same three steps. If the list is non-null and WithDefauls is
        /// false, existing rows keyed to the current operation are deleted. Each incoming item is
        /// then written into a reused empty last row or a newly added one. Finally the item's
        /// user-defined fields are copied. Nothing is returned; all effects land on the master bill
        /// of material reached through udoChild.
        /// </summary>
        protected override void BeanToUdoChildBean(BillOfMaterialRouting serializableBean, IBillOfMaterialRouting udoChild)
        {
            // Every collection below is a property of this master bean, not of udoChild. udoChild
            // is used only to reach the master, so the operation being written is whichever
            // RoutingOperations line is current when this method runs.
            IBillOfMaterial udo = (udoChild.MasterBean as IBillOfMaterial);
            // A null list leaves the UDO's resource rows untouched. An empty list with WithDefauls
            // false deletes the operation's existing resources and adds none.
            if (serializableBean.BillOfMaterialRoutingOperationResources != null)
            {
                // Childs holds resource rows for every operation of the bill of material, which is
                // why the deletion below filters by routing and operation codes. The positions
                // found in this list are passed straight to DelRowAtPos as row positions.
                List<IUDOChildBean> resourceBeanList = ((IAdvancedUDOChildBean)udo.RoutingOperationResources).IMasterBean.Childs;
                // WithDefauls must hold a value here, because .Value on an empty nullable throws
                // InvalidOperationException. When it is true, nothing is deleted and the incoming
                // items are written after the rows already present.
                if (!serializableBean.WithDefauls.Value)
                {
                    // OrderByDescending buffers the whole filtered sequence before yielding
                    // anything. Because of that, deleting rows while this loop runs does not
                    // change the collection being enumerated. Deleting from the highest position
                    // down leaves the lower ones in place. For example, with 2, 5 and 7 to remove,
                    // 7 goes first, then 5, then 2.
                    foreach (var IdOfItemToRemove in resourceBeanList
                    .Where(childBean => ((childBean as IBillOfMaterialRoutingOperationResources).U_RtgCode == udo.RoutingOperations.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationResources).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode))
                    .Select(u => resourceBeanList.IndexOf(u))
                    .OrderByDescending(u => u))
                    {
                        // Row removal is keyed by the row position collected above, in the
                        // descending order it was sorted into.
                        udo.RoutingOperationResources.DelRowAtPos(IdOfItemToRemove);
                    }
                }
                // Each incoming resource is written, and then its nested property list is written,
                // before the next resource starts. This ordering matters because the nested rows
                // take their keys from the resource row that is current at that moment.
                serializableBean.BillOfMaterialRoutingOperationResources.ForEach(RoutingOperationResources =>
                {
                    // Moves the cursor to the last row, so that a new item lands at the end of the
                    // collection. For example, with 4 rows the cursor goes to position 3.
                    udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                    // The last row is reused only when it is still empty. If it already holds
                    // data, Add appends a row and the cursor moves to it. For example, with 3 rows
                    // where row 2 is filled, Add gives 4 rows and the data is written to row 3. If
                    // row 2 is empty, the data goes into row 2 and the count stays at 3.
                    if ((udo.RoutingOperationResources as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingOperationResources.Add();
                        udo.RoutingOperationResources.SetCurrentLine(udo.RoutingOperationResources.Count - 1);
                    }
                    // The keys come from the current operation line rather than from the incoming
                    // item. This keeps the written rows matching the codes that the deletion
                    // filter above used.
                    udo.RoutingOperationResources.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                    udo.RoutingOperationResources.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                    // A null field in the incoming item leaves the row's present value in place,
                    // so a reused row can keep earlier values for any field the item omits.
                    if (RoutingOperationResources.U_OprCode != null) { udo.RoutingOperationResources.U_OprCode = RoutingOperationResources.U_OprCode; }
                    if (RoutingOperationResources.U_RscCode != null) { udo.RoutingOperationResources.U_RscCode = RoutingOperationResources.U_RscCode; }
                    if (RoutingOperationResources.U_IsDefault != null) { udo.RoutingOperationResources.U_IsDefault = RoutingOperationResources.U_IsDefault; }
                    if (RoutingOperationResources.U_MachineCode != null) { udo.RoutingOperationResources.U_MachineCode = RoutingOperationResources.U_MachineCode; }
                    // These time fields are nullable decimals in the model and doubles in the UDO,
                    // so the explicit conversion may round. For example, 1.5m converts exactly to
                    // 1.5.
                    if (RoutingOperationResources.U_QueueTime != null) { udo.RoutingOperationResources.U_QueueTime = (double)RoutingOperationResources.U_QueueTime; }
                    if (RoutingOperationResources.U_SetupTime != null) { udo.RoutingOperationResources.U_SetupTime = (double)RoutingOperationResources.U_SetupTime; }
                    if (RoutingOperationResources.U_RunTime != null) { udo.RoutingOperationResources.U_RunTime = (double)RoutingOperationResources.U_RunTime; }
                    if (RoutingOperationResources.U_StockTime != null) { udo.RoutingOperationResources.U_StockTime = (double)RoutingOperationResources.U_StockTime; }
                    // The rate fields are unwrapped with .Value and assigned without a numeric
                    // conversion.
                    if (RoutingOperationResources.U_RunRate != null) { udo.RoutingOperationResources.U_RunRate = RoutingOperationResources.U_RunRate.Value; }
                    if (RoutingOperationResources.U_StockRate != null) { udo.RoutingOperationResources.U_StockRate = RoutingOperationResources.U_StockRate.Value; }
                    if (RoutingOperationResources.U_SetupRate != null) { udo.RoutingOperationResources.U_SetupRate = RoutingOperationResources.U_SetupRate.Value; }
                    if (RoutingOperationResources.U_QueueRate != null) { udo.RoutingOperationResources.U_QueueRate = RoutingOperationResources.U_QueueRate.Value; }
                    if (RoutingOperationResources.U_Remarks != null) { udo.RoutingOperationResources.U_Remarks = RoutingOperationResources.U_Remarks; }
                    // U_HasCycles, U_NrOfResources and U_IssueType are likewise unwrapped from
                    // nullable values, with no conversion.
                    if (RoutingOperationResources.U_HasCycles != null) { udo.RoutingOperationResources.U_HasCycles = RoutingOperationResources.U_HasCycles.Value; }
                    // Cycle capacity is converted from decimal to double, as the time fields are.
                    if (RoutingOperationResources.U_CycleCap != null) { udo.RoutingOperationResources.U_CycleCap = (double)RoutingOperationResources.U_CycleCap; }
                    if (RoutingOperationResources.U_NrOfResources != null) { udo.RoutingOperationResources.U_NrOfResources = RoutingOperationResources.U_NrOfResources.Value; }
                    if (RoutingOperationResources.U_IssueType != null) { udo.RoutingOperationResources.U_IssueType = RoutingOperationResources.U_IssueType.Value; }
                    // The project and the five U_OcrCode fields are reference values, copied only
                    // when they are non-null.
                    if (RoutingOperationResources.U_Project != null) { udo.RoutingOperationResources.U_Project = RoutingOperationResources.U_Project; }
                    if (RoutingOperationResources.U_OcrCode != null) { udo.RoutingOperationResources.U_OcrCode = RoutingOperationResources.U_OcrCode; }
                    if (RoutingOperationResources.U_OcrCode2 != null) { udo.RoutingOperationResources.U_OcrCode2 = RoutingOperationResources.U_OcrCode2; }
                    if (RoutingOperationResources.U_OcrCode3 != null) { udo.RoutingOperationResources.U_OcrCode3 = RoutingOperationResources.U_OcrCode3; }
                    if (RoutingOperationResources.U_OcrCode4 != null) { udo.RoutingOperationResources.U_OcrCode4 = RoutingOperationResources.U_OcrCode4; }
                    if (RoutingOperationResources.U_OcrCode5 != null) { udo.RoutingOperationResources.U_OcrCode5 = RoutingOperationResources.U_OcrCode5; }
                    // Unmapped properties:
                    // U_RtgCode
                    // U_RtgOprCode
                    // LineId
                    // LogInst
                    // UserSign
                    // U_RtgOprRscCode
                    // U_RtgOprResourceGroup
                    UDFsToUdo(udo.RoutingOperationResources, RoutingOperationResources);
                    // This replaces a null nested list on the caller's object with an empty one,
                    // so the input bean is changed. It also means that, with WithDefauls false,
                    // the nested delete still runs and leaves the resource with no property rows.
                    if(RoutingOperationResources.RoutingsOperationResourceProperties == null) { RoutingOperationResources.RoutingsOperationResourceProperties = new List<BillOfMaterialRoutingOperationResourceProperties>(); };
                    // This is the flat list of resource-property rows for all resources, reached
                    // through the same master as the resources.
                    List<IUDOChildBean> refBeanList = ((IAdvancedUDOChildBean)udo.RoutingsOperationResourceProperties).IMasterBean.Childs;
                    // Each resource item carries its own WithDefauls, which must hold a value. A
                    // false value on one resource clears only that resource's property rows, not
                    // those of the other resources.
                    if (!RoutingOperationResources.WithDefauls.Value)
                    {
                        // The three match keys are read from the resource row just written.
                        // U_RtgOprRscCode is taken from that row as it stands, because the
                        // incoming item never sets it.
                        foreach (var IdOfItemToRemove in refBeanList
                        .Where(childBean => (((childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgCode == udo.RoutingOperationResources.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgOprCode == udo.RoutingOperationResources.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtOpRscCode == udo.RoutingOperationResources.U_RtgOprRscCode)))
                        .Select(u => refBeanList.IndexOf(u))
                        .OrderByDescending(u => u))
                        {
                            // The positions are deleted highest first, as for the resource rows
                            // above.
                            udo.RoutingsOperationResourceProperties.DelRowAtPos(IdOfItemToRemove);
                        }

                    }
                    // The same cursor steps are used for nested property rows: reuse the last row
                    // if it is empty, otherwise append a row.
                    RoutingOperationResources.RoutingsOperationResourceProperties.ForEach(routingsOperationResourceProperties =>
                    {
                        udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                        if ((udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RoutingsOperationResourceProperties.Add();
                            udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count - 1);
                        }
                        // All three keys are copied from the current resource row, so every
                        // property row points at the resource written just before it.
                        udo.RoutingsOperationResourceProperties.U_RtgOprCode = udo.RoutingOperationResources.U_RtgOprCode;
                        udo.RoutingsOperationResourceProperties.U_RtgCode = udo.RoutingOperationResources.U_RtgCode;
                        udo.RoutingsOperationResourceProperties.U_RtOpRscCode = udo.RoutingOperationResources.U_RtgOprRscCode;
                        if (routingsOperationResourceProperties.U_PrpCode != null) { udo.RoutingsOperationResourceProperties.U_PrpCode = routingsOperationResourceProperties.U_PrpCode; }
                        if (routingsOperationResourceProperties.U_OprCode != null) { udo.RoutingsOperationResourceProperties.U_OprCode = routingsOperationResourceProperties.U_OprCode; }
                        // U_PrpConType is unwrapped from its nullable value. The two condition
                        // values below are converted from decimal to double.
                        if (routingsOperationResourceProperties.U_PrpConType != null) { udo.RoutingsOperationResourceProperties.U_PrpConType = routingsOperationResourceProperties.U_PrpConType.Value; }
                        if (routingsOperationResourceProperties.U_PrpConValue != null) { udo.RoutingsOperationResourceProperties.U_PrpConValue = (double)routingsOperationResourceProperties.U_PrpConValue; }
                        if (routingsOperationResourceProperties.U_PrpConValueTo != null) { udo.RoutingsOperationResourceProperties.U_PrpConValueTo = (double)routingsOperationResourceProperties.U_PrpConValueTo; }
                        // The unit of measure, word code and remarks are copied only when
                        // non-null, so a reused row keeps any old text in a field the item leaves
                        // null.
                        if (routingsOperationResourceProperties.U_UnitOfMeasure != null) { udo.RoutingsOperationResourceProperties.U_UnitOfMeasure = routingsOperationResourceProperties.U_UnitOfMeasure; }
                        if (routingsOperationResourceProperties.U_WordCode != null) { udo.RoutingsOperationResourceProperties.U_WordCode = routingsOperationResourceProperties.U_WordCode; }
                        if (routingsOperationResourceProperties.U_Remarks != null) { udo.RoutingsOperationResourceProperties.U_Remarks = routingsOperationResourceProperties.U_Remarks; }
                        // Unmapped properties:
                        // U_RtgCode
                        // U_RtgOprCode
                        // U_RtOpRscCode
                        // LineId
                        // LogInst
                        // UserSign
                        UDFsToUdo(udo.RoutingsOperationResourceProperties, routingsOperationResourceProperties);
                    });
                });
            }
            // Operation properties are one level deep, with no nested list. A null list leaves
            // their rows untouched.
            if (serializableBean.BillOfMaterialRoutingOperationProperties != null)
            {
                // This is the flat property list for all operations, filtered below by the current
                // operation's routing and operation codes.
                List<IUDOChildBean> propertyBeanList = ((IAdvancedUDOChildBean)udo.RoutingOperationProperties).IMasterBean.Childs;
                // This is the same WithDefauls as the one the resources used, so one flag governs
                // the deletion for every list on this routing.
                if (!serializableBean.WithDefauls.Value)
                {
                    // Deletion is buffered and runs from the highest position down, as for
                    // resources.
                    foreach (var IdOfItemToRemove in propertyBeanList
                    .Where(childBean => ((childBean as IBillOfMaterialRoutingOperationProperties).U_RtgCode == udo.RoutingOperations.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode))
                    .Select(u => propertyBeanList.IndexOf(u))
                    .OrderByDescending(u => u))
                    {
                        // Each matching row is removed by its position, highest position first.
                        udo.RoutingOperationProperties.DelRowAtPos(IdOfItemToRemove);
                    }
                }
                // Every item gets a row at the end of the property collection, written by the same
                // reuse-or-append cursor steps.
                serializableBean.BillOfMaterialRoutingOperationProperties.ForEach(routingOperationProperties =>
                {
                    // Moves the cursor to the last row before checking whether that row is free.
                    udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                    // The last row is reused only while it is empty. Otherwise a row is added and
                    // selected.
                    if ((udo.RoutingOperationProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingOperationProperties.Add();
                        udo.RoutingOperationProperties.SetCurrentLine(udo.RoutingOperationProperties.Count - 1);
                    }
                    // Both keys tie the row to the current operation line. The item's own key
                    // values are ignored.
                    udo.RoutingOperationProperties.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                    udo.RoutingOperationProperties.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                    if (routingOperationProperties.U_OprCode != null) { udo.RoutingOperationProperties.U_OprCode = routingOperationProperties.U_OprCode; }
                    if (routingOperationProperties.U_PrpCode != null) { udo.RoutingOperationProperties.U_PrpCode = routingOperationProperties.U_PrpCode; }
                    // The condition type is unwrapped. The condition value and the upper bound are
                    // converted from decimal to double.
                    if (routingOperationProperties.U_PrpConType != null) { udo.RoutingOperationProperties.U_PrpConType = routingOperationProperties.U_PrpConType.Value; }
                    if (routingOperationProperties.U_PrpConValue != null) { udo.RoutingOperationProperties.U_PrpConValue = (double)routingOperationProperties.U_PrpConValue; }
                    if (routingOperationProperties.U_PrpConValueTo != null) { udo.RoutingOperationProperties.U_PrpConValueTo = (double)routingOperationProperties.U_PrpConValueTo; }
                    // The text fields are copied only when set.
                    if (routingOperationProperties.U_UnitOfMeasure != null) { udo.RoutingOperationProperties.U_UnitOfMeasure = routingOperationProperties.U_UnitOfMeasure; }
                    if (routingOperationProperties.U_WordCode != null) { udo.RoutingOperationProperties.U_WordCode = routingOperationProperties.U_WordCode; }
                    if (routingOperationProperties.U_Remarks != null) { udo.RoutingOperationProperties.U_Remarks = routingOperationProperties.U_Remarks; }
                    // Unmapped properties:
                    // U_RtgCode
                    // U_RtgOprCode
                    // LineId
                    // LogInst
                    // UserSign
                    UDFsToUdo(udo.RoutingOperationProperties, routingOperationProperties);
                });
            }
            // Input/output rows match on three keys, the operation code being the third. A null
            // list skips both deletion and writing.
            if (serializableBean.BillOfMaterialRoutingOperationInputOutput != null)
            {
                // This is the flat input/output list across all operations of the master.
                List<IUDOChildBean> inputOutputBeanList = ((IAdvancedUDOChildBean)udo.RoutingsOperationInputOutput).IMasterBean.Childs;
                // WithDefauls on the routing decides whether the existing input/output rows of
                // this operation are cleared first.
                if (!serializableBean.WithDefauls.Value)
                {
                    // The sequence is buffered before deleting, and deletion goes from the highest
                    // position down.
                    foreach (var IdOfItemToRemove in inputOutputBeanList
                    .Where(childBean => ((childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgCode == udo.RoutingOperations.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationInputOutput).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationInputOutput).U_OprCode == udo.RoutingOperations.U_OprCode))
                    .Select(u => inputOutputBeanList.IndexOf(u))
                    .OrderByDescending(u => u))
                    {
                        // Rows are deleted from the highest collected position down.
                        udo.RoutingsOperationInputOutput.DelRowAtPos(IdOfItemToRemove);
                    }
                }
                // Each input/output item is written, followed by its nested property list, before
                // the next item starts.
                serializableBean.BillOfMaterialRoutingOperationInputOutput.ForEach(routingsOperationInputOutput =>
                {
                    // The cursor is moved to the last input/output row.
                    udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                    // The empty last row is reused. Otherwise a row is added and selected.
                    if ((udo.RoutingsOperationInputOutput as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationInputOutput.Add();
                        udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count - 1);
                    }
                    // All three key codes are copied from the current operation line, so they
                    // match the deletion filter.
                    udo.RoutingsOperationInputOutput.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                    udo.RoutingsOperationInputOutput.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                    udo.RoutingsOperationInputOutput.U_OprCode = udo.RoutingOperations.U_OprCode;
                    if (routingsOperationInputOutput.U_ItemCode != null) { udo.RoutingsOperationInputOutput.U_ItemCode = routingsOperationInputOutput.U_ItemCode; }
                    // U_ItemType, U_BaseLine, U_Direction and U_InTimeCalc are unwrapped from
                    // nullable values without conversion.
                    if (routingsOperationInputOutput.U_ItemType != null) { udo.RoutingsOperationInputOutput.U_ItemType = routingsOperationInputOutput.U_ItemType.Value; }
                    if (routingsOperationInputOutput.U_BaseLine != null) { udo.RoutingsOperationInputOutput.U_BaseLine = routingsOperationInputOutput.U_BaseLine.Value; }
                    if (routingsOperationInputOutput.U_Direction != null) { udo.RoutingsOperationInputOutput.U_Direction = routingsOperationInputOutput.U_Direction.Value; }
                    if (routingsOperationInputOutput.U_InTimeCalc != null) { udo.RoutingsOperationInputOutput.U_InTimeCalc = routingsOperationInputOutput.U_InTimeCalc.Value; }
                    // Quantity and ratio are converted from decimal to double. For example, 2.25m
                    // becomes 2.25.
                    if (routingsOperationInputOutput.U_Quantity != null) { udo.RoutingsOperationInputOutput.U_Quantity = (double)routingsOperationInputOutput.U_Quantity; }
                    if (routingsOperationInputOutput.U_Ratio != null) { udo.RoutingsOperationInputOutput.U_Ratio = (double)routingsOperationInputOutput.U_Ratio; }
                    // Unmapped properties:
                    // U_RtgCode
                    // U_RtgOprCode
                    // U_OprCode
                    // U_Quantity1
                    // LineId
                    // LogInst
                    // UserSign
                    // U_BomCode
                    // U_BomType
                    UDFsToUdo(udo.RoutingsOperationInputOutput, routingsOperationInputOutput);
                    // A null nested list is replaced on the caller's item with an empty list, just
                    // as for resource properties.
                    if (routingsOperationInputOutput.RoutingsOperationInputOutputProperties == null) { routingsOperationInputOutput.RoutingsOperationInputOutputProperties = new List<BillOfMaterialRoutingOperationInputOutputProperties>(); };
                    // This is the flat list of input/output property rows for all input/output
                    // lines.
                    List<IUDOChildBean> refBeanList = ((IAdvancedUDOChildBean)udo.RoutingsOperationInputOutputProperties).IMasterBean.Childs;
                    // The nested flag is read per input/output item and must hold a value.
                    if (!routingsOperationInputOutput.WithDefauls.Value)
                    {
                        // The match keys are the routing code, the operation code and U_IOOprCode
                        // of the input/output row just written. U_IOOprCode is read from that row
                        // because the item does not set it.
                        foreach (var IdOfItemToRemove in refBeanList
                        .Where(childBean => (((childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgCode == udo.RoutingsOperationInputOutput.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgOprCode == udo.RoutingsOperationInputOutput.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_IOOprCode == udo.RoutingsOperationInputOutput.U_IOOprCode)))
                        .Select(u => refBeanList.IndexOf(u))
                        .OrderByDescending(u => u))
                        {
                            // Rows are removed by position, in descending order.
                            udo.RoutingsOperationInputOutputProperties.DelRowAtPos(IdOfItemToRemove);
                        }

                    }
                    // Every nested property row is written against the input/output row that is
                    // current at this moment.
                    routingsOperationInputOutput.RoutingsOperationInputOutputProperties.ForEach(routingsOperationInputOutputProperties =>
                    {
                        // The same cursor steps are used: go to the last row, then reuse it or
                        // append a row.
                        udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                        if ((udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                        {
                            udo.RoutingsOperationInputOutputProperties.Add();
                            udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count - 1);
                        }
                        // The three keys copy the current input/output row's codes, linking each
                        // property row to it.
                        udo.RoutingsOperationInputOutputProperties.U_RtgCode = udo.RoutingsOperationInputOutput.U_RtgCode;
                        udo.RoutingsOperationInputOutputProperties.U_RtgOprCode = udo.RoutingsOperationInputOutput.U_RtgOprCode;
                        udo.RoutingsOperationInputOutputProperties.U_IOOprCode = udo.RoutingsOperationInputOutput.U_IOOprCode;
                        if (routingsOperationInputOutputProperties.U_PrpCode != null) { udo.RoutingsOperationInputOutputProperties.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode; }
                        if (routingsOperationInputOutputProperties.U_OprCode != null) { udo.RoutingsOperationInputOutputProperties.U_OprCode = routingsOperationInputOutputProperties.U_OprCode; }
                        // The condition type is unwrapped. The condition value and the upper bound
                        // are converted from decimal to double.
                        if (routingsOperationInputOutputProperties.U_PrpConType != null) { udo.RoutingsOperationInputOutputProperties.U_PrpConType = routingsOperationInputOutputProperties.U_PrpConType.Value; }
                        if (routingsOperationInputOutputProperties.U_PrpConValue != null) { udo.RoutingsOperationInputOutputProperties.U_PrpConValue = (double)routingsOperationInputOutputProperties.U_PrpConValue; }
                        if (routingsOperationInputOutputProperties.U_PrpConValueTo != null) { udo.RoutingsOperationInputOutputProperties.U_PrpConValueTo = (double)routingsOperationInputOutputProperties.U_PrpConValueTo; }
                        // Text fields overwrite the row only when they are non-null.
                        if (routingsOperationInputOutputProperties.U_UnitOfMeasure != null) { udo.RoutingsOperationInputOutputProperties.U_UnitOfMeasure = routingsOperationInputOutputProperties.U_UnitOfMeasure; }
                        if (routingsOperationInputOutputProperties.U_WordCode != null) { udo.RoutingsOperationInputOutputProperties.U_WordCode = routingsOperationInputOutputProperties.U_WordCode; }
                        if (routingsOperationInputOutputProperties.U_Remarks != null) { udo.RoutingsOperationInputOutputProperties.U_Remarks = routingsOperationInputOutputProperties.U_Remarks; }
                        // Unmapped properties:
                        // U_RtgCode
                        // U_RtgOprCode
                        // U_IOOprCode
                        // LineId
                        // LogInst
                        // UserSign
                        UDFsToUdo(udo.RoutingsOperationInputOutputProperties, routingsOperationInputOutputProperties);
                    });
                });
            }
            // Relations are keyed only by the operation's line number, with no codes involved. A
            // null list leaves them untouched.
            if (serializableBean.BillOfMaterialRoutingOperationRelations != null)
            {
                // This is the flat relation list across all operations.
                List<IUDOChildBean> relationBeanList = ((IAdvancedUDOChildBean)udo.RoutingsOperationRelation).IMasterBean.Childs;
                // When WithDefauls is false, every relation whose U_BaseLine equals the current
                // operation's U_LineNum is removed first.
                if (!serializableBean.WithDefauls.Value)
                {
                    // The sequence is buffered before deleting, and deletion goes from the highest
                    // position down.
                    foreach (var IdOfItemToRemove in relationBeanList
                    .Where(childBean => (childBean as IBillOfMaterialRoutingOperationRelations).U_BaseLine == udo.RoutingOperations.U_LineNum)
                    .Select(u => relationBeanList.IndexOf(u))
                    .OrderByDescending(u => u))
                    {
                        // Each matching relation is deleted by its position, highest position
                        // first.
                        udo.RoutingsOperationRelation.DelRowAtPos(IdOfItemToRemove);
                    }
                }
                // Each relation item is written into a reused empty last row or an appended row.
                serializableBean.BillOfMaterialRoutingOperationRelations.ForEach(routingsOperationRelation =>
                {
                    // The cursor is moved to the last relation row.
                    udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                    if ((udo.RoutingsOperationRelation as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationRelation.Add();
                        udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                    }
                    // The base line ties the relation to the current operation. Any U_BaseLine on
                    // the incoming item is not used.
                    udo.RoutingsOperationRelation.U_BaseLine = udo.RoutingOperations.U_LineNum;
                    // U_POprLine is unwrapped from its nullable value. The two phantom codes are
                    // copied only when non-null.
                    if (routingsOperationRelation.U_POprLine != null) { udo.RoutingsOperationRelation.U_POprLine = routingsOperationRelation.U_POprLine.Value; }
                    if (routingsOperationRelation.U_PhantomOprCode != null) { udo.RoutingsOperationRelation.U_PhantomOprCode = routingsOperationRelation.U_PhantomOprCode; }
                    if (routingsOperationRelation.U_PhantomItemCode != null) { udo.RoutingsOperationRelation.U_PhantomItemCode = routingsOperationRelation.U_PhantomItemCode; }
                    // Unmapped properties:
                    // U_BaseLine
                    // U_POprLine
                    // LineId
                    // LogInst
                    // U_PhantomBomCode
                    UDFsToUdo(udo.RoutingsOperationRelation, routingsOperationRelation);
                });
            }
        }

        /// <summary>
        /// Rebuilds the serializable routing from the UDO. Each list is read by index from the
        /// children of the operation returned by RoutingOperations.GetChild(udoChild.LineId), and
        /// every list on the bean is replaced with a new one. That lookup must return an
        /// IBillOfMaterialRoutingOperations. Otherwise the as-cast yields null and the member
        /// access throws NullReferenceException.
        /// </summary>
        protected override void UdoChildBeanToBean(IBillOfMaterialRouting udoChild, BillOfMaterialRouting serializableBean)
        {
            // This list collects the resources in index order and is assigned to the bean after
            // the loop, even when it is empty.
            var routingsOperationResourcesCollection = new List<BillOfMaterialRoutingOperationResources>();
            // i is reused as the index for all four top-level loops and is reset to 0 before each
            // one.
            int i = 0;
            IBillOfMaterialRoutingOperationResources bean;
            IBillOfMaterial udo = (udoChild.MasterBean as IBillOfMaterial);
            // The loop stops when GetChild(i) returns anything that is not a resources bean, null
            // included. For example, with three resources, i runs 0, 1 and 2, GetChild(3) ends the
            // loop, and the list holds 3 items. The operation is looked up again on every test.
            while ((bean = (udo.RoutingOperations.GetChild(udoChild.LineId) as IBillOfMaterialRoutingOperations).RoutingOperationResources.GetChild(i) as IBillOfMaterialRoutingOperationResources) != null)
            {
                var _BillOfMaterialRoutingOperationResources = new BillOfMaterialRoutingOperationResources();
                // The UDO holds doubles and the bean holds decimals. The decimal cast throws
                // OverflowException for NaN, infinity or a magnitude beyond the decimal range, and
                // may round very small values.
                var _StockTime = bean.U_StockTime;
                if (_StockTime != null) _BillOfMaterialRoutingOperationResources.U_StockTime = (decimal)_StockTime;
                var _RtgCode = bean.U_RtgCode;
                // The key codes are copied into the bean here even though BeanToUdoChildBean
                // ignores them when writing back.
                if (_RtgCode != null) _BillOfMaterialRoutingOperationResources.U_RtgCode = _RtgCode;
                var _RtgOprCode = bean.U_RtgOprCode;
                if (_RtgOprCode != null) _BillOfMaterialRoutingOperationResources.U_RtgOprCode = _RtgOprCode;
                var _LineId = bean.LineId;
                // LineId is copied without a null test. Every other field keeps the bean's default
                // when the UDO value is null.
                _BillOfMaterialRoutingOperationResources.LineId = _LineId;
                var _OprCode = bean.U_OprCode;
                if (_OprCode != null) _BillOfMaterialRoutingOperationResources.U_OprCode = _OprCode;
                var _RscCode = bean.U_RscCode;
                if (_RscCode != null) _BillOfMaterialRoutingOperationResources.U_RscCode = _RscCode;
                var _IsDefault = bean.U_IsDefault;
                if (_IsDefault != null) _BillOfMaterialRoutingOperationResources.U_IsDefault = _IsDefault;
                var _MachineCode = bean.U_MachineCode;
                if (_MachineCode != null) _BillOfMaterialRoutingOperationResources.U_MachineCode = _MachineCode;
                var _QueueTime = bean.U_QueueTime;
                // The queue, setup and run times use the same double-to-decimal conversion as
                // stock time.
                if (_QueueTime != null) _BillOfMaterialRoutingOperationResources.U_QueueTime = (decimal)_QueueTime;
                var _SetupTime = bean.U_SetupTime;
                if (_SetupTime != null) _BillOfMaterialRoutingOperationResources.U_SetupTime = (decimal)_SetupTime;
                var _RunTime = bean.U_RunTime;
                if (_RunTime != null) _BillOfMaterialRoutingOperationResources.U_RunTime = (decimal)_RunTime;
                var _RunRate = bean.U_RunRate;
                // The rate fields are assigned as they are, with no numeric conversion.
                if (_RunRate != null) _BillOfMaterialRoutingOperationResources.U_RunRate = _RunRate;
                var _StockRate = bean.U_StockRate;
                if (_StockRate != null) _BillOfMaterialRoutingOperationResources.U_StockRate = _StockRate;
                var _SetupRate = bean.U_SetupRate;
                if (_SetupRate != null) _BillOfMaterialRoutingOperationResources.U_SetupRate = _SetupRate;
                var _QueueRate = bean.U_QueueRate;
                if (_QueueRate != null) _BillOfMaterialRoutingOperationResources.U_QueueRate = _QueueRate;
                var _Remarks = bean.U_Remarks;
                if (_Remarks != null) _BillOfMaterialRoutingOperationResources.U_Remarks = _Remarks;
                var _HasCycles = bean.U_HasCycles;
                if (_HasCycles != null) _BillOfMaterialRoutingOperationResources.U_HasCycles = _HasCycles;
                var _CycleCap = bean.U_CycleCap;
                // Cycle capacity is converted to decimal. The count and issue type that follow are
                // assigned directly.
                if (_CycleCap != null) _BillOfMaterialRoutingOperationResources.U_CycleCap = (decimal)_CycleCap;
                var _NrOfResources = bean.U_NrOfResources;
                if (_NrOfResources != null) _BillOfMaterialRoutingOperationResources.U_NrOfResources = _NrOfResources;
                var _IssueType = bean.U_IssueType;
                if (_IssueType != null) _BillOfMaterialRoutingOperationResources.U_IssueType = _IssueType;
                var _Project = bean.U_Project;
                if (_Project != null) _BillOfMaterialRoutingOperationResources.U_Project = _Project;
                var _OcrCode = bean.U_OcrCode;
                if (_OcrCode != null) _BillOfMaterialRoutingOperationResources.U_OcrCode = _OcrCode;
                var _OcrCode2 = bean.U_OcrCode2;
                if (_OcrCode2 != null) _BillOfMaterialRoutingOperationResources.U_OcrCode2 = _OcrCode2;
                var _OcrCode3 = bean.U_OcrCode3;
                if (_OcrCode3 != null) _BillOfMaterialRoutingOperationResources.U_OcrCode3 = _OcrCode3;
                var _OcrCode4 = bean.U_OcrCode4;
                if (_OcrCode4 != null) _BillOfMaterialRoutingOperationResources.U_OcrCode4 = _OcrCode4;
                var _OcrCode5 = bean.U_OcrCode5;
                if (_OcrCode5 != null) _BillOfMaterialRoutingOperationResources.U_OcrCode5 = _OcrCode5;
                // User-defined fields are copied last. They travel in the opposite direction to
                // UDFsToUdo in the write path.
                UDFsToBean(bean, _BillOfMaterialRoutingOperationResources);

                // The nested property list is rebuilt for each resource, starting from index 0.
                var routingsOperationResourcePropertiesCollection = new List<BillOfMaterialRoutingOperationResourceProperties>();
                // j indexes the properties of resource i and starts again at 0 for each resource.
                int j = 0;
                IBillOfMaterialRoutingOperationResourceProperties bean_routingsOperationResourceProperties = null;
                // The resource is looked up again on every test, and the loop ends at the first
                // index that returns no property bean.
                while ((bean_routingsOperationResourceProperties = ((udo.RoutingOperations.GetChild(udoChild.LineId) as IBillOfMaterialRoutingOperations).RoutingOperationResources.GetChild(i) as IBillOfMaterialRoutingOperationResources).RoutingsOperationResourceProperties.GetChild(j) as IBillOfMaterialRoutingOperationResourceProperties) != null)
                {
                    // Each property row becomes a new model object, filled only from its non-null
                    // fields.
                    var routingsOperationResourceProperties = new BillOfMaterialRoutingOperationResourceProperties();
                    var uPrpCode = bean_routingsOperationResourceProperties.U_PrpCode;
                    if (uPrpCode != null) routingsOperationResourceProperties.U_PrpCode = uPrpCode;
                    var uOprCode3 = bean_routingsOperationResourceProperties.U_OprCode;
                    if (uOprCode3 != null) routingsOperationResourceProperties.U_OprCode = uOprCode3;
                    // The routing, operation and resource codes are carried into the bean so the
                    // link back to the resource stays visible.
                    var uRtgCode2 = bean_routingsOperationResourceProperties.U_RtgCode;
                    if (uRtgCode2 != null) routingsOperationResourceProperties.U_RtgCode = uRtgCode2;
                    var uRtgOprCode3 = bean_routingsOperationResourceProperties.U_RtgOprCode;
                    if (uRtgOprCode3 != null) routingsOperationResourceProperties.U_RtgOprCode = uRtgOprCode3;
                    var uRtOpRscCode = bean_routingsOperationResourceProperties.U_RtOpRscCode;
                    if (uRtOpRscCode != null) routingsOperationResourceProperties.U_RtOpRscCode = uRtOpRscCode;
                    var uPrpConType = bean_routingsOperationResourceProperties.U_PrpConType;
                    if (uPrpConType != null) routingsOperationResourceProperties.U_PrpConType = uPrpConType;
                    var uPrpConValue = bean_routingsOperationResourceProperties.U_PrpConValue;
                    // The condition value and the upper bound are converted from double to
                    // decimal, with the same overflow rule as the resource times.
                    if (uPrpConValue != null) routingsOperationResourceProperties.U_PrpConValue = (decimal)uPrpConValue;
                    var uPrpConValueTo = bean_routingsOperationResourceProperties.U_PrpConValueTo;
                    if (uPrpConValueTo != null) routingsOperationResourceProperties.U_PrpConValueTo = (decimal)uPrpConValueTo;
                    var uUnitOfMeasure2 = bean_routingsOperationResourceProperties.U_UnitOfMeasure;
                    if (uUnitOfMeasure2 != null) routingsOperationResourceProperties.U_UnitOfMeasure = uUnitOfMeasure2;
                    var _WordCode = bean_routingsOperationResourceProperties.U_WordCode;
                    if (_WordCode != null) routingsOperationResourceProperties.U_WordCode = _WordCode;
                    var _LineId2 = bean_routingsOperationResourceProperties.LineId;
                    // LineId is copied unconditionally, as for the resources.
                    routingsOperationResourceProperties.LineId = _LineId2;
                    var uRemarks = bean_routingsOperationResourceProperties.U_Remarks;
                    if (uRemarks != null) routingsOperationResourceProperties.U_Remarks = uRemarks;
                    UDFsToBean(bean_routingsOperationResourceProperties, routingsOperationResourceProperties);

                    // Items are appended in index order, so the list keeps the UDO's row order.
                    routingsOperationResourcePropertiesCollection.Add(routingsOperationResourceProperties);
                    j++;
                };
                // The nested list is attached before the resource is added, and is empty when the
                // resource has no properties.
                _BillOfMaterialRoutingOperationResources.RoutingsOperationResourceProperties = routingsOperationResourcePropertiesCollection;
                routingsOperationResourcesCollection.Add(_BillOfMaterialRoutingOperationResources);
                i++;
            };
            // This list is assigned even when empty, so after a read the bean's resource list is
            // never null.
            serializableBean.BillOfMaterialRoutingOperationResources = routingsOperationResourcesCollection;
            // Operation properties are read next, with i reset to 0.
            var routingOperationPropertiesCollection = new List<BillOfMaterialRoutingOperationProperties>();
            i = 0;
            IBillOfMaterialRoutingOperationProperties bean_routingOperationProperties = null;
            // The loop reads the operation's properties by index until GetChild returns no
            // property bean.
            while ((bean_routingOperationProperties = (udo.RoutingOperations.GetChild(udoChild.LineId) as IBillOfMaterialRoutingOperations).RoutingOperationProperties.GetChild(i) as IBillOfMaterialRoutingOperationProperties) != null)
            {
                var routingOperationProperties = new BillOfMaterialRoutingOperationProperties();
                var uOprCode4 = bean_routingOperationProperties.U_OprCode;
                if (uOprCode4 != null) routingOperationProperties.U_OprCode = uOprCode4;
                var uRtgCode3 = bean_routingOperationProperties.U_RtgCode;
                if (uRtgCode3 != null) routingOperationProperties.U_RtgCode = uRtgCode3;
                var uRtgOprCode4 = bean_routingOperationProperties.U_RtgOprCode;
                if (uRtgOprCode4 != null) routingOperationProperties.U_RtgOprCode = uRtgOprCode4;
                var uPrpCode2 = bean_routingOperationProperties.U_PrpCode;
                if (uPrpCode2 != null) routingOperationProperties.U_PrpCode = uPrpCode2;
                var uPrpConType2 = bean_routingOperationProperties.U_PrpConType;
                if (uPrpConType2 != null) routingOperationProperties.U_PrpConType = uPrpConType2;
                var uPrpConValue2 = bean_routingOperationProperties.U_PrpConValue;
                // The condition value and the upper bound are converted from double to decimal.
                if (uPrpConValue2 != null) routingOperationProperties.U_PrpConValue = (decimal)uPrpConValue2;
                var uPrpConValueTo2 = bean_routingOperationProperties.U_PrpConValueTo;
                if (uPrpConValueTo2 != null) routingOperationProperties.U_PrpConValueTo = (decimal)uPrpConValueTo2;
                var uUnitOfMeasure3 = bean_routingOperationProperties.U_UnitOfMeasure;
                if (uUnitOfMeasure3 != null) routingOperationProperties.U_UnitOfMeasure = uUnitOfMeasure3;
                var _WordCode2 = bean_routingOperationProperties.U_WordCode;
                if (_WordCode2 != null) routingOperationProperties.U_WordCode = _WordCode2;
                var _LineId3 = bean_routingOperationProperties.LineId;
                // LineId is copied without a null check.
                routingOperationProperties.LineId = _LineId3;
                var uRemarks2 = bean_routingOperationProperties.U_Remarks;
                if (uRemarks2 != null) routingOperationProperties.U_Remarks = uRemarks2;
                UDFsToBean(bean_routingOperationProperties, routingOperationProperties);

                // Each property is appended in the order the UDO returns it.
                routingOperationPropertiesCollection.Add(routingOperationProperties);
                i++;
            };
            // An operation with no properties ends up with an empty list, not null.
            serializableBean.BillOfMaterialRoutingOperationProperties = routingOperationPropertiesCollection;
            // Input/output rows are read next, each one with its own nested property list.
            var routingsOperationInputOutputCollection = new List<BillOfMaterialRoutingOperationInputOutput>();
            i = 0;
            IBillOfMaterialRoutingOperationInputOutput bean_routingsOperationInputOutput = null;
            // This reads RoutingOperationInputOutput on the operation bean, one input/output row
            // per index, until no row is returned.
            while ((bean_routingsOperationInputOutput = (udo.RoutingOperations.GetChild(udoChild.LineId) as IBillOfMaterialRoutingOperations).RoutingOperationInputOutput.GetChild(i) as IBillOfMaterialRoutingOperationInputOutput) != null)
            {
                var routingsOperationInputOutput = new BillOfMaterialRoutingOperationInputOutput();
                var uRtgCode4 = bean_routingsOperationInputOutput.U_RtgCode;
                if (uRtgCode4 != null) routingsOperationInputOutput.U_RtgCode = uRtgCode4;
                var uRtgOprCode5 = bean_routingsOperationInputOutput.U_RtgOprCode;
                if (uRtgOprCode5 != null) routingsOperationInputOutput.U_RtgOprCode = uRtgOprCode5;
                var uOprCode5 = bean_routingsOperationInputOutput.U_OprCode;
                if (uOprCode5 != null) routingsOperationInputOutput.U_OprCode = uOprCode5;
                var uItemCode = bean_routingsOperationInputOutput.U_ItemCode;
                if (uItemCode != null) routingsOperationInputOutput.U_ItemCode = uItemCode;
                var uItemType = bean_routingsOperationInputOutput.U_ItemType;
                if (uItemType != null) routingsOperationInputOutput.U_ItemType = uItemType;
                var uBaseLine = bean_routingsOperationInputOutput.U_BaseLine;
                // U_BaseLine and U_ItemType are assigned without conversion. Quantity and ratio
                // below are converted from double to decimal.
                if (uBaseLine != null) routingsOperationInputOutput.U_BaseLine = uBaseLine;
                var uQuantity = bean_routingsOperationInputOutput.U_Quantity;
                if (uQuantity != null) routingsOperationInputOutput.U_Quantity = (decimal)uQuantity;
                var uRatio = bean_routingsOperationInputOutput.U_Ratio;
                if (uRatio != null) routingsOperationInputOutput.U_Ratio = (decimal)uRatio;
                var uDirection = bean_routingsOperationInputOutput.U_Direction;
                if (uDirection != null) routingsOperationInputOutput.U_Direction = uDirection;
                var uInTimeCalc = bean_routingsOperationInputOutput.U_InTimeCalc;
                if (uInTimeCalc != null) routingsOperationInputOutput.U_InTimeCalc = uInTimeCalc;
                var _LineId4 = bean_routingsOperationInputOutput.LineId;
                // LineId is copied unconditionally before the user-defined fields.
                routingsOperationInputOutput.LineId = _LineId4;
                UDFsToBean(bean_routingsOperationInputOutput, routingsOperationInputOutput);
                // The nested properties of input/output row i are collected into a fresh list.
                var routingsOperationInputOutputPropertiesCollection = new List<BillOfMaterialRoutingOperationInputOutputProperties>();
                int j = 0;
                IBillOfMaterialRoutingOperationInputOutputProperties bean_routingsOperationInputOutputProperties = null;
                // The input/output row is looked up again for each j, and the loop stops at the
                // first missing property bean.
                while ((bean_routingsOperationInputOutputProperties = ((udo.RoutingOperations.GetChild(udoChild.LineId) as IBillOfMaterialRoutingOperations).RoutingOperationInputOutput.GetChild(i) as IBillOfMaterialRoutingOperationInputOutput).RoutingsOperationInputOutputProperties.GetChild(j) as IBillOfMaterialRoutingOperationInputOutputProperties) != null)
                {
                    var routingsOperationInputOutputProperties = new BillOfMaterialRoutingOperationInputOutputProperties();
                    var _PrpCode = bean_routingsOperationInputOutputProperties.U_PrpCode;
                    if (_PrpCode != null) routingsOperationInputOutputProperties.U_PrpCode = _PrpCode;
                    var oprCode = bean_routingsOperationInputOutputProperties.U_OprCode;
                    if (oprCode != null) routingsOperationInputOutputProperties.U_OprCode = oprCode;
                    var uRtgCode5 = bean_routingsOperationInputOutputProperties.U_RtgCode;
                    if (uRtgCode5 != null) routingsOperationInputOutputProperties.U_RtgCode = uRtgCode5;
                    var uRtgOprCode6 = bean_routingsOperationInputOutputProperties.U_RtgOprCode;
                    if (uRtgOprCode6 != null) routingsOperationInputOutputProperties.U_RtgOprCode = uRtgOprCode6;
                    var uIOOprCode = bean_routingsOperationInputOutputProperties.U_IOOprCode;
                    // The value is cast to int for the bean's U_IOOprCode once it is known to be
                    // non-null.
                    if (uIOOprCode != null) routingsOperationInputOutputProperties.U_IOOprCode = (int)uIOOprCode;
                    var uPrpConType2 = bean_routingsOperationInputOutputProperties.U_PrpConType;
                    if (uPrpConType2 != null) routingsOperationInputOutputProperties.U_PrpConType = uPrpConType2;
                    var uPrpConValue2 = bean_routingsOperationInputOutputProperties.U_PrpConValue;
                    // The condition value and the upper bound are converted from double to
                    // decimal.
                    if (uPrpConValue2 != null) routingsOperationInputOutputProperties.U_PrpConValue = (decimal)uPrpConValue2;
                    var uPrpConValueTo2 = bean_routingsOperationInputOutputProperties.U_PrpConValueTo;
                    if (uPrpConValueTo2 != null) routingsOperationInputOutputProperties.U_PrpConValueTo = (decimal)uPrpConValueTo2;
                    var uUnitOfMeasure3 = bean_routingsOperationInputOutputProperties.U_UnitOfMeasure;
                    if (uUnitOfMeasure3 != null) routingsOperationInputOutputProperties.U_UnitOfMeasure = uUnitOfMeasure3;
                    var _WordCode2 = bean_routingsOperationInputOutputProperties.U_WordCode;
                    if (_WordCode2 != null) routingsOperationInputOutputProperties.U_WordCode = _WordCode2;
                    var _LineId2 = bean_routingsOperationInputOutputProperties.LineId;
                    // LineId is copied without a null test.
                    routingsOperationInputOutputProperties.LineId = _LineId2;
                    var uRemarks2 = bean_routingsOperationInputOutputProperties.U_Remarks;
                    if (uRemarks2 != null) routingsOperationInputOutputProperties.U_Remarks = uRemarks2;
                    UDFsToBean(bean_routingsOperationInputOutputProperties, routingsOperationInputOutputProperties);
                    // Property rows are appended in index order.
                    routingsOperationInputOutputPropertiesCollection.Add(routingsOperationInputOutputProperties);
                    j++;
                };
                // The nested list is attached to its input/output item before that item is added
                // to the outer list.
                routingsOperationInputOutput.RoutingsOperationInputOutputProperties = routingsOperationInputOutputPropertiesCollection;
                routingsOperationInputOutputCollection.Add(routingsOperationInputOutput);
                i++;
            }
            // The input/output list is assigned even when no rows were found.
            serializableBean.BillOfMaterialRoutingOperationInputOutput = routingsOperationInputOutputCollection;
            // Relations are read last, with i reset to 0.
            var routingsOperationRelationCollection = new List<BillOfMaterialRoutingOperationRelations>();
            i = 0;
            IBillOfMaterialRoutingOperationRelations bean_routingsOperationRelation = null;
            // The operation's relation children are read by index until GetChild returns no
            // relation bean.
            while ((bean_routingsOperationRelation = (udo.RoutingOperations.GetChild(udoChild.LineId) as IBillOfMaterialRoutingOperations).RoutingsOperationRelation.GetChild(i) as IBillOfMaterialRoutingOperationRelations) != null)
            {
                var routingsOperationRelation = new BillOfMaterialRoutingOperationRelations();
                var uBaseLine1 = bean_routingsOperationRelation.U_BaseLine;
                // The base line is cast to int once it is known to be present.
                if (uBaseLine1 != null) routingsOperationRelation.U_BaseLine = (int)uBaseLine1;
                var uPOprLine = bean_routingsOperationRelation.U_POprLine;
                // The remaining relation fields are copied only when non-null. LineId is copied
                // unconditionally.
                if (uPOprLine != null) routingsOperationRelation.U_POprLine = uPOprLine;
                var uPhantomOprCode = bean_routingsOperationRelation.U_PhantomOprCode;
                if (uPhantomOprCode != null) routingsOperationRelation.U_PhantomOprCode = uPhantomOprCode;
                var uPhantomItemCode = bean_routingsOperationRelation.U_PhantomItemCode;
                if (uPhantomItemCode != null) routingsOperationRelation.U_PhantomItemCode = uPhantomItemCode;
                var _LineId5 = bean_routingsOperationRelation.LineId;
                routingsOperationRelation.LineId = _LineId5;
                // Relation user-defined fields are copied before the item is added to the list.
                UDFsToBean(bean_routingsOperationRelation, routingsOperationRelation);
                routingsOperationRelationCollection.Add(routingsOperationRelation);
                i++;
            }
            // The relation list is replaced as well, so after this method every one of the four
            // lists on the bean is a new, non-null list.
            serializableBean.BillOfMaterialRoutingOperationRelations = routingsOperationRelationCollection;
        }
    }
}
