/*
 * Copies the routing named by the order's U_RtgCode from a bill of materials into this
 * manufacturing order's routing child collections. Operations are copied first, in BOM line order.
 * Each one gets a new order line number and a new routing operation code, and two dictionaries
 * record BOM line to order line and BOM routing operation code to new code. Relations, operation
 * properties, resources with their costs and properties, inputs/outputs and their properties are
 * then copied and remapped through those dictionaries, so the operation loop has to run before the
 * others. Phantom components are resolved against the order's Phantoms rows. For inputs/outputs,
 * they are also expanded into rows for the phantom BOM's items, scraps and co-products.
 */
using StructureMap;

using CylaLia.ProcessForce.API.Core;

using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;

using CylaLia.ProcessForce.API.Documents.MRP;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System.Linq;
using System.Collections.Concurrent;
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;
using SAPbouiCOM;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Scheduling;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder
    {
        /// <summary>
        /// Copies bom's routing operations and their related rows into this order, provided
        /// U_RtgCode is set and found in bom.Routings. Each child collection is filled by setting
        /// fields on its current row and then calling Add. Throws UDOException when bom has no
        /// routing with that code, or when the routing is inactive and copy is false.
        /// </summary>
        private void CopyRoutingOperationsParent(IBillOfMaterial bom)
        {
            // When the order has no routing code, nothing is copied, and neither the routing
            // lookup nor the active check runs.
            if (string.IsNullOrEmpty(U_RtgCode))
            {
                return;
            }
            // Numbering starts from the highest routing operation code and sequence already on the
            // order, or 0 when there are none. For example, existing codes 1, 2 and 5 give 5.
            // These fields are set before the loop that calls GetCustomRoutingOperationCode and
            // GetOperationsSequenceNumber.
            routingOperationCode = RoutingOperations.Where(e => e is IManufacturingOrderRoutingOperations).Select(e => e.U_RtgOprCode).
              DefaultIfEmpty(0).Max();
            previousOperationsSequenceNumber = RoutingOperations.Where(e => e is IManufacturingOrderRoutingOperations).Select(e => e.U_OprSequence).
              DefaultIfEmpty(0).Max();
            // The mapping from BOM routing operation codes to new order codes must start empty,
            // because each copied operation adds its code with Dictionary.Add, which throws on a
            // key that is already present.
            routingCustomOperationCodeMapping.Clear();
            // first is a lazy query that matches on the exact routing code. It is enumerated once
            // by Count and again by First below.
            var first = bom.Routings.Where(x => !string.IsNullOrEmpty(x.U_RtgCode) && x.U_RtgCode == U_RtgCode);
            if (first.Count() == 0)
            {
                throw new UDOException(Translation.GetTranslatedMessage("MOR_Can_Find_Routing"), string.Format("Manufacturing Order"));
            }
            // An inactive routing is rejected only when copy is false. When copy is true, or the
            // routing is active, the order takes the technical instructions of the first matching
            // BOM routing.
            if (!ItemUtils.Technology.IsRoutingActive(Token, U_RtgCode) && !copy)
            {
                throw new UDOException(Translation.GetTranslatedMessage("MOR_ROUTINGISNOTACTIVE", U_RtgCode), UDOCode);
            }
            else
            {
                U_TechInstructions = first.First(x => !string.IsNullOrEmpty(x.U_RtgCode) && x.U_RtgCode == U_RtgCode).U_TechInstructions;
            }
            // Only operations whose code is not the empty string are taken. They are ordered by
            // BOM line, so an overlay that refers to an earlier line is already in
            // routingOperMapping when its operation is reached. A null code passes this filter and
            // is skipped inside the loop.
            IEnumerable<IBillOfMaterialRoutingOperations> orderedOperations = bom.RoutingOperations.Where(p => p.U_OprCode != string.Empty).OrderBy(s => s.U_LineNum);
            Dictionary<int, int> routingOperMapping = new Dictionary<int, int>();
            List<string> routingAddedPhantomBomCodes;
            Dictionary<string, IBillOfMaterial> phantomItemsBomsCache;
            foreach (var operation in orderedOperations)
            {
                if (string.IsNullOrEmpty(operation.U_OprCode))
                {
                    continue;
                }
                // Fields are written to the RoutingOperations row being filled, and Add at the end
                // of the iteration completes that row.
                RoutingOperations.U_OprCode = operation.U_OprCode;
                // Each operation takes the next sequence number. Storing it in
                // previousOperationsSequenceNumber keeps that field at the last number handed out,
                // ready for the next iteration.
                int operationSequenceNumber = GetOperationsSequenceNumber();
                RoutingOperations.U_OprSequence = operationSequenceNumber;
                this.previousOperationsSequenceNumber = operationSequenceNumber;
                var fields = (RoutingOperations as CylaLia.ProcessForce.API.Core.ChildBeans).FieldDictionary;
                // U_LineNum is read from the row being filled, before Add, and recorded as the
                // order line for this BOM line. If the same BOM line number appeared twice, this
                // Add would throw.
                routingOperMapping.Add(operation.U_LineNum, RoutingOperations.U_LineNum);
                // From here on, fields are set through the field dictionary with
                // SetValueWithoutValidation instead of the typed properties.
                fields["U_OprOverlayCode"].SetValueWithoutValidation(operation.U_OprOverlayCode);
                // For phantom operations, the overlay points at the order operation with
                // the same base line, and only if that operation has a code. Otherwise
                // U_OprOverlayId is not set here.
                if (!string.IsNullOrEmpty(operation.U_PhantomBOMCode))
                {
                    //If phamtom
                    IManufacturingOrderRoutingOperations operationByBaseLine = this.RoutingOperations.FirstOrDefault(r => r.U_BaseLine == operation.U_LineNum);
                    if (operationByBaseLine != null && !string.IsNullOrEmpty(operationByBaseLine.U_OprCode))
                    {
                        fields["U_OprOverlayId"].SetValueWithoutValidation(operationByBaseLine.U_LineNum);
                    }
                }
                else if (!string.IsNullOrEmpty(operation.U_OprOverlayCode))
                {
                    // For a regular overlay, the BOM overlay line is translated to its order line,
                    // and 0 stays 0. For example, overlay id 3 with mapping {3: 5} stores 5. The
                    // lookup throws KeyNotFoundException when the overlay line was not copied
                    // before this operation, such as a later BOM line.
                    fields["U_OprOverlayId"].SetValueWithoutValidation(operation.U_OprOverlayId == 0 ? 0 : routingOperMapping[operation.U_OprOverlayId]);
                }


                // Overlay quantity and the settings below are taken over unchanged. An operation
                // with neither a phantom BOM code nor an overlay code does not get U_OprOverlayId
                // set in this loop.
                fields["U_OprOverlayQty"].SetValueWithoutValidation(operation.U_OprOverlayQty);

                fields["U_Remarks"].SetValueWithoutValidation(operation.U_Remarks);
                fields["U_BaseLine"].SetValueWithoutValidation(operation.U_LineNum);
                fields["U_HasRelations"].SetValueWithoutValidation(operation.U_HasRelations);
                fields["U_RelationType"].SetValueWithoutValidation(operation.U_RelationType);

                // Whatever the BOM holds, each copied operation starts with status NotStarted and
                // origin BOM.
                fields["U_Status"].SetValueWithoutValidation(PFOperationStatus.NotStarted);
                fields["U_Origin"].SetValueWithoutValidation(ItemOriginType.BOM);

                fields["U_IgnoreYield"].SetValueWithoutValidation(operation.U_IgnoreYield);
                fields["U_TestProtocolNo"].SetValueWithoutValidation(operation.U_TestProtocolNo);
                fields["U_QCActive"].SetValueWithoutValidation(operation.U_QCActive);
                fields["U_Rounding"].SetValueWithoutValidation(operation.U_Rounding);
                fields["U_ForceExecOrder"].SetValueWithoutValidation(operation.U_ForceExecOrder);
                // These four fields keep a reference back to the source: the BOM's item code and
                // revision, plus the source operation's routing operation code and routing code.
                fields["U_BaseMorCode"].SetValueWithoutValidation(bom.U_ItemCode);
                fields["U_BaseRevCode"].SetValueWithoutValidation(bom.U_Revision);
                fields["U_BaseRtgOprCode"].SetValueWithoutValidation(operation.U_RtgOprCode);
                fields["U_BaseRtgCode"].SetValueWithoutValidation(operation.U_RtgCode);

                // The operation gets a new routing operation code. The pair of BOM code and new
                // code is what properties, resources and inputs/outputs use below to point at this
                // operation. Two BOM operations with the same U_RtgOprCode make this Add throw.
                int customRoutingOperationCode = GetCustomRoutingOperationCode();
                routingCustomOperationCodeMapping.Add(operation.U_RtgOprCode, customRoutingOperationCode);
                fields["U_RtgOprCode"].SetValueWithoutValidation(customRoutingOperationCode);
                // User-defined fields are copied by name only when both sides report the same
                // value type and the source value is neither null nor an empty string. Any
                // exception, such as a field missing on the order row, is swallowed, and only that
                // field is skipped.
                foreach (string udf in operation.UDFItems.getUDFNames())
                {

                    try
                    {
                        if (RoutingOperations.UDFItems.Item(udf).GetValueType() == operation.UDFItems.Item(udf).GetValueType() &&
                            operation.UDFItems.Item(udf).Value != null &&
                            !string.IsNullOrEmpty(operation.UDFItems.Item(udf).Value.ToString()))
                        {
                            RoutingOperations.UDFItems.Item(udf).Value = operation.UDFItems.Item(udf).Value;
                        }
                    }
                    catch { }

                }
                RoutingOperations.Add();
            }
            #region CopyRoutingLinePhantom

            // Holds the phantom BOM codes that already got a relation, so each phantom BOM adds at
            // most one phantom relation in this call.
            routingAddedPhantomBomCodes = new List<string>();

            // Only relations whose base line is a copied operation line are considered.
            foreach (int oldBaseLine in routingOperMapping.Keys)
            {
                foreach (var relline in bom.RoutingsOperationRelation.Where(x => x.U_BaseLine == oldBaseLine))
                {
                    if (string.IsNullOrEmpty(relline.U_PhantomItemCode) && string.IsNullOrEmpty(relline.U_PhantomOprCode))
                    {
                        //Regular operation
                        RoutingOperationRelations.U_BaseLine = routingOperMapping[oldBaseLine];
                        // Both ends of a regular relation are translated through
                        // routingOperMapping. A predecessor line that was not copied makes the
                        // lookup throw KeyNotFoundException.
                        RoutingOperationRelations.U_POprLine = routingOperMapping[relline.U_POprLine];
                        RoutingOperationRelations.Add();
                    }
                    else
                    {
                        //If Phantom
                        IManufacturingOrderPhantoms phantom = Phantoms.LastOrDefault(p => p.U_BaseLine == relline.U_BaseLine && p.U_LineNum > 0);
                        // The phantom row used here is the last Phantoms row with the relation's
                        // base line and a positive line number. When there is none, no relation is
                        // added.
                        if (phantom != null)
                        {
                            // The phantom's BOM code comes from its item code and revision. An
                            // empty code adds no relation.
                            string phantomBomCode = ItemUtils.Technology.GetBomCode(Token, phantom.U_ItemCode, phantom.U_Revision);
                            if (!string.IsNullOrEmpty(phantomBomCode))
                            {
                                if (!routingAddedPhantomBomCodes.Any(x => x == phantomBomCode))
                                {
                                    // This finds the order operation created for the predecessor
                                    // line. Without one, no relation is added.
                                    IManufacturingOrderRoutingOperations operationByBaseLine = this.RoutingOperations.FirstOrDefault(r => r.U_BaseLine == relline.U_POprLine);
                                    if (operationByBaseLine != null && !string.IsNullOrEmpty(operationByBaseLine.U_OprCode))
                                    {

                                        // The base line is the mapped order line, but the
                                        // predecessor is the line of the order operation found for
                                        // the BOM predecessor line, not a value from
                                        // routingOperMapping. The phantom BOM code is recorded
                                        // only after the relation is added.
                                        RoutingOperationRelations.U_BaseLine = routingOperMapping[relline.U_BaseLine];
                                        RoutingOperationRelations.U_POprLine = operationByBaseLine.U_LineNum;
                                        RoutingOperationRelations.Add();
                                        routingAddedPhantomBomCodes.Add(phantomBomCode);
                                    }
                                }
                            }
                        }
                    }

                }
            }
            #endregion RoutingOperations

            #region CopyRtngLineProp

            // A property is copied for each BOM property with a non-empty operation code, and its
            // routing operation code is replaced by the new order code. A code missing from
            // routingCustomOperationCodeMapping makes the indexer throw.
            foreach (var prop in bom.RoutingOperationProperties.Where(p => p.U_OprCode != string.Empty))
            {
                RoutingOperationProperties.U_OprCode = prop.U_OprCode;
                RoutingOperationProperties.U_PrpCode = prop.U_PrpCode;
                RoutingOperationProperties.U_PrpConType = prop.U_PrpConType;
                RoutingOperationProperties.U_PrpConValue = prop.U_PrpConValue;
                RoutingOperationProperties.U_PrpConValueTo = prop.U_PrpConValueTo;
                RoutingOperationProperties.U_RtgOprCode = routingCustomOperationCodeMapping[prop.U_RtgOprCode];
                RoutingOperationProperties.U_UnitOfMeasure = prop.U_UnitOfMeasure;
                RoutingOperationProperties.U_WordCode = prop.U_WordCode;
                RoutingOperationProperties.U_Remarks = prop.U_Remarks;



                foreach (string udf in prop.UDFItems.getUDFNames())
                {

                    try
                    {
                        if (RoutingOperationProperties.UDFItems.Item(udf).GetValueType() == prop.UDFItems.Item(udf).GetValueType() &&
                            prop.UDFItems.Item(udf).Value != null &&
                            !string.IsNullOrEmpty(prop.UDFItems.Item(udf).Value.ToString()))
                        {
                            RoutingOperationProperties.UDFItems.Item(udf).Value = prop.UDFItems.Item(udf).Value;
                        }
                    }
                    catch { }

                }
                RoutingOperationProperties.Add();

            }

            #endregion CopyRtngLineProp

            #region CopyRtngResource
            // Resources are taken in order of resource type. Only those whose routing operation
            // was copied are kept; the rest are skipped silently, unlike the operation properties
            // above.
            foreach (var operres in bom.RoutingOperationResources.Where(p => p.U_OprCode != string.Empty).OrderBy(p => p.U_RscType))
            {
                if (this.routingCustomOperationCodeMapping.ContainsKey(operres.U_RtgOprCode))
                {
                    // Cost rates come from the resource's costing data returned by
                    // DataProvider.GetRscCost, not from the BOM resource row.
                    ItemUtils.Costing.ResourceCostingData resourceCost = DataProvider.GetRscCost(operres.U_RscCode);
                    var fields = (RoutingOperationResources as CylaLia.ProcessForce.API.Core.ChildBeans).FieldDictionary;
                    fields["U_OprCode"].SetValueWithoutValidation(operres.U_OprCode);
                    fields["U_QueueTime"].SetValueWithoutValidation(operres.U_QueueTime);
                    fields["U_Remarks"].SetValueWithoutValidation(operres.U_Remarks);
                    fields["U_RscCode"].SetValueWithoutValidation(operres.U_RscCode);
                    // U_RtgOprCode points at the new order operation code. The BOM resource code
                    // U_RtgOprRscCode is kept unchanged, and resource properties are matched on it
                    // below.
                    fields["U_RtgOprCode"].SetValueWithoutValidation(routingCustomOperationCodeMapping[operres.U_RtgOprCode]);
                    fields["U_RtgOprRscCode"].SetValueWithoutValidation(operres.U_RtgOprRscCode);
                    fields["U_RscType"].SetValueWithoutValidation(operres.U_RscType);
                    fields["U_MachineCode"].SetValueWithoutValidation(operres.U_MachineCode);
                    fields["U_RunRate"].SetValueWithoutValidation(operres.U_RunRate);
                    fields["U_RunTime"].SetValueWithoutValidation(operres.U_RunTime);
                    fields["U_SetupTime"].SetValueWithoutValidation(operres.U_SetupTime);
                    fields["U_StockTime"].SetValueWithoutValidation(operres.U_StockTime);
                    fields["U_StockRate"].SetValueWithoutValidation(operres.U_StockRate);
                    fields["U_SetupRate"].SetValueWithoutValidation(operres.U_SetupRate);
                    fields["U_QueueRate"].SetValueWithoutValidation(operres.U_QueueRate);
                    fields["U_CycleCap"].SetValueWithoutValidation(operres.U_CycleCap);
                    fields["U_HasCycles"].SetValueWithoutValidation(operres.U_HasCycles);
                    fields["U_NrOfResources"].SetValueWithoutValidation(operres.U_NrOfResources);
                    fields["U_IssueType"].SetValueWithoutValidation(operres.U_IssueType);
                    fields["U_Project"].SetValueWithoutValidation(operres.U_Project);
                    fields["U_OcrCode"].SetValueWithoutValidation(operres.U_OcrCode);
                    fields["U_OcrCode2"].SetValueWithoutValidation(operres.U_OcrCode2);
                    fields["U_OcrCode3"].SetValueWithoutValidation(operres.U_OcrCode3);
                    fields["U_OcrCode4"].SetValueWithoutValidation(operres.U_OcrCode4);
                    fields["U_OcrCode5"].SetValueWithoutValidation(operres.U_OcrCode5);

                    // Cost fields map by prefix: Q is queue, S is setup, R is run and L is stock.
                    // Each group gets a time cost from the hour rate, plus a fixed cost and a
                    // variable cost.
                    fields["U_QTimeCost"].SetValueWithoutValidation(resourceCost.QueueCost.HourRate);
                    fields["U_QFixedCost"].SetValueWithoutValidation(resourceCost.QueueCost.FixedCost);
                    fields["U_QVariableCost"].SetValueWithoutValidation(resourceCost.QueueCost.VariableCost);

                    fields["U_STimeCost"].SetValueWithoutValidation(resourceCost.SetupCost.HourRate);
                    fields["U_SFixedCost"].SetValueWithoutValidation(resourceCost.SetupCost.FixedCost);
                    fields["U_SVariableCost"].SetValueWithoutValidation(resourceCost.SetupCost.VariableCost);


                    fields["U_RTimeCost"].SetValueWithoutValidation(resourceCost.RunCost.HourRate);
                    fields["U_RFixedCost"].SetValueWithoutValidation(resourceCost.RunCost.FixedCost);
                    fields["U_RVariableCost"].SetValueWithoutValidation(resourceCost.RunCost.VariableCost);

                    fields["U_LTimeCost"].SetValueWithoutValidation(resourceCost.StockCost.HourRate);
                    fields["U_LFixedCost"].SetValueWithoutValidation(resourceCost.StockCost.FixedCost);
                    fields["U_LVariableCost"].SetValueWithoutValidation(resourceCost.StockCost.VariableCost);

                    foreach (string udf in operres.UDFItems.getUDFNames())
                    {

                        try
                        {
                            if (RoutingOperationResources.UDFItems.Item(udf).GetValueType() == operres.UDFItems.Item(udf).GetValueType() &&
                                operres.UDFItems.Item(udf).Value != null &&
                                !string.IsNullOrEmpty(operres.UDFItems.Item(udf).Value.ToString()))
                            {
                                RoutingOperationResources.UDFItems.Item(udf).Value = operres.UDFItems.Item(udf).Value;
                            }
                        }
                        catch { }

                    }

                    // Properties tied to this BOM resource through U_RtOpRscCode are added before
                    // the resource row itself is added below.
                    foreach (var props in bom.RoutingsOperationResourceProperties.Where(x => x.U_RtOpRscCode == operres.U_RtgOprRscCode))
                    {
                        RoutingOperationResourceProperties.U_OprCode = props.U_OprCode;
                        RoutingOperationResourceProperties.U_PrpCode = props.U_PrpCode;
                        RoutingOperationResourceProperties.U_PrpConType = props.U_PrpConType;
                        RoutingOperationResourceProperties.U_PrpConValue = props.U_PrpConValue;
                        RoutingOperationResourceProperties.U_PrpConValueTo = props.U_PrpConValueTo;
                        // Resource properties take the new routing operation code. Because their
                        // resource passed the mapping check above, the lookup finds the code when
                        // the property's own routing operation code matches its resource's.
                        RoutingOperationResourceProperties.U_RtgOprCode = routingCustomOperationCodeMapping[props.U_RtgOprCode];
                        RoutingOperationResourceProperties.U_RtOpRscCode = props.U_RtOpRscCode;
                        RoutingOperationResourceProperties.U_UnitOfMeasure = props.U_UnitOfMeasure;
                        RoutingOperationResourceProperties.U_WordCode = props.U_WordCode;
                        RoutingOperationResourceProperties.U_Remarks = props.U_Remarks;
                        foreach (string udf in props.UDFItems.getUDFNames())
                        {

                            try
                            {
                                if (RoutingOperationResourceProperties.UDFItems.Item(udf).GetValueType() == props.UDFItems.Item(udf).GetValueType() &&
                                    props.UDFItems.Item(udf).Value != null &&
                                    !string.IsNullOrEmpty(props.UDFItems.Item(udf).Value.ToString()))
                                {
                                    RoutingOperationResourceProperties.UDFItems.Item(udf).Value = props.UDFItems.Item(udf).Value;
                                }
                            }
                            catch { }

                        }
                        RoutingOperationResourceProperties.Add();
                    }
                    RoutingOperationResources.Add();
                }

            }
            #endregion CopyRtngResource

            #region CleanUP
            IManufacturingOrderRoutingOperationResources[] mquipments = RoutingOperationResources.Where(i => i.U_MachineLineNum == 0).ToArray();
            for (int i = 0; i < mquipments.Length; i++)
            {
                var item = mquipments[i];
                // FirstOrDefault takes the first matching Machine row, so the earlier of two such
                // rows wins. Machine rows whose U_MachineLineNum is 0 are in the array too and can
                // match themselves.
                IManufacturingOrderRoutingOperationResources mequipment = RoutingOperationResources.FirstOrDefault(m => m.U_RscType == ResourceType.Machine && m.U_OprCode == item.U_OprCode && m.U_MachineCode == item.U_MachineCode);
                if (mequipment != null)
                {
                    item.U_MachineLineNum = mequipment.U_LineNum;
                }
            }
            #endregion CleanUP

            // Phantom BOMs loaded for expansion are cached by BOM code, so each one is fetched
            // once per call.
            phantomItemsBomsCache = new Dictionary<string, IBillOfMaterial>();
            // Maps a BOM input/output line number to the order lines created for it by phantom
            // expansion. The properties loop at the end uses it to copy a property onto each of
            // those lines.
            var operationParentsHashSet = new Dictionary<int, List<int>>();
            foreach (var inout in bom.RoutingsOperationInputOutput.Where(p => p.U_OprCode != string.Empty))
            {
                //LastOrDefault is used to find last added item as items list contains also removed items
                var errorMessage = string.Empty;
                int baseLine = 0;
                // comptype starts as the BOM line's type. It changes to Phantom only when an Item
                // line is found among the order's phantoms instead of its items.
                var comptype = inout.U_ItemType;
                // Each case finds the order row copied from the BOM line, taking the last row with
                // that base line and a positive line number. When none is found, an error message
                // is built and no row is added.
                switch (inout.U_ItemType)
                {
                    case ManufacturingComponentType.Item:
                        var foundItem = Items.LastOrDefault(i => i.U_BaseLine == inout.U_BaseLine && i.U_LineNum > 0);
                        if (foundItem != null)
                        {
                            baseLine = foundItem.U_LineNum;
                        }
                        else
                        {
                            // An Item line that is absent from Items is looked up among Phantoms.
                            // If it is found there and its BOM loads, it is expanded into the
                            // phantom BOM's components.
                            var foundItemFromPhantom = Phantoms.LastOrDefault(p => p.U_BaseLine == inout.U_BaseLine && p.U_LineNum > 0);
                            if (foundItemFromPhantom != null)
                            {
                                baseLine = foundItemFromPhantom.U_LineNum;
                                comptype = ManufacturingComponentType.Phantom;
                                string phantomBomCode = ItemUtils.Technology.GetBomCode(Token, foundItemFromPhantom.U_ItemCode, foundItemFromPhantom.U_Revision);
                                if (!string.IsNullOrEmpty(phantomBomCode))
                                {
                                    IBillOfMaterial item;
                                    // The result of GetBillOfMaterialsByCode is cached even when
                                    // it is null, so a failed load is not repeated for the same
                                    // code.
                                    if (!phantomItemsBomsCache.TryGetValue(phantomBomCode, out item))
                                    {
                                        item = GetBillOfMaterialsByCode(Token, phantomBomCode);
                                        phantomItemsBomsCache.Add(phantomBomCode, item);
                                    }
                                    if (item != null)
                                    {
                                        // A new Item row is written for each phantom BOM item that
                                        // has an order row, unless the phantom BOM has an
                                        // input/output on that line with this line's type. Its
                                        // line number is registered under the BOM input/output
                                        // line, and U_IOOprCode is set to the new row's own line
                                        // number.
                                        foreach (IBillOfMaterialItems pItem in item.Items)
                                        {
                                            IManufacturingOrderItems foundItemOfPhantom = this.Items
                                                .LastOrDefault(i => i.U_BaseLine == pItem.U_LineNum && i.U_LineNum > 0);
                                            if (foundItemOfPhantom != null &&
                                                !item.RoutingsOperationInputOutput.Any(x => x.U_BaseLine == pItem.U_LineNum &&
                                                x.U_ItemType == inout.U_ItemType))
                                            {
                                                if (!operationParentsHashSet.Any(kvp => kvp.Key == inout.U_LineNum))
                                                    operationParentsHashSet.Add(inout.U_LineNum, new List<int>());
                                                // The row's U_LineNum is read before Add, so the
                                                // list receives the number of the row about to be
                                                // added.
                                                operationParentsHashSet[inout.U_LineNum].Add(RoutingOperationInputOutput.U_LineNum);
                                                baseLine = foundItemOfPhantom.U_LineNum;
                                                RoutingOperationInputOutput.U_BaseLine = baseLine;
                                                RoutingOperationInputOutput.U_Direction = inout.U_Direction;
                                                RoutingOperationInputOutput.U_IOOprCode = RoutingOperationInputOutput.U_LineNum;
                                                RoutingOperationInputOutput.U_Quantity = inout.U_Quantity;
                                                RoutingOperationInputOutput.U_Ratio = inout.U_Ratio;
                                                RoutingOperationInputOutput.U_IOOprCode = RoutingOperationInputOutput.U_LineNum;
                                                ((ChildBeans)RoutingOperationInputOutput).FieldDictionary.SetValueWithoutHandling("U_ItemCode", foundItemOfPhantom.U_ItemCode);
                                                RoutingOperationInputOutput.U_ItemType = ManufacturingComponentType.Item;
                                                RoutingOperationInputOutput.U_OprCode = inout.U_OprCode;
                                                RoutingOperationInputOutput.U_RtgOprCode = routingCustomOperationCodeMapping[inout.U_RtgOprCode];
                                                ((ChildBeans)RoutingOperationInputOutput).FieldDictionary.SetValueWithoutHandling("U_InTimeCalc", inout.U_InTimeCalc);
                                                RoutingOperationInputOutput.Add();
                                            }
                                        }

                                        // The phantom BOM's scraps become outgoing Scrap rows
                                        // carrying the order scrap's quantity, not the BOM line's
                                        // quantity.
                                        foreach (IBillOfMaterialScraps pItem in item.Scraps)
                                        {
                                            IManufacturingOrderScraps foundItemOfPhantom = this.Scraps
                                                .LastOrDefault(i => i.U_BaseLine == pItem.U_LineNum && i.U_LineNum > 0);
                                            if (foundItemOfPhantom != null &&
                                                !item.RoutingsOperationInputOutput.Any(x => x.U_BaseLine == pItem.U_LineNum &&
                                                x.U_ItemType == inout.U_ItemType))
                                            {
                                                if (!operationParentsHashSet.Any(kvp => kvp.Key == inout.U_LineNum))
                                                    operationParentsHashSet.Add(inout.U_LineNum, new List<int>());
                                                operationParentsHashSet[inout.U_LineNum].Add(RoutingOperationInputOutput.U_LineNum);
                                                baseLine = foundItemOfPhantom.U_LineNum;
                                                RoutingOperationInputOutput.U_BaseLine = baseLine;
                                                RoutingOperationInputOutput.U_Direction = ItemDirection.Out;
                                                RoutingOperationInputOutput.U_IOOprCode = RoutingOperationInputOutput.U_LineNum;
                                                RoutingOperationInputOutput.U_Quantity = foundItemOfPhantom.U_Quantity;
                                                RoutingOperationInputOutput.U_Ratio = inout.U_Ratio;
                                                RoutingOperationInputOutput.U_IOOprCode = RoutingOperationInputOutput.U_LineNum;
                                                ((ChildBeans)RoutingOperationInputOutput).FieldDictionary.SetValueWithoutHandling("U_ItemCode", foundItemOfPhantom.U_ItemCode);
                                                RoutingOperationInputOutput.U_ItemType = ManufacturingComponentType.Scrap;
                                                RoutingOperationInputOutput.U_OprCode = inout.U_OprCode;
                                                RoutingOperationInputOutput.U_RtgOprCode = routingCustomOperationCodeMapping[inout.U_RtgOprCode];
                                                ((ChildBeans)RoutingOperationInputOutput).FieldDictionary.SetValueWithoutHandling("U_InTimeCalc", inout.U_InTimeCalc);
                                                RoutingOperationInputOutput.Add();
                                            }
                                        }
                                        // Co-products follow the same pattern, as outgoing
                                        // Cooproduct rows with the order co-product's quantity.
                                        foreach (IBillOfMaterialCoProducts pItem in item.CoProducts)
                                        {
                                            IManufacturingOrderCoproducts foundItemOfPhantom = this.Coproducts
                                                .LastOrDefault(i => i.U_BaseLine == pItem.U_LineNum && i.U_LineNum > 0);
                                            if (foundItemOfPhantom != null &&
                                                !item.RoutingsOperationInputOutput.Any(x => x.U_BaseLine == pItem.U_LineNum &&
                                                x.U_ItemType == inout.U_ItemType))
                                            {
                                                if (!operationParentsHashSet.Any(kvp => kvp.Key == inout.U_LineNum))
                                                    operationParentsHashSet.Add(inout.U_LineNum, new List<int>());
                                                operationParentsHashSet[inout.U_LineNum].Add(RoutingOperationInputOutput.U_LineNum);
                                                baseLine = foundItemOfPhantom.U_LineNum;
                                                RoutingOperationInputOutput.U_BaseLine = baseLine;
                                                RoutingOperationInputOutput.U_Direction = ItemDirection.Out;
                                                RoutingOperationInputOutput.U_IOOprCode = RoutingOperationInputOutput.U_LineNum;
                                                RoutingOperationInputOutput.U_Quantity = foundItemOfPhantom.U_Quantity;
                                                RoutingOperationInputOutput.U_Ratio = inout.U_Ratio;
                                                RoutingOperationInputOutput.U_IOOprCode = RoutingOperationInputOutput.U_LineNum;
                                                ((ChildBeans)RoutingOperationInputOutput).FieldDictionary.SetValueWithoutHandling("U_ItemCode", foundItemOfPhantom.U_ItemCode);
                                                RoutingOperationInputOutput.U_ItemType = ManufacturingComponentType.Cooproduct;
                                                RoutingOperationInputOutput.U_OprCode = inout.U_OprCode;
                                                RoutingOperationInputOutput.U_RtgOprCode = routingCustomOperationCodeMapping[inout.U_RtgOprCode];
                                                ((ChildBeans)RoutingOperationInputOutput).FieldDictionary.SetValueWithoutHandling("U_InTimeCalc", inout.U_InTimeCalc);
                                                RoutingOperationInputOutput.Add();
                                            }
                                        }
                                        // After expansion, continue skips the common add below, so
                                        // the phantom line itself gets no row. If the phantom BOM
                                        // code is empty or the BOM is null, the break is reached
                                        // with no error, and the line is added as a Phantom row
                                        // pointing at the phantom's order line.
                                        continue;
                                    }
                                }
                            }
                            else
                            {
                                // Neither an order item nor a phantom matched the BOM base line.
                                errorMessage = BuildErrorMessage(inout.U_ItemType, inout.U_ItemCode, inout.U_BaseLine, bom.U_ItemCode);
                            }
                        }
                        break;
                    case ManufacturingComponentType.Cooproduct:
                        IManufacturingOrderCoproducts foundItemRow = Coproducts.LastOrDefault(i => i.U_BaseLine == inout.U_BaseLine && i.U_LineNum > 0);
                        if (foundItemRow != null)
                        {
                            baseLine = foundItemRow.U_LineNum;
                        }
                        else
                        {
                            errorMessage = BuildErrorMessage(inout.U_ItemType, inout.U_ItemCode, inout.U_BaseLine, bom.U_ItemCode);
                        }
                        break;
                    case ManufacturingComponentType.Scrap:
                        IManufacturingOrderScraps foundSrap = Scraps.LastOrDefault(i => i.U_BaseLine == inout.U_BaseLine && i.U_LineNum > 0);
                        if (foundSrap != null)
                        {
                            baseLine = foundSrap.U_LineNum;
                        }
                        else
                        {
                            errorMessage = BuildErrorMessage(inout.U_ItemType, inout.U_ItemCode, inout.U_BaseLine, bom.U_ItemCode);
                        }
                        break;
                    case ManufacturingComponentType.Phantom:
                        IManufacturingOrderPhantoms foundPhantomRow = Phantoms.LastOrDefault(i => i.U_BaseLine == inout.U_BaseLine && i.U_LineNum > 0);
                        if (foundPhantomRow != null)
                        {
                            baseLine = foundPhantomRow.U_LineNum;
                        }
                        else
                        {
                            errorMessage = BuildErrorMessage(inout.U_ItemType, inout.U_ItemCode, inout.U_BaseLine, bom.U_ItemCode);
                        }
                        break;
                }


                // A missing component only shows a warning on the status bar and registers the
                // error. The line is then skipped and the loop goes on with the next one.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    ConnectionHolder.Application.StatusBar.SetText(errorMessage, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
                    ExceptionHandler.RegisterError(errorMessage, true);
                }
                else
                {
                    // Unlike expanded rows, a directly copied row keeps the BOM's U_IOOprCode, and
                    // it uses the baseLine and comptype found above.
                    RoutingOperationInputOutput.U_BaseLine = baseLine;
                    RoutingOperationInputOutput.U_Direction = inout.U_Direction;
                    RoutingOperationInputOutput.U_IOOprCode = inout.U_IOOprCode;
                    RoutingOperationInputOutput.U_Quantity = inout.U_Quantity;
                    RoutingOperationInputOutput.U_Ratio = inout.U_Ratio;
                    RoutingOperationInputOutput.U_IOOprCode = inout.U_IOOprCode;
                    ((ChildBeans)RoutingOperationInputOutput).FieldDictionary.SetValueWithoutHandling("U_ItemCode", inout.U_ItemCode);
                    RoutingOperationInputOutput.U_ItemType = comptype;
                    RoutingOperationInputOutput.U_OprCode = inout.U_OprCode;
                    // The routing operation code is translated to the new order code. An
                    // input/output whose operation was not copied makes the indexer throw.
                    RoutingOperationInputOutput.U_RtgOprCode = routingCustomOperationCodeMapping[inout.U_RtgOprCode];
                    ((ChildBeans)RoutingOperationInputOutput).FieldDictionary.SetValueWithoutHandling("U_InTimeCalc", inout.U_InTimeCalc);
                    RoutingOperationInputOutput.Add();
                }
            }
            // A property whose BOM input/output line was expanded is copied once for each
            // generated row and points at that row's line. Any other property is copied once with
            // the BOM's U_IOOprCode.
            foreach (var inoutprop in bom.RoutingsOperationInputOutputProperties.Where(p => p.U_OprCode != string.Empty))
            {
                if (operationParentsHashSet.Any(kvp => kvp.Key == inoutprop.U_IOOprCode))
                {
                    foreach (int operationLine in operationParentsHashSet[inoutprop.U_IOOprCode])
                    {
                        //Since the removed records are stil counted into line numbers we need to get operation real record's line number from generator
                        RoutingOperationInputOutputProperties.U_IOOprCode = operationLine;
                        RoutingOperationInputOutputProperties.U_OprCode = inoutprop.U_OprCode;
                        ((ChildBeans)RoutingOperationInputOutputProperties).FieldDictionary.SetValueWithoutHandling("U_PrpCode", inoutprop.U_PrpCode);
                        RoutingOperationInputOutputProperties.U_PrpConType = inoutprop.U_PrpConType;
                        RoutingOperationInputOutputProperties.U_PrpConValue = inoutprop.U_PrpConValue;
                        RoutingOperationInputOutputProperties.U_PrpConValueTo = inoutprop.U_PrpConValueTo;
                        RoutingOperationInputOutputProperties.U_RtgOprCode = routingCustomOperationCodeMapping[inoutprop.U_RtgOprCode];
                        RoutingOperationInputOutputProperties.U_UnitOfMeasure = inoutprop.U_UnitOfMeasure;
                        RoutingOperationInputOutputProperties.U_WordCode = inoutprop.U_WordCode;
                        RoutingOperationInputOutputProperties.U_Remarks = inoutprop.U_Remarks;
                        foreach (string udf in inoutprop.UDFItems.getUDFNames())
                        {

                            try
                            {
                                if (RoutingOperationInputOutputProperties.UDFItems.Item(udf).GetValueType() == inoutprop.UDFItems.Item(udf).GetValueType() &&
                                    inoutprop.UDFItems.Item(udf).Value != null &&
                                    !string.IsNullOrEmpty(inoutprop.UDFItems.Item(udf).Value.ToString()))
                                {
                                    RoutingOperationInputOutputProperties.UDFItems.Item(udf).Value = inoutprop.UDFItems.Item(udf).Value;
                                }
                            }
                            catch { }

                        }
                        RoutingOperationInputOutputProperties.Add();
                    }
                    // continue keeps an expanded property from also being copied a second time
                    // with the BOM's line number.
                    continue;
                }
                RoutingOperationInputOutputProperties.U_IOOprCode = inoutprop.U_IOOprCode;
                RoutingOperationInputOutputProperties.U_OprCode = inoutprop.U_OprCode;
                ((ChildBeans)RoutingOperationInputOutputProperties).FieldDictionary.SetValueWithoutHandling("U_PrpCode", inoutprop.U_PrpCode);
                RoutingOperationInputOutputProperties.U_PrpConType = inoutprop.U_PrpConType;
                RoutingOperationInputOutputProperties.U_PrpConValue = inoutprop.U_PrpConValue;
                RoutingOperationInputOutputProperties.U_PrpConValueTo = inoutprop.U_PrpConValueTo;
                RoutingOperationInputOutputProperties.U_RtgOprCode = routingCustomOperationCodeMapping[inoutprop.U_RtgOprCode];
                RoutingOperationInputOutputProperties.U_UnitOfMeasure = inoutprop.U_UnitOfMeasure;
                RoutingOperationInputOutputProperties.U_WordCode = inoutprop.U_WordCode;
                RoutingOperationInputOutputProperties.U_Remarks = inoutprop.U_Remarks;
                foreach (string udf in inoutprop.UDFItems.getUDFNames())
                {

                    try
                    {
                        if (RoutingOperationInputOutputProperties.UDFItems.Item(udf).GetValueType() == inoutprop.UDFItems.Item(udf).GetValueType() &&
                            inoutprop.UDFItems.Item(udf).Value != null &&
                            !string.IsNullOrEmpty(inoutprop.UDFItems.Item(udf).Value.ToString()))
                        {
                            RoutingOperationInputOutputProperties.UDFItems.Item(udf).Value = inoutprop.UDFItems.Item(udf).Value;
                        }
                    }
                    catch { }

                }
                RoutingOperationInputOutputProperties.Add();

            }
            // Clearing the mapping again leaves no codes from this copy behind for a later call.
            routingCustomOperationCodeMapping.Clear();
        }
    }
}
