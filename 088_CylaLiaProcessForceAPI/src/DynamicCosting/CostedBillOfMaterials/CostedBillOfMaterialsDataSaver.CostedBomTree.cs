/*
 * Flattens a costed bill-of-materials tree into the line collection of a costed BOM document, one
 * document line per component, coproduct, scrap item and resource time. SaveData walks one
 * BillOfMaterials and writes its rows in a fixed order: raw materials and semi-goods, then
 * coproducts, then scrap, then the resources of the selected routings. When a semi-good is met,
 * its own tree is written straight after its line by a recursive call, so child rows follow their
 * parent. The call depth is tracked through the shared ref level, the running line number through
 * ref rowNo, and the quantity multiplier through parentQty.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data;
using CylaLia.ProcessForce.API.Enumerators;
using Data = CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials
{
    internal partial class CostedBillOfMaterialsDataSaver
    {
        /// <summary>
        /// The recursion keeps level balanced: the caller raises level before each recursive call
        /// and every call lowers it once at its end. A top-level call therefore returns with level
        /// one lower than it was on entry. rowNo is incremented once per line written, so it keeps
        /// counting across all nesting depths.
        /// </summary>
        private void SaveData(ref int level, Data.BillOfMaterials billOfMaterials, ref Documents.Costing.CostedBillOfMaterials.ICostedBillOfMaterials udo, ref int rowNo, bool switchRouting, string routingCode, double parentQty = 1)
        {
            // The parent code is built once from this BOM's item and revision and passed to every
            // row written here, so each row is tied to the BOM that contains it.
            string code = GetBillOfMaterialsCode(billOfMaterials.ItemCode, billOfMaterials.RevisionCode);
            foreach (dynamic row in billOfMaterials.RawMaterials)
            {
                // The check uses exact type equality, so only rows whose runtime type is exactly
                // RawMaterial or BillOfMaterials produce a line; rows of any other type add
                // nothing.
                if (row.GetType() == typeof(Data.RawMaterial))
                {
                    Data.RawMaterial item = (Data.RawMaterial)row;
                    Dictionary<string, string> rowData = GetRowData(item,  rowNo, level, code, parentQty );
                    // Every line follows the same pattern: select the last line (Count - 1), fill
                    // it, call Add, then increment rowNo. The next row again selects the last line
                    // after that Add.
                    udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                    udo.Lines.U_LineLevel = level;
                    udo.Lines.U_LineType = Documents.Costing.CostedBillOfMaterials.LineType.RawMaterial;
                    CopyData(rowData, ref udo);
                    // U_BomItemType and U_ItemCode are assigned after CopyData, so these are the
                    // values the line keeps even if rowData also carried them.
                    udo.Lines.U_BomItemType = "IT";
                    udo.Lines.U_ItemCode = item.ItemCode;
                    udo.Lines.Add();
                    rowNo++;
                }
                else if (row.GetType() == typeof(Data.BillOfMaterials))
                {
                    Data.BillOfMaterials item = (Data.BillOfMaterials)row;
                    Dictionary<string, string> rowData = GetRowData(item,  rowNo, level, code, parentQty );
                    udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                    udo.Lines.U_LineLevel = level;
                    udo.Lines.U_LineType = Documents.Costing.CostedBillOfMaterials.LineType.SemiGood;
                    CopyData(rowData, ref udo);
                    udo.Lines.U_BomItemType = "IT";
                    udo.Lines.U_ItemCode = item.ItemCode;
                    // Only semi-goods get a BOM code, derived the same way as the parent code on
                    // entry, which links this line to the rows the recursive call writes next.
                    udo.Lines.U_BomCode = GetBillOfMaterialsCode(item.ItemCode, item.RevisionCode);

                    udo.Lines.Add();
                    rowNo++;
                    // The increment has to come before the recursive call, because that call
                    // decrements level when it finishes.
                    level++;
                    // Nested BOMs are always written with switchRouting false, so they use their
                    // roll-up default routings whatever routing the top level asked for. The
                    // quantity multiplies down the tree: with parentQty 1, a semi-good of Quantity
                    // 2 passes 2, and its own semi-good of Quantity 3 passes 6.
                    SaveData(ref level, item, ref udo, ref rowNo, false, "",parentQty*item.Quantity);
                }
            }
            // Coproduct rows can be either BOMs or plain items, and the choice of builder is
            // resolved at run time through dynamic. A coproduct that is a BOM gets one line but is
            // not expanded into its own rows.
            foreach (dynamic row in billOfMaterials.Coproducts)
            {
                dynamic coproduct;
                if (row.GetType() == typeof(Data.BillOfMaterials))
                {
                    coproduct = GetCoproductBoMRowData(row, rowNo, level, code, parentQty);    
                }
                else
                {
                    coproduct = GetRowData(row, rowNo, level, code, parentQty);
                }

                udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                udo.Lines.U_LineLevel = level;
                udo.Lines.U_LineType = Documents.Costing.CostedBillOfMaterials.LineType.Coproduct;
                CopyData(coproduct, ref udo);

                udo.Lines.U_BomItemType = "CP";
                // The item code is read from the built row data under the key "ItemCode", so both
                // row builders must supply that key.
                udo.Lines.U_ItemCode = coproduct["ItemCode"];
                udo.Lines.Add();
                rowNo++;
            }
            // Scrap rows follow the same pattern as coproducts, with the BOM-specific builder and
            // type "SC".
            foreach (dynamic row in billOfMaterials.Scrap)
            {
                dynamic scrap;
                if (row.GetType() == typeof(Data.BillOfMaterials))
                {
                    scrap = GetScrapBoMRowData(row, rowNo, level, code, parentQty);
                }
                else
                {
                    scrap = GetRowData(row, rowNo, level, code, parentQty);
                }
                udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                udo.Lines.U_LineLevel = level;
                udo.Lines.U_LineType = Documents.Costing.CostedBillOfMaterials.LineType.Scrap;
                CopyData(scrap, ref udo);

                udo.Lines.U_BomItemType = "SC";                
                udo.Lines.U_ItemCode = scrap["ItemCode"];
                udo.Lines.Add();
                rowNo++;
            }
            // Routing selection: with switchRouting true, only the routing whose code equals
            // routingCode is used; otherwise only routings flagged IsRollUpDefault are used. More
            // than one routing can pass the filter, and each writes its own resource lines.
            foreach (Data.Routing routing in billOfMaterials.Routings)
            {
                if (switchRouting == true)
                {
                    if (routing.RoutingCode != routingCode)
                    {
                        continue;
                    }
                }
                else if (routing.IsRollUpDefault == false)
                {
                    continue;
                }
                foreach (Data.Operation operation in routing.Operations)
                {
                    // Each resource produces four consecutive lines, in the order queue, setup,
                    // run and stock time, so rowNo advances by four for every resource.
                    foreach (Data.Resource resource in operation.Resources)
                    {
                        udo.Lines.SetCurrentLine(udo.Lines.Count - 1);                        
                        udo.Lines.U_LineLevel = level;
                        udo.Lines.U_LineType = Documents.Costing.CostedBillOfMaterials.LineType.ResourceQueueTime;
                        // The batch size is FinalGoodBatchSize when UseFinalGoodBatchSize is Yes,
                        // and otherwise this BOM's own BatchSize. Quantity and Yield always come
                        // from the BOM currently being written.
                        var data = GetRowQueueData(resource, operation, rowNo, UseFinalGoodBatchSize == Enumerators.YesNoType.Yes ? this.FinalGoodBatchSize : billOfMaterials.BatchSize, billOfMaterials.Quantity, billOfMaterials.Yield, code, routing.Guid);
                        // Resource lines call CopyData with the extra true argument, unlike the
                        // item, coproduct and scrap lines.
                        CopyData(data, ref udo,true);
                        // Resource lines carry no item or revision code. Instead they record
                        // routing, operation and resource codes, with type "RS", costing type "ML"
                        // and unit "s".
                        udo.Lines.U_ItemCode = "";
                        udo.Lines.U_RevCode = "";
                        udo.Lines.U_RtgCode = routing.RoutingCode;
                        udo.Lines.U_OprCode = operation.OperationCode;
                        udo.Lines.U_RscCode = resource.ResourceCode;
                        udo.Lines.U_BomItemType = "RS";
                        udo.Lines.U_CostingType = "ML";
                        udo.Lines.U_InventoryUoM = "s";
                        // Both parent references are set to the routing's ParentGuid.
                        udo.Lines.U_ParentGuid = routing.ParentGuid;
                        udo.Lines.U_ParentBomGuid = routing.ParentGuid;
                        udo.Lines.U_BomLineNo = resource.LineNo;
                        udo.Lines.Add();
                        rowNo++;

                        // Setup time line for the same resource. It repeats the fixed fields of
                        // the queue line and differs only in the line type and the row builder.
                        udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                        udo.Lines.U_LineLevel = level;
                        udo.Lines.U_LineType = Documents.Costing.CostedBillOfMaterials.LineType.ResourceSetupTime;
                        data = GetRowSetupData(resource, operation, rowNo, UseFinalGoodBatchSize == Enumerators.YesNoType.Yes ? FinalGoodBatchSize : billOfMaterials.BatchSize, billOfMaterials.Quantity, billOfMaterials.Yield, code, routing.Guid);
                        CopyData(data, ref udo,true);
                        udo.Lines.U_ItemCode = "";
                        udo.Lines.U_RevCode = "";
                        udo.Lines.U_RtgCode = routing.RoutingCode;
                        udo.Lines.U_OprCode = operation.OperationCode;
                        udo.Lines.U_RscCode = resource.ResourceCode;
                        udo.Lines.U_BomItemType = "RS";
                        udo.Lines.U_CostingType = "ML";
                        udo.Lines.U_InventoryUoM = "s";
                        udo.Lines.U_ParentGuid = routing.ParentGuid;
                        udo.Lines.U_ParentBomGuid = routing.ParentGuid;
                        udo.Lines.U_BomLineNo = resource.LineNo;
                        udo.Lines.Add();
                        rowNo++;
                        // Run time line. Its builder receives the same batch size, quantity and
                        // yield inputs as the queue and setup lines.
                        udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                        udo.Lines.U_LineLevel = level;
                        udo.Lines.U_LineType = Documents.Costing.CostedBillOfMaterials.LineType.ResourceRunTime;
                        data = GetRowRunData(resource, operation, rowNo, UseFinalGoodBatchSize == Enumerators.YesNoType.Yes ? FinalGoodBatchSize : billOfMaterials.BatchSize, billOfMaterials.Quantity, billOfMaterials.Yield, code, routing.Guid);
                        CopyData(data, ref udo,true);
                        udo.Lines.U_ItemCode = "";
                        udo.Lines.U_RevCode = "";
                        udo.Lines.U_RtgCode = routing.RoutingCode;
                        udo.Lines.U_OprCode = operation.OperationCode;
                        udo.Lines.U_RscCode = resource.ResourceCode;
                        udo.Lines.U_BomItemType = "RS";
                        udo.Lines.U_CostingType = "ML";
                        udo.Lines.U_InventoryUoM = "s";
                        udo.Lines.U_ParentGuid = routing.ParentGuid;
                        udo.Lines.U_ParentBomGuid = routing.ParentGuid;
                        udo.Lines.U_BomLineNo = resource.LineNo;
                        udo.Lines.Add();
                        rowNo++;
                        // Stock time line, the last of the four written for each resource.
                        udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
                        udo.Lines.U_LineLevel = level;
                        udo.Lines.U_LineType = Documents.Costing.CostedBillOfMaterials.LineType.ResourceStockTime;
                        data = GetRowStockData(resource, operation, rowNo, UseFinalGoodBatchSize == Enumerators.YesNoType.Yes ? FinalGoodBatchSize : billOfMaterials.BatchSize, billOfMaterials.Quantity, billOfMaterials.Yield, code,routing.Guid);
                        CopyData(data, ref udo,true);
                        udo.Lines.U_ItemCode = "";
                        udo.Lines.U_RevCode = "";
                        udo.Lines.U_RtgCode = routing.RoutingCode;
                        udo.Lines.U_OprCode = operation.OperationCode;
                        udo.Lines.U_RscCode = resource.ResourceCode;
                        udo.Lines.U_BomItemType = "RS";
                        udo.Lines.U_CostingType = "ML";
                        udo.Lines.U_InventoryUoM = "s";
                        udo.Lines.U_ParentGuid = routing.ParentGuid;
                        udo.Lines.U_ParentBomGuid = routing.ParentGuid;
                        udo.Lines.U_BomLineNo = resource.LineNo;
                        udo.Lines.Add();
                        rowNo++;
                    }
                }
            }
            // This decrement undoes the increment the parent made before recursing. For the
            // outermost call it leaves level one below its starting value.
            level--;
        }
    }
}
