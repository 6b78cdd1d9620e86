/*
 * Copies the child line collections of a manufacturing order UDO into the plugin's manufacturing
 * order model, in this order: coproducts, scraps, phantoms, then sales orders. For each source
 * line, a new model line is created and appended to the matching model collection. Its fields are
 * then copied one by one, and the source and model lines are passed together to UDFsToModel.
 * Entries already in the model collections are kept, and new entries go after them, so each model
 * collection ends with the source lines in their enumeration order.
 */
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public partial class ManufacturingOrderSerializer : ProcessForceUdoBeanSerializer<Models.Models.ManufacturingOrder.ManufacturingOrder, IManufacturingOrder>
    {
        /// <summary>
        /// Fills the four child collections of an existing model from the UDO's collections. The
        /// model's Coproducts, Scraps, Phantoms and SalesOrders collections must be non-null, or
        /// the first Add on that collection throws NullReferenceException. Nothing is returned; all
        /// output goes into the model passed in.
        /// </summary>
        protected override void WriteChildElementsToModel(
            IManufacturingOrder udo,
            Models.Models.ManufacturingOrder.ManufacturingOrder model
        )
        {
            // An empty Coproducts collection adds nothing to the model. A null one throws as soon
            // as the foreach starts, before any later collection is copied.
            foreach (var udoCoproducts in udo.Coproducts)
            {
                var modelCoproducts = new ManufacturingOrderCoproducts();
                // The model line is appended first and its fields are filled afterwards. Each
                // source line therefore yields exactly one model entry, at the same position it
                // had in the source enumeration.
                model.Coproducts.Add(modelCoproducts);

                // Each field is a plain assignment with no conversion, validation or defaulting.
                // Whatever the UDO line holds, including empty or zero values, ends up unchanged
                // on the model line.
                modelCoproducts.U_Sequence = udoCoproducts.U_Sequence;
                modelCoproducts.U_ItemCode = udoCoproducts.U_ItemCode;
                modelCoproducts.U_Description = udoCoproducts.U_Description;
                modelCoproducts.U_Revision = udoCoproducts.U_Revision;
                modelCoproducts.U_Factor = udoCoproducts.U_Factor;
                modelCoproducts.U_FactorDescription = udoCoproducts.U_FactorDescription;
                modelCoproducts.U_Quantity = udoCoproducts.U_Quantity;
                modelCoproducts.U_Result = udoCoproducts.U_Result;
                modelCoproducts.U_BatchResult = udoCoproducts.U_BatchResult;
                modelCoproducts.U_Formula = udoCoproducts.U_Formula;
                modelCoproducts.U_InventoryUoM = udoCoproducts.U_InventoryUoM;
                modelCoproducts.U_Type = udoCoproducts.U_Type;
                modelCoproducts.U_IssueType = udoCoproducts.U_IssueType;
                modelCoproducts.U_Remarks = udoCoproducts.U_Remarks;
                modelCoproducts.U_BaseQty = udoCoproducts.U_BaseQty;
                modelCoproducts.U_PlannedQty = udoCoproducts.U_PlannedQty;
                modelCoproducts.U_ActualQty = udoCoproducts.U_ActualQty;
                modelCoproducts.U_WhsCode = udoCoproducts.U_WhsCode;
                modelCoproducts.U_Editable = udoCoproducts.U_Editable;
                modelCoproducts.U_BaseLine = udoCoproducts.U_BaseLine;
                modelCoproducts.U_OcrCode = udoCoproducts.U_OcrCode;
                modelCoproducts.U_OcrCode2 = udoCoproducts.U_OcrCode2;
                modelCoproducts.U_OcrCode3 = udoCoproducts.U_OcrCode3;
                modelCoproducts.U_OcrCode4 = udoCoproducts.U_OcrCode4;
                modelCoproducts.U_OcrCode5 = udoCoproducts.U_OcrCode5;
                modelCoproducts.U_Project = udoCoproducts.U_Project;
                modelCoproducts.U_Price = udoCoproducts.U_Price;
                modelCoproducts.U_Locked = udoCoproducts.U_Locked;
                modelCoproducts.U_Origin = udoCoproducts.U_Origin;
                modelCoproducts.U_ItemCost = udoCoproducts.U_ItemCost;
                modelCoproducts.U_FixedCost = udoCoproducts.U_FixedCost;
                modelCoproducts.U_VariableCost = udoCoproducts.U_VariableCost;
                modelCoproducts.U_ItemResources = udoCoproducts.U_ItemResources;
                modelCoproducts.U_CostTotal = udoCoproducts.U_CostTotal;
                modelCoproducts.U_Yield = udoCoproducts.U_Yield;
                modelCoproducts.U_StartDate = udoCoproducts.U_StartDate;
                modelCoproducts.U_EndDate = udoCoproducts.U_EndDate;
                modelCoproducts.U_ActCost = udoCoproducts.U_ActCost;
                modelCoproducts.U_BaseWIPLineNum = udoCoproducts.U_BaseWIPLineNum;

                // U_LineNum is copied as well, so every model coproduct keeps the same U_LineNum
                // as the source row it came from.
                modelCoproducts.U_LineNum = udoCoproducts.U_LineNum;

                // Called once per line, after all the named fields are set, with the source line
                // and its new model counterpart. The same call appears at the end of each of the
                // four loops.
                UDFsToModel(udoCoproducts, modelCoproducts);
            }

            // Scrap lines copy exactly the same fields as coproduct lines, in the same order. The
            // two loops mirror each other, and a field added to one list has to be added to the
            // other to keep them alike.
            foreach (var udoScraps in udo.Scraps)
            {
                var modelScraps = new ManufacturingOrderScraps();
                model.Scraps.Add(modelScraps);

                // As with coproducts, each assignment is a direct copy from the UDO scrap line to
                // the new model line.
                modelScraps.U_Sequence = udoScraps.U_Sequence;
                modelScraps.U_ItemCode = udoScraps.U_ItemCode;
                modelScraps.U_Description = udoScraps.U_Description;
                modelScraps.U_Revision = udoScraps.U_Revision;
                modelScraps.U_Factor = udoScraps.U_Factor;
                modelScraps.U_FactorDescription = udoScraps.U_FactorDescription;
                modelScraps.U_Quantity = udoScraps.U_Quantity;
                modelScraps.U_Result = udoScraps.U_Result;
                modelScraps.U_BatchResult = udoScraps.U_BatchResult;
                modelScraps.U_Formula = udoScraps.U_Formula;
                modelScraps.U_InventoryUoM = udoScraps.U_InventoryUoM;
                modelScraps.U_Type = udoScraps.U_Type;
                modelScraps.U_IssueType = udoScraps.U_IssueType;
                modelScraps.U_Remarks = udoScraps.U_Remarks;
                modelScraps.U_BaseQty = udoScraps.U_BaseQty;
                modelScraps.U_PlannedQty = udoScraps.U_PlannedQty;
                modelScraps.U_ActualQty = udoScraps.U_ActualQty;
                modelScraps.U_WhsCode = udoScraps.U_WhsCode;
                modelScraps.U_Editable = udoScraps.U_Editable;
                modelScraps.U_BaseLine = udoScraps.U_BaseLine;
                modelScraps.U_OcrCode = udoScraps.U_OcrCode;
                modelScraps.U_OcrCode2 = udoScraps.U_OcrCode2;
                modelScraps.U_OcrCode3 = udoScraps.U_OcrCode3;
                modelScraps.U_OcrCode4 = udoScraps.U_OcrCode4;
                modelScraps.U_OcrCode5 = udoScraps.U_OcrCode5;
                modelScraps.U_Project = udoScraps.U_Project;
                modelScraps.U_Price = udoScraps.U_Price;
                modelScraps.U_Locked = udoScraps.U_Locked;
                modelScraps.U_Origin = udoScraps.U_Origin;
                modelScraps.U_ItemCost = udoScraps.U_ItemCost;
                modelScraps.U_FixedCost = udoScraps.U_FixedCost;
                modelScraps.U_VariableCost = udoScraps.U_VariableCost;
                modelScraps.U_ItemResources = udoScraps.U_ItemResources;
                modelScraps.U_CostTotal = udoScraps.U_CostTotal;
                modelScraps.U_Yield = udoScraps.U_Yield;
                modelScraps.U_StartDate = udoScraps.U_StartDate;
                modelScraps.U_EndDate = udoScraps.U_EndDate;
                modelScraps.U_ActCost = udoScraps.U_ActCost;
                modelScraps.U_BaseWIPLineNum = udoScraps.U_BaseWIPLineNum;

                modelScraps.U_LineNum = udoScraps.U_LineNum;

                // Gets the scrap line pair once all its named fields are copied, in the same way
                // as the coproduct loop.
                UDFsToModel(udoScraps, modelScraps);
            }

            // Phantom lines copy a smaller set of fields. BaseQty, PlannedQty, WhsCode, the
            // OcrCode fields, Project, Price, Locked, the cost fields, Yield, StartDate, EndDate,
            // ActCost and BaseWIPLineNum are not assigned. On a phantom model line, those fields
            // keep the values a newly constructed ManufacturingOrderPhantoms has.
            foreach (var udoPhantoms in udo.Phantoms)
            {
                var modelPhantoms = new ManufacturingOrderPhantoms();
                model.Phantoms.Add(modelPhantoms);

                modelPhantoms.U_Sequence = udoPhantoms.U_Sequence;
                modelPhantoms.U_ItemCode = udoPhantoms.U_ItemCode;
                modelPhantoms.U_Description = udoPhantoms.U_Description;
                modelPhantoms.U_Factor = udoPhantoms.U_Factor;
                modelPhantoms.U_FactorDescription = udoPhantoms.U_FactorDescription;
                modelPhantoms.U_Quantity = udoPhantoms.U_Quantity;
                modelPhantoms.U_Result = udoPhantoms.U_Result;
                modelPhantoms.U_BatchResult = udoPhantoms.U_BatchResult;
                modelPhantoms.U_Formula = udoPhantoms.U_Formula;
                modelPhantoms.U_InventoryUoM = udoPhantoms.U_InventoryUoM;
                modelPhantoms.U_Type = udoPhantoms.U_Type;
                modelPhantoms.U_IssueType = udoPhantoms.U_IssueType;
                modelPhantoms.U_Remarks = udoPhantoms.U_Remarks;
                modelPhantoms.U_ActualQty = udoPhantoms.U_ActualQty;
                modelPhantoms.U_Editable = udoPhantoms.U_Editable;
                // U_Revision sits later in this list than in the coproduct and scrap loops. The
                // order does not matter here, because each assignment is independent of the
                // others.
                modelPhantoms.U_Revision = udoPhantoms.U_Revision;
                modelPhantoms.U_BaseLine = udoPhantoms.U_BaseLine;
                modelPhantoms.U_Origin = udoPhantoms.U_Origin;

                modelPhantoms.U_LineNum = udoPhantoms.U_LineNum;

                // Gets the phantom line pair after its named fields and U_LineNum are set.
                UDFsToModel(udoPhantoms, modelPhantoms);
            }

            // Sales order lines have a different shape from the other three collections. They copy
            // the DocEntry, DocNo and LineNo link values plus the item, quantity, warehouse and
            // IsViaMRP fields, and none of the sequence, formula or cost fields.
            foreach (var udoSalesOrders in udo.SalesOrders)
            {
                var modelSalesOrders = new ManufacturingOrderSalesOrders();
                model.SalesOrders.Add(modelSalesOrders);

                modelSalesOrders.U_DocEntry = udoSalesOrders.U_DocEntry;
                modelSalesOrders.U_DocNo = udoSalesOrders.U_DocNo;
                // U_LineNo comes from the sales order row's own U_LineNo. It is a separate field
                // from the U_LineNum copied below, and both are carried over.
                modelSalesOrders.U_LineNo = udoSalesOrders.U_LineNo;
                modelSalesOrders.U_ItemCode = udoSalesOrders.U_ItemCode;
                modelSalesOrders.U_ItemName = udoSalesOrders.U_ItemName;
                modelSalesOrders.U_Quantity = udoSalesOrders.U_Quantity;
                modelSalesOrders.U_WhsCode = udoSalesOrders.U_WhsCode;
                modelSalesOrders.U_IsViaMRP = udoSalesOrders.U_IsViaMRP;

                // U_LineNum is copied after the named fields, as in the other loops, so the model
                // line keeps its source row's U_LineNum.
                modelSalesOrders.U_LineNum = udoSalesOrders.U_LineNum;

                // The last UDFsToModel call in the method. Once this loop ends, all four child
                // collections of the model have been extended.
                UDFsToModel(udoSalesOrders, modelSalesOrders);
            }
        }
    }
}
