/*
 * Loads the stored static costed bill of materials for the current Code and a given cost category
 * and rebuilds it as an object tree under this.Data. One query returns a recordset, and every row
 * is read into locals, then handled according to its U_LineType. The FG row fills the root itself.
 * RM, SG, CPR and SCR rows become child objects that are handed to the Add* helpers. QUEUE, SETUP,
 * RUN and STOCK rows build or extend a routing, then an operation, then a resource, matching
 * existing nodes by key so that several rows can fill different time slots of one resource.
 */
using System;
using System.ComponentModel.Design;
using System.Linq;
using System.Runtime.InteropServices;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.CostedBillOfMaterials;
using System.Globalization;
namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal partial class BillOfMaterialsExtractor
    {
        /// <summary>
        /// Returns false only when the query yields no rows. Otherwise it returns true after
        /// walking every row, even if no row had a recognised line type, because unknown types are
        /// skipped.
        /// </summary>
        private bool GetStaticData(string costCategoryCode)
        {
            // Token and Code come from the other parts of this partial class. The using block
            // disposes the recordset once all rows are read, including on the early return.
            using (var record = new CostedBillOfMaterialsQueries().GetBillOfMaterialsStructureStatic(Token, Code, costCategoryCode))
            {
                // The count is read once and the loop is driven by index. Each pass reads the
                // current row, and MoveNext at the bottom advances the cursor, so the index itself
                // is never used to address a row.
                var recCount = record.RecordCount;
                if (recCount == 0)
                {
                    return false;
                }
                for (int i = 0; i < recCount; i++)
                {
                    int lineLevel = record.Fields.Item("U_LineLevel").Value;

                    string lineType = record.Fields.Item("U_LineType").Value;
                    string guid = record.Fields.Item("U_Guid").Value;
                    string parentGuid = record.Fields.Item("U_ParentGuid").Value;
                    // The line number is turned into text here because the time rows later compare
                    // it with a resource's LineNo string.
                    string bomLineNo = record.Fields.Item("U_BomLineNo").Value.ToString();
                    // A null or empty sequence becomes 0. Otherwise it is parsed with the
                    // invariant culture, so "10" gives 10. Later the operation lookup compares
                    // against sequence.ToString(), so a stored "010" would match an operation
                    // whose Sequence is "10".
                    int sequence = String.IsNullOrEmpty(record.Fields.Item("U_SequenceNo").Value) ? 0 : Convert.ToInt32(record.Fields.Item("U_SequenceNo").Value, CultureInfo.InvariantCulture);
                    string itemCode = record.Fields.Item("U_ItemCode").Value;
                    string itemName = record.Fields.Item("ItemName").Value;
                    string revisionCode = record.Fields.Item("U_RevCode").Value;
                    string warehouseCode = record.Fields.Item("U_WhsCode").Value;
                    double quantity = record.Fields.Item("U_QuantityEx").Value;
                    double batchSize = record.Fields.Item("BatchSize").Value;
                    // An empty flag gives Unknown, "T" gives Technological, and any other non-empty
                    // value gives Usefull.
                    ScrapType type = String.IsNullOrEmpty(record.Fields.Item("ScrapType").Value) ? ScrapType.Unknown : (record.Fields.Item("ScrapType").Value == "T" ? ScrapType.Technological : ScrapType.Usefull);
                    string routingCode = record.Fields.Item("U_RtgCode").Value;
                    string routingName = record.Fields.Item("RoutingName").Value;
                    string routingLineNo = record.Fields.Item("U_RtgLineNo").Value;
                    string operationCode = record.Fields.Item("U_OprCode").Value;
                    string operationName = record.Fields.Item("OperationName").Value;
                    string operationLineNo = record.Fields.Item("U_OprLineNo").Value;
                    string resourceCode = record.Fields.Item("U_RscCode").Value;
                    string resourceName = record.Fields.Item("ResourceName").Value;
                    double yield = record.Fields.Item("Yield").Value;
                    string inventoryUoM = record.Fields.Item("U_InventoryUoM").Value;
                    string measurementType = record.Fields.Item("U_RscTimeRate").Value;
                    double time = record.Fields.Item("U_RscTimeQty").Value;
                    // Unlike the other numeric columns, the time in seconds goes through this
                    // class's ConvertToDouble helper instead of being assigned directly.
                    double timeInSeconds = this.ConvertToDouble(record.Fields.Item("U_RscTimeInSec").Value);

                    // Any line type not listed below falls to default and is ignored, but the
                    // cursor still advances at the end of the pass.
                    switch (lineType)
                    {
                        // The FG row describes the root item. OriginalBatchSize keeps a second
                        // copy of the batch size as loaded, and Yield is stored only for this row
                        // type.
                        case "FG":
                            this.Data.ItemCode = itemCode;
                            this.Data.ItemName = itemName;
                            this.Data.RevisionCode = revisionCode;
                            this.Data.WarehouseCode = warehouseCode;
                            this.Data.Quantity = quantity;
                            this.Data.BatchSize = batchSize;
                            this.Data.OriginalBatchSize = batchSize;
                            this.Data.Yield = yield;
                            this.Data.Guid = guid;
                            break;

                        case "RM":
                            // The constructor receives the root's Guid from this.Data, which is
                            // only the FG row's value if that row has already been read.
                            // ParentGuid below is still set from the row's own parent column. Raw
                            // materials get SortKey 1, coproducts 2 and scrap 3.
                            var rm = new RawMaterial(this.Data.Guid, sequence, itemCode, revisionCode, warehouseCode, quantity);
                            rm.ItemName = itemName;
                            rm.SortKey = 1;
                            rm.BillOfMaterialsLineNo = bomLineNo;
                            rm.InventoryUoM = inventoryUoM;
                            rm.Guid = guid;
                            rm.ParentGuid = parentGuid;
                            AddRawMaterial(rm, this.Data);
                            break;

                        case "SG":
                            // A semi-finished good is modelled as a nested BillOfMaterials. Unlike
                            // the other child types it gets no sequence and no sort key.
                            var bom = new BillOfMaterials();
                            bom.ItemCode = itemCode;
                            bom.ItemName = itemName;
                            bom.RevisionCode = revisionCode;
                            bom.WarehouseCode = warehouseCode;
                            bom.Quantity = quantity;
                            bom.Guid = guid;
                            bom.ParentGuid = parentGuid;
                            bom.BillOfMaterialsLineNo = bomLineNo;
                            bom.InventoryUoM = inventoryUoM;
                            AddSemiGood(bom, this.Data);
                            break;

                        case "CPR":
                            var cop = new Coproduct();
                            cop.ItemCode = itemCode;
                            cop.ItemName = itemName;
                            cop.RevisionCode = revisionCode;
                            cop.Sequence = sequence;
                            cop.WarehouseCode = warehouseCode;
                            cop.Quantity = quantity;
                            cop.SortKey = 2;
                            cop.BillOfMaterialsLineNo = bomLineNo;
                            cop.InventoryUoM = inventoryUoM;
                            cop.Guid = guid;
                            cop.ParentGuid = parentGuid;
                            AddCoproduct(cop, this.Data);
                            break;

                        case "SCR":
                            var scr = new Scrap();
                            scr.ItemCode = itemCode;
                            scr.ItemName = itemName;
                            scr.RevisionCode = revisionCode;
                            scr.Sequence = sequence;
                            scr.WarehouseCode = warehouseCode;
                            scr.Quantity = quantity;
                            // This is the only row type that uses the scrap type derived from the
                            // ScrapType column.
                            scr.Type = type;
                            scr.SortKey = 3;
                            scr.BillOfMaterialsLineNo = bomLineNo;
                            scr.InventoryUoM = inventoryUoM;
                            scr.Guid = guid;
                            scr.ParentGuid = parentGuid;
                            AddScrap(scr, this.Data);
                            break;

                        // Each of these rows carries one kind of time (queue, setup, run or stock)
                        // for one resource. All four share the same path, and the branches below
                        // differ only in which set of three properties they fill.
                        case "QUEUE":
                        case "SETUP":
                        case "RUN":
                        case "STOCK":
                            // When GetRouting returns null, the outer else builds a complete new
                            // routing, operation and resource from this single row.
                            var rtg = GetRouting(guid, parentGuid, this.Data, routingCode, routingLineNo);
                            if (rtg != null)
                            {
                                // An operation counts as the same only if its guid, code, sequence
                                // text and line number all equal this row's. A row that differs in
                                // any of these creates a second operation on the routing.
                                var operation_ = rtg.Operations.Where(x => x.Guid == guid && x.OperationCode == operationCode && x.Sequence == sequence.ToString() && x.LineNo == operationLineNo).FirstOrDefault();
                                if (operation_ != null)
                                {
                                    // A resource is matched by guid, resource code and a LineNo
                                    // equal to the row's BOM line number, so rows for different
                                    // lines stay as separate resources.
                                    var resource = operation_.Resources.Where(x => x.Guid == guid && x.ResourceCode == resourceCode && x.LineNo == bomLineNo).FirstOrDefault();
                                    if (resource != null)
                                    {
                                        // For a matched resource only the slot for this row's line
                                        // type is overwritten, and slots filled by earlier rows
                                        // keep their values. For example, a SETUP row followed by
                                        // a RUN row with the same keys leaves one resource holding
                                        // both setup and run times.
                                        if (lineType == "QUEUE")
                                        {
                                            resource.QueueTimeInSeconds = timeInSeconds;
                                            resource.QueueTime = time;
                                            // The text in U_RscTimeRate is turned into the
                                            // resource's rate type by Resource.ConvertToRateType.
                                            // The same call is used for every time kind.
                                            resource.QueueRate = Resource.ConvertToRateType(measurementType);
                                        }
                                        else if (lineType == "SETUP")
                                        {
                                            resource.SetupTimeInSeconds = timeInSeconds;
                                            resource.SetupTime = time;
                                            resource.SetupRate = Resource.ConvertToRateType(measurementType);
                                        }
                                        else if (lineType == "RUN")
                                        {
                                            resource.RunTimeInSeconds = timeInSeconds;
                                            resource.RunTime = time;
                                            resource.RunRate = Resource.ConvertToRateType(measurementType);
                                        }
                                        else if (lineType == "STOCK")
                                        {
                                            resource.StockTimeInSeconds = timeInSeconds;
                                            resource.StockTime = time;
                                            resource.StockRate = Resource.ConvertToRateType(measurementType);
                                        }
                                    }
                                    else
                                    {
                                        // The constructor already takes the parent guid and
                                        // resource code. The properties are then set explicitly,
                                        // along with the guid and line number that the lookup
                                        // above compares against.
                                        var resource_ = new Resource(parentGuid, resourceCode);
                                        resource_.ResourceCode = resourceCode;
                                        resource_.ResourceName = resourceName;
                                        resource_.Guid = guid;
                                        resource_.ParentGuid = parentGuid;
                                        resource_.LineNo = bomLineNo;
                                        if (lineType == "QUEUE")
                                        {
                                            resource_.QueueTimeInSeconds = timeInSeconds;
                                            resource_.QueueTime = time;
                                            resource_.QueueRate = Resource.ConvertToRateType(measurementType);
                                        }
                                        else if (lineType == "SETUP")
                                        {
                                            resource_.SetupTimeInSeconds = timeInSeconds;
                                            resource_.SetupTime = time;
                                            resource_.SetupRate = Resource.ConvertToRateType(measurementType);
                                        }
                                        else if (lineType == "RUN")
                                        {
                                            resource_.RunTimeInSeconds = timeInSeconds;
                                            resource_.RunTime = time;
                                            resource_.RunRate = Resource.ConvertToRateType(measurementType);
                                        }
                                        else if (lineType == "STOCK")
                                        {
                                            resource_.StockTimeInSeconds = timeInSeconds;
                                            resource_.StockTime = time;
                                            resource_.StockRate = Resource.ConvertToRateType(measurementType);
                                        }
                                        // The resource is added to the matched operation, so a
                                        // later row with the same keys will find it through the
                                        // lookup above and fill another time slot.
                                        operation_.Resources.Add(resource_);
                                    }
                                }
                                else
                                {
                                    // The sequence is passed as text, in the same form the
                                    // operation lookup compares against, so later rows for this
                                    // operation match it.
                                    var operation_new = new Operation(parentGuid, operationCode, false, sequence.ToString(),
                                        false, "", "", 0, 0, 0, 0);
                                    operation_new.OperationCode = operationCode;
                                    operation_new.OperationName = operationName;
                                    operation_new.Guid = guid;
                                    operation_new.ParentGuid = parentGuid;
                                    operation_new.LineNo = operationLineNo;
                                    // A new operation always starts with exactly one resource,
                                    // built from this row in the same way as in the branch above.
                                    var resource_ = new Resource(parentGuid, resourceCode);
                                    resource_.ResourceCode = resourceCode;
                                    resource_.ResourceName = resourceName;
                                    resource_.Guid = guid;
                                    resource_.ParentGuid = parentGuid;
                                    resource_.LineNo = bomLineNo;
                                    if (lineType == "QUEUE")
                                    {
                                        resource_.QueueTimeInSeconds = timeInSeconds;
                                        resource_.QueueTime = time;
                                        resource_.QueueRate = Resource.ConvertToRateType(measurementType);
                                    }
                                    else if (lineType == "SETUP")
                                    {
                                        resource_.SetupTimeInSeconds = timeInSeconds;
                                        resource_.SetupTime = time;
                                        resource_.SetupRate = Resource.ConvertToRateType(measurementType);
                                    }
                                    else if (lineType == "RUN")
                                    {
                                        resource_.RunTimeInSeconds = timeInSeconds;
                                        resource_.RunTime = time;
                                        resource_.RunRate = Resource.ConvertToRateType(measurementType);
                                    }
                                    else if (lineType == "STOCK")
                                    {
                                        resource_.StockTimeInSeconds = timeInSeconds;
                                        resource_.StockTime = time;
                                        resource_.StockRate = Resource.ConvertToRateType(measurementType);
                                    }
                                    operation_new.Resources.Add(resource_);
                                    // The operation is added to the routing that GetRouting
                                    // returned, which is where the lookup on later rows searches.
                                    rtg.Operations.Add(operation_new);
                                }
                            }
                            else
                            {
                                // A routing built here is marked as the roll-up default, both
                                // through the constructor flag and through IsRollUpDefault.
                                var rtg_ = new Routing(parentGuid, routingCode, true);
                                rtg_.RoutingCode = routingCode;
                                rtg_.RoutingName = routingName;
                                rtg_.BillOfMaterialsLineNo = bomLineNo;
                                rtg_.InventoryUoM = inventoryUoM;
                                rtg_.Guid = guid;
                                rtg_.ParentGuid = parentGuid;
                                rtg_.IsRollUpDefault = true;
                                // This second assignment replaces the BOM line number set a few
                                // lines above, so the routing ends up holding the routing line
                                // number.
                                rtg_.BillOfMaterialsLineNo = routingLineNo;
                                // The new operation and resource are built with the same keys and
                                // time handling as in the branches above, so later rows can match
                                // them.
                                var operation_ = new Operation(parentGuid, operationCode, false, sequence.ToString(), false, "", "", 0, 0, 0, 0);
                                operation_.OperationCode = operationCode;
                                operation_.OperationName = operationName;
                                operation_.Guid = guid;
                                operation_.ParentGuid = parentGuid;
                                operation_.LineNo = operationLineNo;
                                var resource_ = new Resource(parentGuid, resourceCode);
                                resource_.ResourceCode = resourceCode;
                                resource_.ResourceName = resourceName;
                                resource_.Guid = guid;
                                resource_.ParentGuid = parentGuid;
                                resource_.LineNo = bomLineNo;
                                if (lineType == "QUEUE")
                                {
                                    resource_.QueueTimeInSeconds = timeInSeconds;
                                    resource_.QueueTime = time;
                                    resource_.QueueRate = Resource.ConvertToRateType(measurementType);
                                }
                                else if (lineType == "SETUP")
                                {
                                    resource_.SetupTimeInSeconds = timeInSeconds;
                                    resource_.SetupTime = time;
                                    resource_.SetupRate = Resource.ConvertToRateType(measurementType);
                                }
                                else if (lineType == "RUN")
                                {
                                    resource_.RunTimeInSeconds = timeInSeconds;
                                    resource_.RunTime = time;
                                    resource_.RunRate = Resource.ConvertToRateType(measurementType);
                                }
                                else if (lineType == "STOCK")
                                {
                                    resource_.StockTimeInSeconds = timeInSeconds;
                                    resource_.StockTime = time;
                                    resource_.StockRate = Resource.ConvertToRateType(measurementType);
                                }
                                operation_.Resources.Add(resource_);
                                rtg_.Operations.Add(operation_);
                                // The new routing, with its single operation and resource, is
                                // attached to the root through AddRouting.
                                AddRouting(rtg_, this.Data);
                            }
                            break;

                        default:
                            break;
                    }
                    // This must be reached on every pass, including skipped line types, or the
                    // next pass would read the same row again.
                    record.MoveNext();
                }
            }
            // Reached only when at least one row was read. It says nothing about how many rows
            // were actually recognised.
            return true;
        }
    }
}
