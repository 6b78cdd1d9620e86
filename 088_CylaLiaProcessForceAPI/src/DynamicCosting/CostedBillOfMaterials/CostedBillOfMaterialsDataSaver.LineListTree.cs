/*
 * Flattens a bill-of-materials tree into a flat list of costed BOM lines by walking it
 * recursively, depth first. The level and row counters are passed by reference and shared across
 * every recursive call, so row numbers run sequentially over the whole tree. Each sub-BOM's own
 * lines are written right after its "SG" line, before the parent's remaining components. After all
 * components, the co-products, scrap and routing resource lines of the BOM are appended, all at
 * the current level.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data;
using CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials
{
    internal partial class CostedBillOfMaterialsDataSaver
    {
        /// <summary>
        /// Appends to lines, in order, one line per raw material or sub-BOM (recursing into each
        /// sub-BOM), then co-products, scrap, and four resource lines per resource of each selected
        /// routing. parentQty is the product of the quantities of all enclosing sub-BOMs; the
        /// outermost call uses 1.
        /// </summary>
        private void SaveData(ref int level, BillOfMaterials billOfMaterials, ref List<CostedBomLine> lines, ref int rowNo, bool switchRouting, string routingCode, double parentQty = 1 )
        {
            // Becomes the parent BOM code of every line written for this BOM's components. It is
            // computed the same way as the sub-BOM's U_BomCode below, which links child rows to
            // their "SG" row.
            string billOfMaterialsCode = GetBillOfMaterialsCode(billOfMaterials.ItemCode, billOfMaterials.RevisionCode); 

            // Because line is dynamic, the type tests below use its runtime type. The test is an
            // exact type match, so elements that are neither RawMaterial nor BillOfMaterials are
            // skipped.
            foreach (dynamic line in billOfMaterials.RawMaterials)
            {
                if (line.GetType() == typeof(RawMaterial))
                {
                    var data = line as RawMaterial;
                    // rowNo is read here before being incremented, so the row data carries this
                    // line's own row number.
                    var rowData = GetRowData(data, rowNo, level, billOfMaterialsCode, parentQty); 

                    var newLine = new CostedBomLine
                    {
                        U_LineLevel = level,
                        U_LineType = "RM",
                    };

                    // The fields set after CopyData overwrite anything CopyData put into the same
                    // properties, so they must stay after it.
                    CopyData(rowData, ref newLine);

                    newLine.U_BomItemType = "IT";
                    newLine.U_ItemCode = data.ItemCode;
                    newLine.U_ParentBomCode = billOfMaterialsCode;
                    newLine.U_SequenceNo = data.Sequence.ToString();

                    lines.Add(newLine);
                    rowNo++;
                }
                else if (line.GetType() == typeof(BillOfMaterials))
                {
                    var data = line as BillOfMaterials;
                    var rowData = GetRowData(data, rowNo, level, billOfMaterialsCode, parentQty); 

                    var newLine = new CostedBomLine()
                    {
                        U_LineLevel = level,
                        U_LineType = "SG",
                    };

                    CopyData(rowData, ref newLine);

                    newLine.U_BomItemType = "IT";
                    newLine.U_ItemCode = data.ItemCode;
                    // Only sub-BOM lines get U_BomCode. It holds the code that the recursive call
                    // uses as U_ParentBomCode for the sub-BOM's components.
                    newLine.U_BomCode = GetBillOfMaterialsCode(data.ItemCode, data.RevisionCode);
                    newLine.U_ParentBomCode = billOfMaterialsCode; 
                    newLine.U_SequenceNo = data.Sequence.ToString();

                    lines.Add(newLine);
                    rowNo++;

                    // The level is raised before recursing and lowered again by the callee's final
                    // decrement. This keeps later siblings and this BOM's co-product, scrap and
                    // routing lines at the current level.
                    level++;
                    // Nested BOMs always get switchRouting false, so they use their roll-up
                    // default routings. Quantities multiply down the tree: a sub-BOM of quantity 2
                    // passes 2, and a sub-BOM of quantity 3 inside it passes 6.
                    SaveData(ref level, data, ref lines, ref rowNo, false, "", parentQty * data.Quantity );

                }
            }



            // Co-products may be plain items or whole BOMs. Because line is dynamic, the
            // GetRowData overload is chosen at runtime from the element's actual type.
            foreach(dynamic line in billOfMaterials.Coproducts)
            {
                // Sub-BOM co-products use their own row builder. Everything else goes through the
                // general GetRowData overloads.
                var rowData = line.GetType() == typeof(BillOfMaterials) ? GetCoproductBoMRowData(line, rowNo, level, billOfMaterialsCode, parentQty) : GetRowData(line, rowNo, level, billOfMaterialsCode, parentQty);
                var newLine = new CostedBomLine
                {
                    U_LineLevel = level,
                    U_LineType = "CPR",
                };
                CopyData(rowData, ref newLine);
                newLine.U_BomItemType = "CP";
                // The item code comes from the row data rather than the element, since the element
                // may be either a BillOfMaterials or a co-product item.
                newLine.U_ItemCode = rowData["ItemCode"];
                newLine.U_ParentBomCode = billOfMaterialsCode;
                // Any element that is not a BillOfMaterials is treated as a Coproduct to read its
                // sequence.
                newLine.U_SequenceNo = line.GetType() == typeof(BillOfMaterials) ? (line as BillOfMaterials).Sequence.ToString() : ( line as Coproduct).Sequence.ToString();

                lines.Add(newLine);
                rowNo++;
            }

            // Scrap follows the same pattern as co-products, with its own sub-BOM row builder and
            // the "SC" item type.
            foreach (dynamic line in billOfMaterials.Scrap)
            {
                var rowData = line.GetType() == typeof(BillOfMaterials) ? GetScrapBoMRowData(line, rowNo, level, billOfMaterialsCode, parentQty) : GetRowData(line, rowNo, level, billOfMaterialsCode, parentQty);
                var newLine = new CostedBomLine
                {
                    U_LineLevel = level,
                    U_LineType = "SCR",
                };
                CopyData(rowData, ref newLine);
                newLine.U_BomItemType = "SC";
                newLine.U_ItemCode = rowData["ItemCode"];
                newLine.U_ParentBomCode = billOfMaterialsCode;
                newLine.U_SequenceNo = line.GetType() == typeof(BillOfMaterials) ? (line as BillOfMaterials).Sequence.ToString() : (line as Scrap).Sequence.ToString();

                lines.Add(newLine);
                rowNo++;
            }

            // Routing lines are written after the whole component subtree, so they follow this
            // BOM's nested lines in row order.
            foreach (var routing in billOfMaterials.Routings)
            {
                // With switchRouting true, only the routing whose code equals routingCode is
                // costed; for example, with "R2" requested and routings R1 and R2, only R2 is
                // used. Otherwise every routing flagged IsRollUpDefault is costed.
                if (switchRouting == true && routing.RoutingCode != routingCode)
                    continue;
                else if (switchRouting == false && routing.IsRollUpDefault == false)
                    continue;

                foreach (var operation in routing.Operations)
                {
                    // Each resource produces four lines in the fixed order QUEUE, SETUP, RUN,
                    // STOCK. Each gets its own row number, because rowNo is incremented after
                    // every line.
                    foreach (var resorce in operation.Resources)
                    {
                        // Queue Resource
                        var newLineQueue = new CostedBomLine
                        {
                            U_LineLevel = level,
                            U_LineType = "QUEUE",
                        };
                        // The batch size is the final good's batch size when UseFinalGoodBatchSize
                        // is Yes, otherwise this BOM's own. Quantity and yield always come from
                        // this BOM, and parentQty is not used for resource lines.
                        var rowQueueData = GetRowQueueData(resorce, operation, rowNo, UseFinalGoodBatchSize == Enumerators.YesNoType.Yes ? FinalGoodBatchSize : billOfMaterials.BatchSize, billOfMaterials.Quantity, billOfMaterials.Yield, billOfMaterialsCode, routing.Guid);

                        // The row data receives routing.Guid, while the parent GUID fields set
                        // below use routing.ParentGuid.
                        CopyData(rowQueueData, ref newLineQueue, true);

                        newLineQueue.U_ParentBomCode = billOfMaterialsCode;
                        // Resource lines carry no item or revision, so these are blanked after
                        // CopyData in case it filled them.
                        newLineQueue.U_ItemCode = "";
                        newLineQueue.U_RevCode = "";

                        newLineQueue.U_RtgCode = routing.RoutingCode;
                        newLineQueue.U_RtgLineNo = routing.BillOfMaterialsLineNo;
                        newLineQueue.U_OprCode = operation.OperationCode;
                        newLineQueue.U_OprLineNo = operation.LineNo;
                        newLineQueue.U_SequenceNo = operation.Sequence.ToString();

                        newLineQueue.U_RscCode = resorce.ResourceCode;
                        newLineQueue.U_BomItemType = "RS";
                        newLineQueue.U_CostingType = "ML";
                        newLineQueue.U_InventoryUoM = "s";
                        newLineQueue.U_ParentGuid = routing.ParentGuid;
                        newLineQueue.U_ParentBomGuid = routing.ParentGuid;
                        newLineQueue.U_BomLineNo = resorce.LineNo;
                        newLineQueue.U_RscTimeQty = resorce.QueueTime;
                        // Each of the four lines takes the matching time and rate pair from the
                        // resource; only the rate goes through ConvertToRateType.
                        newLineQueue.U_RscTimeRate = Resource.ConvertToRateType(resorce.QueueRate);

                        lines.Add(newLineQueue);
                        rowNo++;

                        // Setup resorurce
                        var newLineSetup = new CostedBomLine
                        {
                            U_LineLevel = level,
                            U_LineType = "SETUP",
                        };
                        // Identical to the queue line except for the setup row builder and the
                        // setup time and rate.
                        var rowSetupData = GetRowSetupData(resorce, operation, rowNo, UseFinalGoodBatchSize == Enumerators.YesNoType.Yes ? FinalGoodBatchSize : billOfMaterials.BatchSize, billOfMaterials.Quantity, billOfMaterials.Yield, billOfMaterialsCode, routing.Guid);
                        CopyData(rowSetupData, ref newLineSetup, true);

                        newLineSetup.U_ParentBomCode = billOfMaterialsCode;
                        newLineSetup.U_ItemCode = "";
                        newLineSetup.U_RevCode = "";

                        newLineSetup.U_RtgCode = routing.RoutingCode;
                        newLineSetup.U_RtgLineNo = routing.BillOfMaterialsLineNo;
                        newLineSetup.U_OprCode = operation.OperationCode;
                        newLineSetup.U_OprLineNo = operation.LineNo;
                        newLineSetup.U_SequenceNo = operation.Sequence.ToString();

                        newLineSetup.U_RscCode = resorce.ResourceCode;
                        newLineSetup.U_BomItemType = "RS";
                        newLineSetup.U_CostingType = "ML";
                        newLineSetup.U_InventoryUoM = "s";
                        newLineSetup.U_ParentGuid = routing.ParentGuid;
                        newLineSetup.U_ParentBomGuid = routing.ParentGuid;
                        newLineSetup.U_BomLineNo = resorce.LineNo;
                        newLineSetup.U_RscTimeQty = resorce.SetupTime;
                        newLineSetup.U_RscTimeRate = Resource.ConvertToRateType(resorce.SetupRate);

                        lines.Add(newLineSetup);
                        rowNo++;

                        // Run Resource
                        var newLineRun = new CostedBomLine
                        {
                            U_LineLevel = level,
                            U_LineType = "RUN",
                        };
                        // Identical to the queue line except for the run row builder and the run
                        // time and rate.
                        var rowRunData = GetRowRunData(resorce, operation, rowNo, UseFinalGoodBatchSize == Enumerators.YesNoType.Yes ? FinalGoodBatchSize : billOfMaterials.BatchSize, billOfMaterials.Quantity, billOfMaterials.Yield, billOfMaterialsCode, routing.Guid);
                        CopyData(rowRunData, ref newLineRun,true);

                        newLineRun.U_ParentBomCode = billOfMaterialsCode;
                        newLineRun.U_ItemCode = "";
                        newLineRun.U_RevCode = "";

                        newLineRun.U_RtgCode = routing.RoutingCode;
                        newLineRun.U_RtgLineNo = routing.BillOfMaterialsLineNo;
                        newLineRun.U_OprCode = operation.OperationCode;
                        newLineRun.U_OprLineNo = operation.LineNo;
                        newLineRun.U_SequenceNo = operation.Sequence.ToString();

                        newLineRun.U_RscCode = resorce.ResourceCode;
                        newLineRun.U_BomItemType = "RS";
                        newLineRun.U_CostingType = "ML";
                        newLineRun.U_InventoryUoM = "s";
                        newLineRun.U_ParentGuid = routing.ParentGuid;
                        newLineRun.U_ParentBomGuid = routing.ParentGuid;
                        newLineRun.U_BomLineNo = resorce.LineNo;
                        newLineRun.U_RscTimeQty = resorce.RunTime;
                        newLineRun.U_RscTimeRate = Resource.ConvertToRateType(resorce.RunRate);

                        lines.Add(newLineRun);
                        rowNo++;

                        // Stock Resource
                        var newLineStock = new CostedBomLine
                        {
                            U_LineLevel = level,
                            U_LineType = "STOCK",
                        };
                        // Identical to the queue line except for the stock row builder and the
                        // stock time and rate.
                        var rowStockData = GetRowStockData(resorce, operation, rowNo, UseFinalGoodBatchSize == Enumerators.YesNoType.Yes ? FinalGoodBatchSize : billOfMaterials.BatchSize, billOfMaterials.Quantity, billOfMaterials.Yield, billOfMaterialsCode, routing.Guid);
                        CopyData(rowStockData, ref newLineStock,true);

                        newLineStock.U_ParentBomCode = billOfMaterialsCode;
                        newLineStock.U_ItemCode = "";
                        newLineStock.U_RevCode = "";

                        newLineStock.U_RtgCode = routing.RoutingCode;
                        newLineStock.U_RtgLineNo = routing.BillOfMaterialsLineNo;
                        newLineStock.U_OprCode = operation.OperationCode;
                        newLineStock.U_OprLineNo = operation.LineNo;
                        newLineStock.U_SequenceNo = operation.Sequence.ToString();

                        newLineStock.U_RscCode = resorce.ResourceCode;
                        newLineStock.U_BomItemType = "RS";
                        newLineStock.U_CostingType = "ML";
                        newLineStock.U_InventoryUoM = "s";
                        newLineStock.U_ParentGuid = routing.ParentGuid;
                        newLineStock.U_ParentBomGuid = routing.ParentGuid;
                        newLineStock.U_BomLineNo = resorce.LineNo;
                        newLineStock.U_RscTimeQty = resorce.StockTime;
                        newLineStock.U_RscTimeRate = Resource.ConvertToRateType(resorce.StockRate);

                        lines.Add(newLineStock);
                        rowNo++;
                    }
                }
            }
            // This undoes the caller's level++ made before the recursive call. The outermost call
            // also runs it, so the caller's variable ends one below the value it passed in.
            level--;
        }
    }
}
