/*
 * Flattens a bill-of-materials tree into the CostedBomLines rows of an item costing object,
 * walking the tree depth-first. For each bill it writes its raw materials, then its coproducts,
 * then its scrap, then four time lines per resource of each selected routing. A nested bill is
 * walked right after its own semi-good line is written. Row data is built by GetRowData and
 * related helpers, copied onto the current line by CopyData, and then overlaid with fixed fields
 * before Add(). The level and row counters are passed by reference, so every recursive call shares
 * and advances the same numbering.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials
{
    internal partial class CostedBillOfMaterialsDataSaver
    {
        /// <summary>
        /// Writes one bill and, recursively, its nested bills into udo. rowNo grows by one per line
        /// added. level is raised before each recursive call and lowered once at the end of every
        /// call, so a nested call leaves it where its caller had it, while the outermost call
        /// leaves the caller's variable one below the value passed in. parentQty carries the
        /// product of quantities along the path. switchRouting and routingCode choose routings only
        /// at this level, since nested calls always pass false and an empty code.
        /// </summary>
        private void SaveData(ref int level, BillOfMaterials billOfMaterials, ref IItemCosting udo, ref int rowNo, bool switchRouting, string routingCode, double parentQty = 1)
        {
            // Computed once and stamped on every line this call writes, so all children of this
            // bill point back to the same parent code.
            var parentBomCode = GetBillOfMaterialsCode(billOfMaterials.ItemCode, billOfMaterials.RevisionCode);
            // The type tests compare exact runtime types, so an entry whose type is neither
            // exactly RawMaterial nor exactly BillOfMaterials, a subclass included, writes no line
            // and is skipped.
            foreach (var billOfMaterialsData in billOfMaterials.RawMaterials)
            {
                if (billOfMaterialsData.GetType() == typeof(RawMaterial))
                {
                    var rawMaterial = (RawMaterial)billOfMaterialsData;
                    // The builder receives the current row number, level, parent code and
                    // accumulated quantity, so the row data reflects this line's position in the
                    // tree.
                    var rowData = GetRowData(rawMaterial, rowNo, level, parentBomCode, parentQty);
               
                    // Each line is filled in the last entry of CostedBomLines, and Add() is called
                    // after its fields are set; the same select, fill and Add pattern repeats for
                    // every line kind below.
                    udo.CostedBomLines.SetCurrentLine(udo.CostedBomLines.Count - 1);
                    udo.CostedBomLines.U_LineLevel = level;
                    udo.CostedBomLines.U_LineType = CostedBomLineType.RawMaterial;
                    udo.CostedBomLines.U_ParentBomCode = parentBomCode;
                    // Fields assigned after CopyData are the values left on the line, whatever the
                    // row data holds for them.
                    CopyData(rowData, ref udo);
                    udo.CostedBomLines.U_BomItemType = "IT";
                    udo.CostedBomLines.U_ItemCode = rawMaterial.ItemCode;
                    udo.CostedBomLines.U_SequenceNo = rawMaterial.Sequence.ToString();
        
                    udo.CostedBomLines.Add();
                    // rowNo is by reference, so the next line, even one written in a nested call,
                    // gets the following number.
                    rowNo = rowNo + 1;
                }
                else if (billOfMaterialsData.GetType() == typeof(BillOfMaterials))
                {
                    var bom = (BillOfMaterials) billOfMaterialsData;
                    var rowData = GetRowData(bom, rowNo, level, parentBomCode, parentQty);
                  
                    udo.CostedBomLines.SetCurrentLine(udo.CostedBomLines.Count - 1);
                    udo.CostedBomLines.U_LineLevel = level;
                    udo.CostedBomLines.U_LineType = CostedBomLineType.SemiGood;
                    CopyData(rowData, ref udo);
                    udo.CostedBomLines.U_BomItemType = "IT";
                    udo.CostedBomLines.U_ItemCode = bom.ItemCode;
                    // This code equals the parentBomCode that the recursive call computes from the
                    // same item and revision, which ties the nested lines to this semi-good line.
                    udo.CostedBomLines.U_BomCode = GetBillOfMaterialsCode(bom.ItemCode, bom.RevisionCode);
                    udo.CostedBomLines.U_ParentBomCode = parentBomCode;
                    udo.CostedBomLines.U_SequenceNo = bom.Sequence.ToString();
                    udo.CostedBomLines.Add();
                    rowNo = rowNo + 1;

                    // The semi-good line itself stays at the current level; only its components
                    // are written one level deeper.
                    level += 1;
                    // The quantity multiplies down the tree: with parentQty 1, a nested bill of
                    // quantity 2 passes 2, and a bill of quantity 3 inside it passes 6 to its own
                    // components. Routing selection falls back to roll-up defaults for nested
                    // bills.
                    SaveData(ref level, bom, ref udo, ref rowNo, false, "", parentQty * bom.Quantity);
                }
            }
            
            // Coproducts and scrap are written after all components, including those of nested
            // bills, so their row numbers come after the whole subtree. A coproduct or scrap entry
            // that is itself a bill is not descended into.
            foreach (var coProduct in billOfMaterials.Coproducts)
            {
                // Declared dynamic because the two builders may return different types; both
                // results must offer a string indexer with an "ItemCode" entry, which is read
                // below at run time.
                dynamic rowData;
                if (coProduct.GetType() != typeof(BillOfMaterials))
                {
                    rowData = GetRowData(coProduct, rowNo, level, parentBomCode, parentQty);
                }
                else
                {
                    rowData = GetCoproductBoMRowData(coProduct,rowNo,level,parentBomCode,parentQty);
                }
                
                udo.CostedBomLines.SetCurrentLine(udo.CostedBomLines.Count - 1);
                udo.CostedBomLines.U_LineLevel = level;
                udo.CostedBomLines.U_LineType = CostedBomLineType.Coproduct; 
                udo.CostedBomLines.U_ParentBomCode = parentBomCode;
                CopyData(rowData, ref udo);
                udo.CostedBomLines.U_BomItemType = "CP";
                // The item code comes from the row data rather than from coProduct, so one
                // statement serves both the plain and the bill case.
                udo.CostedBomLines.U_ItemCode = (string)rowData["ItemCode"];
                udo.CostedBomLines.U_SequenceNo = (string)coProduct.Sequence.ToString();
                udo.CostedBomLines.Add();
                rowNo = rowNo + 1;
                
            }

            foreach (var scrap in billOfMaterials.Scrap)
            {
                dynamic rowData;

                // Same split as for coproducts, with the scrap-specific builder used for bill
                // entries.
                if (scrap.GetType() != typeof(BillOfMaterials))
                {
                    rowData = GetRowData(scrap, rowNo, level, parentBomCode, parentQty);
                }
                else
                {
                    rowData = GetScrapBoMRowData(scrap,rowNo,level,parentBomCode,parentQty);
                }
                
                udo.CostedBomLines.SetCurrentLine(udo.CostedBomLines.Count - 1);
                udo.CostedBomLines.U_LineLevel = level;
                udo.CostedBomLines.U_LineType = CostedBomLineType.Scrap;
                udo.CostedBomLines.U_ParentBomCode = parentBomCode;
                CopyData(rowData, ref udo);
                udo.CostedBomLines.U_BomItemType = "SC";
                udo.CostedBomLines.U_ItemCode = (string)rowData["ItemCode"];
                udo.CostedBomLines.U_SequenceNo = scrap.Sequence.ToString();
                udo.CostedBomLines.Add();
                rowNo = rowNo + 1;
            }

            foreach (var routing in billOfMaterials.Routings)
            {
                // && binds tighter than ||. With switchRouting set, only a routing whose code
                // equals routingCode is kept. Without it, only routings flagged as roll-up default
                // are kept. If several routings pass, each is written; if none pass, the bill gets
                // no resource lines.
                if (switchRouting && routing.RoutingCode != routingCode || !switchRouting && !routing.IsRollUpDefault)
                {
                    continue;
                }
                
                foreach (var bomOperation in routing.Operations)
                {
                    // Each resource yields four lines in a fixed order, queue, setup, run and
                    // stock, so rowNo advances by four per resource. The four differ only in line
                    // type, row data builder, and which time and rate are taken from the resource.
                    foreach (var routingOperationResource in bomOperation.Resources)
                    {
                        // queue
                      
                        udo.CostedBomLines.SetCurrentLine(udo.CostedBomLines.Count - 1);
                        udo.CostedBomLines.U_LineLevel = level;
                        udo.CostedBomLines.U_LineType = CostedBomLineType.ResourceQueueTime;
                        // When UseFinalGoodBatchSize is Yes, every level uses the shared
                        // FinalGoodBatchSize; otherwise each bill's own BatchSize is used.
                        // Quantity and yield always come from the current bill. routing.Guid goes
                        // to the builder, while the guid fields below take routing.ParentGuid.
                        var queueData = GetRowQueueData(routingOperationResource,
                            bomOperation,
                            rowNo, UseFinalGoodBatchSize == Enumerators.YesNoType.Yes ? FinalGoodBatchSize : billOfMaterials.BatchSize, billOfMaterials.Quantity,
                            billOfMaterials.Yield,
                            parentBomCode, routing.Guid);
                        // The extra true argument is passed to CopyData only for resource lines.
                        // The routing, operation and resource fields are then set explicitly after
                        // the copy.
                        CopyData(queueData, ref udo,true);
                        udo.CostedBomLines.U_ParentBomCode = parentBomCode;
                        // Resource lines carry no item, so the item and revision codes are set to
                        // empty strings.
                        udo.CostedBomLines.U_ItemCode = "";
                        udo.CostedBomLines.U_RevCode = "";
                        udo.CostedBomLines.U_RtgCode = routing.RoutingCode;
                        udo.CostedBomLines.U_RtgLineNo = routing.BillOfMaterialsLineNo;
                        udo.CostedBomLines.U_OprCode = bomOperation.OperationCode;
                        udo.CostedBomLines.U_OprLineNo = bomOperation.LineNo;
                        // The sequence comes from the operation, not the resource, so all four
                        // lines of every resource in one operation share it.
                        udo.CostedBomLines.U_SequenceNo = bomOperation.Sequence.ToString();
                        udo.CostedBomLines.U_RscCode = routingOperationResource.ResourceCode;
                        udo.CostedBomLines.U_BomItemType = "RS";
                        udo.CostedBomLines.U_CostingType = "ML";
                        udo.CostedBomLines.U_InventoryUoM = "s";
                         // Both guid fields get the routing's ParentGuid, not the Guid handed to
                         // the row data builder.
                         udo.CostedBomLines.U_ParentGuid = routing.ParentGuid;
                        udo.CostedBomLines.U_ParentBomGuid = routing.ParentGuid;
                        udo.CostedBomLines.U_BomLineNo = routingOperationResource.LineNo;
                        udo.CostedBomLines.U_RscTimeQty = routingOperationResource.QueueTime;
                        // Each time line pairs a time taken from the resource with the matching
                        // rate converted by Resource.ConvertToRateType.
                        udo.CostedBomLines.U_RscTimeRate = Resource.ConvertToRateType(routingOperationResource.QueueRate);
                        udo.CostedBomLines.Add();
                        rowNo = rowNo + 1;
                        
                        
                        //setup
                        
                        udo.CostedBomLines.SetCurrentLine(udo.CostedBomLines.Count - 1);
                        // Same as the queue line apart from line type, builder, and the SetupTime
                        // and SetupRate values.
                        udo.CostedBomLines.U_LineLevel = level;
                        udo.CostedBomLines.U_LineType =
                            CostedBomLineType.ResourceSetupTime;
                        var setupData = GetRowSetupData(routingOperationResource,
                            bomOperation,
                            rowNo, UseFinalGoodBatchSize == Enumerators.YesNoType.Yes ? FinalGoodBatchSize : billOfMaterials.BatchSize, billOfMaterials.Quantity,
                            billOfMaterials.Yield,
                            parentBomCode, routing.Guid);
                        CopyData(setupData, ref udo,true);
                        udo.CostedBomLines.U_ParentBomCode = parentBomCode;
                        udo.CostedBomLines.U_ItemCode = "";
                        udo.CostedBomLines.U_RevCode = "";
                        udo.CostedBomLines.U_RtgCode = routing.RoutingCode;
                        udo.CostedBomLines.U_RtgLineNo = routing.BillOfMaterialsLineNo;
                        udo.CostedBomLines.U_OprCode = bomOperation.OperationCode;
                        udo.CostedBomLines.U_OprLineNo = bomOperation.LineNo;
                        udo.CostedBomLines.U_SequenceNo= bomOperation.Sequence.ToString();
                        udo.CostedBomLines.U_RscCode = routingOperationResource.ResourceCode;
                        udo.CostedBomLines.U_BomItemType = "RS";
                        udo.CostedBomLines.U_CostingType = "ML";
                        udo.CostedBomLines.U_InventoryUoM = "s";
                         udo.CostedBomLines.U_ParentGuid = routing.ParentGuid;
                        udo.CostedBomLines.U_ParentBomGuid = routing.ParentGuid;
                        udo.CostedBomLines.U_BomLineNo = routingOperationResource.LineNo;
                        
                        
                        udo.CostedBomLines.U_RscTimeQty = routingOperationResource.SetupTime;
                        udo.CostedBomLines.U_RscTimeRate =
                            Resource.ConvertToRateType(routingOperationResource.SetupRate);
                        udo.CostedBomLines.Add();
                        rowNo = rowNo + 1;
                        
                        
                        //runtime
                        
                        udo.CostedBomLines.SetCurrentLine(udo.CostedBomLines.Count - 1);
                        // Same again, using RunTime and RunRate.
                        udo.CostedBomLines.U_LineLevel = level;
                       
                        udo.CostedBomLines.U_LineType = CostedBomLineType.ResourceRunTime;
                        var runData = GetRowRunData(routingOperationResource,
                            bomOperation,
                            rowNo, UseFinalGoodBatchSize == Enumerators.YesNoType.Yes ? FinalGoodBatchSize : billOfMaterials.BatchSize, billOfMaterials.Quantity,
                            billOfMaterials.Yield,
                            parentBomCode, routing.Guid);
                        CopyData(runData, ref udo,true);
                        udo.CostedBomLines.U_ParentBomCode = parentBomCode;
                        udo.CostedBomLines.U_ItemCode = "";
                        udo.CostedBomLines.U_RevCode = "";
                        udo.CostedBomLines.U_RtgCode = routing.RoutingCode;
                        udo.CostedBomLines.U_RtgLineNo = routing.BillOfMaterialsLineNo;
                        udo.CostedBomLines.U_OprCode = bomOperation.OperationCode;
                        udo.CostedBomLines.U_OprLineNo = bomOperation.LineNo;
                        udo.CostedBomLines.U_SequenceNo = bomOperation.Sequence.ToString();
                        udo.CostedBomLines.U_RscCode = routingOperationResource.ResourceCode;
                        udo.CostedBomLines.U_BomItemType = "RS";
                        udo.CostedBomLines.U_CostingType = "ML";
                        udo.CostedBomLines.U_InventoryUoM = "s";
                         udo.CostedBomLines.U_ParentGuid = routing.ParentGuid;
                        udo.CostedBomLines.U_ParentBomGuid = routing.ParentGuid;
                        udo.CostedBomLines.U_BomLineNo = routingOperationResource.LineNo;
                        udo.CostedBomLines.U_RscTimeQty =
                            routingOperationResource.RunTime;
                        udo.CostedBomLines.U_RscTimeRate =
                            Resource.ConvertToRateType(routingOperationResource.RunRate);
                        udo.CostedBomLines.Add();
                        rowNo = rowNo + 1;
                        
                        // stock
                        
                        udo.CostedBomLines.SetCurrentLine(udo.CostedBomLines.Count - 1);
                        // Last of the four, using StockTime and StockRate; after it rowNo has
                        // moved four past its value at the queue line.
                        udo.CostedBomLines.U_LineLevel = level;
                       
                        udo.CostedBomLines.U_LineType = CostedBomLineType.ResourceStockTime;
                        var stockData = GetRowStockData(routingOperationResource,
                            bomOperation,
                            rowNo, UseFinalGoodBatchSize == Enumerators.YesNoType.Yes ? FinalGoodBatchSize : billOfMaterials.BatchSize, billOfMaterials.Quantity,
                            billOfMaterials.Yield,
                            parentBomCode, routing.Guid);
                        CopyData(stockData, ref udo,true);
                        udo.CostedBomLines.U_ParentBomCode = parentBomCode;
                        udo.CostedBomLines.U_ItemCode = "";
                        udo.CostedBomLines.U_RevCode = "";
                        udo.CostedBomLines.U_RtgCode = routing.RoutingCode;
                        udo.CostedBomLines.U_RtgLineNo = routing.BillOfMaterialsLineNo;
                        udo.CostedBomLines.U_OprCode = bomOperation.OperationCode;
                        udo.CostedBomLines.U_OprLineNo = bomOperation.LineNo;
                        udo.CostedBomLines.U_SequenceNo = bomOperation.Sequence.ToString();
                        udo.CostedBomLines.U_RscCode = routingOperationResource.ResourceCode;
                        udo.CostedBomLines.U_BomItemType = "RS";
                        udo.CostedBomLines.U_CostingType = "ML";
                        udo.CostedBomLines.U_InventoryUoM = "s";
                         udo.CostedBomLines.U_ParentGuid = routing.ParentGuid;
                        udo.CostedBomLines.U_ParentBomGuid = routing.ParentGuid;
                        udo.CostedBomLines.U_BomLineNo = routingOperationResource.LineNo;
                        udo.CostedBomLines.U_RscTimeQty =
                            routingOperationResource.StockTime;
                        udo.CostedBomLines.U_RscTimeRate =
                            Resource.ConvertToRateType(routingOperationResource.StockRate);
                        udo.CostedBomLines.Add();
                        rowNo = rowNo + 1;
                    }
                }
            }

            // Undoes the increment made before this call when it was entered as a nested bill. It
            // runs once per call, after coproducts, scrap and routings, so all of them are written
            // at the bill's own level.
            level -= 1;
        }
    }
}
