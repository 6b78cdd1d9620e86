/*
 * Builds a new model object tree from a bill-of-materials document read through the
 * IBillOfMaterial interface. ToModel copies the header fields first, then turns each child
 * collection of the document into a model list, keeping only rows whose IsRowFilled check passes.
 * The routing data arrives as separate flat collections at document level. The method rebuilds
 * their hierarchy with nested loops, matching each child row to its parent on shared key fields
 * such as routing code, routing-operation code, resource code, input/output code and line number.
 * Every list is assigned before it is filled, so a parent with no matching rows still gets an
 * empty list rather than null.
 */
using CylaLia.ProcessForce.API.Core;
using System.Linq;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialSerializer : ProcessForceUdoBeanSerializer<Models.Models.BillOfMaterials.BillOfMaterial, IBillOfMaterial>
    {
        /// <summary>
        /// Each call returns a fresh model; nothing is cached between calls. There is no null
        /// check. A null udo throws at the first field read, and a null child collection makes
        /// Enumerable.Where throw ArgumentNullException, so no partial model is returned in either
        /// case. Header, Items, CoProducts, Scraps, Phantoms, Attachments and Routings are filled
        /// in that order. Each of them reads only udo, so reordering these top-level blocks would
        /// not change the result.
        /// </summary>
        public override Models.Models.BillOfMaterials.BillOfMaterial ToModel(IBillOfMaterial udo)
        {
            // The model is created empty, and every assignment below writes into it. The lists are
            // attached to it as they are built.
            Models.Models.BillOfMaterials.BillOfMaterial model = new Models.Models.BillOfMaterials.BillOfMaterial();
            model.U_ItemCode = udo.U_ItemCode;
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_Description = udo.U_Description;
            model.U_InventoryUoM = udo.U_InventoryUoM;
            model.U_Revision = udo.U_Revision;
            model.U_Quantity = udo.U_Quantity;
            model.U_Factor = udo.U_Factor;
            model.U_WhsCode = udo.U_WhsCode;
            model.U_OccrCode = udo.U_OccrCode;
            model.U_OcrCode = udo.U_OcrCode;
            model.U_OcrCode2 = udo.U_OcrCode2;
            model.U_OcrCode3 = udo.U_OcrCode3;
            model.U_OcrCode4 = udo.U_OcrCode4;
            model.U_OcrCode5 = udo.U_OcrCode5;
            model.U_Project = udo.U_Project;
            model.U_BpCode = udo.U_BpCode;
            model.U_Price = udo.U_Price;
            model.U_PriceList = udo.U_PriceList;
            model.U_Currency = udo.U_Currency;
            model.U_Yield = udo.U_Yield;
            // The explicit enum cast moves the value across by its underlying number, not by name.
            // C# does not check the result, so a source value with no matching member in
            // ProductionType still lands in the model unchanged. Null stays null because the
            // target is nullable.
            model.U_ProdType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ProductionType?)(udo.U_ProdType);
            model.U_BatchSize = udo.U_BatchSize;
            model.U_Remarks = udo.U_Remarks;
            model.U_YieldFormula = udo.U_YieldFormula;
            model.U_ItemFormula = udo.U_ItemFormula;
            model.U_ScrapFormula = udo.U_ScrapFormula;
            model.U_CoproductFormula = udo.U_CoproductFormula;
            model.U_Instructions = udo.U_Instructions;
            // User-defined field values are handed to the shared UDFsToModel helper only after all
            // standard header fields are set. The same call follows every row type below, always
            // as the last step for that row, before any of its nested lists are built.
            UDFsToModel(udo, model);

            // The list is assigned before filtering, so a document with no filled item rows yields
            // an empty list, never null. The same holds for every collection built below.
            model.Items = new System.Collections.Generic.List<BillOfMaterialItems>();
            // Rows for which IsRowFilled returns false are skipped entirely, and nothing of them
            // reaches the model. ToList is needed because ForEach is a List<T> method, not a LINQ
            // one. The model list keeps the source order of the surviving rows.
            udo.Items.Where(udoItems => ((IAdvancedUDOChildBean)udoItems).IsRowFilled()).ToList().ForEach(udoItems =>
            {
                Models.Models.BillOfMaterials.BillOfMaterialItems i = new Models.Models.BillOfMaterials.BillOfMaterialItems();
                // The new row is added before its fields are set. Because the list holds a
                // reference, the assignments that follow are still visible through model.Items, so
                // this order is harmless.
                model.Items.Add(i);
                i.U_Sequence = udoItems.U_Sequence;
                i.U_ItemCode = udoItems.U_ItemCode;
                i.U_Revision = udoItems.U_Revision;
                i.U_Description = udoItems.U_Description;
                i.U_Factor = udoItems.U_Factor;
                i.U_FactorDescription = udoItems.U_FactorDescription;
                i.U_Quantity = udoItems.U_Quantity;
                i.U_Result = udoItems.U_Result;
                i.U_BatchResult = udoItems.U_BatchResult;
                i.U_Formula = udoItems.U_Formula;
                i.U_InventoryUoM = udoItems.U_InventoryUoM;
                i.U_ScrapPercentage = udoItems.U_ScrapPercentage;
                i.U_IssueType = udoItems.U_IssueType;
                i.U_Remarks = udoItems.U_Remarks;
                i.U_WhsCode = udoItems.U_WhsCode;
                i.U_Price = udoItems.U_Price;
                i.U_PriceList = udoItems.U_PriceList;
                i.U_Currency = udoItems.U_Currency;
                i.U_OccrCode = udoItems.U_OccrCode;
                i.U_OcrCode = udoItems.U_OcrCode;
                i.U_OcrCode2 = udoItems.U_OcrCode2;
                i.U_OcrCode3 = udoItems.U_OcrCode3;
                i.U_OcrCode4 = udoItems.U_OcrCode4;
                i.U_OcrCode5 = udoItems.U_OcrCode5;
                i.U_Project = udoItems.U_Project;
                // The Yes/No flag crosses into the model's YesNoType by the same unchecked numeric
                // enum cast as the header's production type.
                i.U_SubRecepitItem = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_SubRecepitItem);
                i.U_Yield = udoItems.U_Yield;
                i.U_BinCode = udoItems.U_BinCode;
                // The line number is read through the IUDOChildBean interface and copied onto
                // every row type. For routing operations it also serves as the join key for
                // relations further down.
                i.U_LineNum = ((IUDOChildBean)udoItems).U_LineNum;
                UDFsToModel(udoItems, i);
            });

            // Co-product rows follow the same filter-and-copy pattern as items. Their field set
            // differs: they carry cost percentage and cost type, include DS_ItemName, and have no
            // scrap percentage or bin code.
            model.CoProducts = new System.Collections.Generic.List<BillOfMaterialCoProducts>();
            udo.CoProducts.Where(udoCoProducts => ((IAdvancedUDOChildBean)udoCoProducts).IsRowFilled()).ToList().ForEach(udoCoProducts =>
            {
                Models.Models.BillOfMaterials.BillOfMaterialCoProducts i = new Models.Models.BillOfMaterials.BillOfMaterialCoProducts();
                model.CoProducts.Add(i);
                i.U_Sequence = udoCoProducts.U_Sequence;
                i.U_ItemCode = udoCoProducts.U_ItemCode;
                i.U_Revision = udoCoProducts.U_Revision;
                i.U_Description = udoCoProducts.U_Description;
                i.U_Factor = udoCoProducts.U_Factor;
                i.U_FactorDescription = udoCoProducts.U_FactorDescription;
                i.U_Quantity = udoCoProducts.U_Quantity;
                i.U_Result = udoCoProducts.U_Result;
                i.U_BatchResult = udoCoProducts.U_BatchResult;
                i.U_Formula = udoCoProducts.U_Formula;
                i.U_InventoryUoM = udoCoProducts.U_InventoryUoM;
                i.U_IssueType = udoCoProducts.U_IssueType;
                i.U_Remarks = udoCoProducts.U_Remarks;
                i.U_WhsCode = udoCoProducts.U_WhsCode;
                i.U_OcrCode = udoCoProducts.U_OcrCode;
                i.U_OcrCode2 = udoCoProducts.U_OcrCode2;
                i.U_OcrCode3 = udoCoProducts.U_OcrCode3;
                i.U_OcrCode4 = udoCoProducts.U_OcrCode4;
                i.U_OcrCode5 = udoCoProducts.U_OcrCode5;
                i.U_Project = udoCoProducts.U_Project;
                i.U_CostPrcnt = udoCoProducts.U_CostPrcnt;
                // Co-products and scraps both map their cost type to the same
                // CoproductScrapCostType enum, through a nullable unchecked cast.
                i.U_CostType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CoproductScrapCostType?)(udoCoProducts.U_CostType);
                i.DS_ItemName = udoCoProducts.DS_ItemName;
                i.U_Yield = udoCoProducts.U_Yield;
                i.U_LineNum = ((IUDOChildBean)udoCoProducts).U_LineNum;
                UDFsToModel(udoCoProducts, i);
            });

            // Scrap rows, unlike items and co-products, also copy Code, Object and LogInst from
            // the row itself, along with a scrap type and the same cost fields as co-products.
            model.Scraps = new System.Collections.Generic.List<BillOfMaterialScraps>();
            udo.Scraps.Where(udoScraps => ((IAdvancedUDOChildBean)udoScraps).IsRowFilled()).ToList().ForEach(udoScraps =>
            {
                Models.Models.BillOfMaterials.BillOfMaterialScraps i = new Models.Models.BillOfMaterials.BillOfMaterialScraps();
                model.Scraps.Add(i);
                i.U_Sequence = udoScraps.U_Sequence;
                i.U_ItemCode = udoScraps.U_ItemCode;
                i.U_Revision = udoScraps.U_Revision;
                i.Code = udoScraps.Code;
                i.Object = udoScraps.Object;
                i.LogInst = udoScraps.LogInst;
                i.U_Description = udoScraps.U_Description;
                i.U_Factor = udoScraps.U_Factor;
                i.U_FactorDescription = udoScraps.U_FactorDescription;
                i.U_Quantity = udoScraps.U_Quantity;
                i.U_Result = udoScraps.U_Result;
                i.U_BatchResult = udoScraps.U_BatchResult;
                i.U_Formula = udoScraps.U_Formula;
                i.U_InventoryUoM = udoScraps.U_InventoryUoM;
                // The scrap type uses the same unchecked nullable enum cast: any numeric value
                // passes through, and null stays null.
                i.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ScrapType?)(udoScraps.U_Type);
                i.U_IssueType = udoScraps.U_IssueType;
                i.U_Remarks = udoScraps.U_Remarks;
                i.U_WhsCode = udoScraps.U_WhsCode;
                i.U_OcrCode = udoScraps.U_OcrCode;
                i.U_OcrCode2 = udoScraps.U_OcrCode2;
                i.U_OcrCode3 = udoScraps.U_OcrCode3;
                i.U_OcrCode4 = udoScraps.U_OcrCode4;
                i.U_OcrCode5 = udoScraps.U_OcrCode5;
                i.U_Project = udoScraps.U_Project;
                i.U_Yield = udoScraps.U_Yield;
                i.U_CostPrcnt = udoScraps.U_CostPrcnt;
                i.U_CostType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CoproductScrapCostType?)(udoScraps.U_CostType);
                i.U_LineNum = ((IUDOChildBean)udoScraps).U_LineNum;
                UDFsToModel(udoScraps, i);
            });

            // Phantom rows carry a reduced field set with no warehouse, price, distribution codes
            // or enum fields. Only filled rows are kept, in source order.
            model.Phantoms = new System.Collections.Generic.List<BillOfMaterialPhantoms>();
            udo.Phantoms.Where(udoPhantoms => ((IAdvancedUDOChildBean)udoPhantoms).IsRowFilled()).ToList().ForEach(udoPhantoms =>
            {
                Models.Models.BillOfMaterials.BillOfMaterialPhantoms i = new Models.Models.BillOfMaterials.BillOfMaterialPhantoms();
                model.Phantoms.Add(i);
                i.U_ItemCode = udoPhantoms.U_ItemCode;
                i.U_Sequence = udoPhantoms.U_Sequence;
                i.U_Description = udoPhantoms.U_Description;
                i.U_Remarks = udoPhantoms.U_Remarks;
                i.U_Result = udoPhantoms.U_Result;
                i.U_BatchResult = udoPhantoms.U_BatchResult;
                i.U_Formula = udoPhantoms.U_Formula;
                i.U_Factor = udoPhantoms.U_Factor;
                i.U_Quantity = udoPhantoms.U_Quantity;
                i.U_FactorDescription = udoPhantoms.U_FactorDescription;
                i.U_InventoryUoM = udoPhantoms.U_InventoryUoM;
                i.U_LineNum = ((IUDOChildBean)udoPhantoms).U_LineNum;
                UDFsToModel(udoPhantoms, i);
            });

            // Attachment rows copy only file location, file name, date, LogInst and line number.
            // File paths are stored as given; nothing here checks that they exist.
            model.Attachments = new System.Collections.Generic.List<BillOfMaterialAttachments>();
            udo.Attachments.Where(udoAttachments => ((IAdvancedUDOChildBean)udoAttachments).IsRowFilled()).ToList().ForEach(udoAttachments =>
            {
                Models.Models.BillOfMaterials.BillOfMaterialAttachments i = new Models.Models.BillOfMaterials.BillOfMaterialAttachments();
                model.Attachments.Add(i);
                i.LogInst = udoAttachments.LogInst;
                i.U_FullPath = udoAttachments.U_FullPath;
                i.U_AttPath = udoAttachments.U_AttPath;
                i.U_AttFileName = udoAttachments.U_AttFileName;
                i.U_AttDate = udoAttachments.U_AttDate;
                i.U_LineNum = ((IUDOChildBean)udoAttachments).U_LineNum;
                UDFsToModel(udoAttachments, i);
            });

            // Routings are the root of a five-level hierarchy. Routing operations, their
            // resources, resource properties, operation properties, input/output lines with their
            // properties, and operation relations all live in flat collections on udo. Each is
            // attached here only when its key fields match the enclosing parent row. A filled
            // routing row that is skipped also drops everything that would have nested under it.
            model.Routings = new System.Collections.Generic.List<BillOfMaterialRouting>();
            udo.Routings.Where(udoRoutings => ((IAdvancedUDOChildBean)udoRoutings).IsRowFilled()).ToList().ForEach(udoRoutings =>
            {
                // Despite its plural name, this variable holds the single model row being built
                // for the current routing. The nested lambdas below close over it to attach their
                // children.
                Models.Models.BillOfMaterials.BillOfMaterialRouting routings = new Models.Models.BillOfMaterials.BillOfMaterialRouting();
                model.Routings.Add(routings);
                routings.U_RtgCode = udoRoutings.U_RtgCode;
                routings.U_IsDefault = udoRoutings.U_IsDefault;
                routings.U_IsRollUpDefault = udoRoutings.U_IsRollUpDefault;
                routings.U_Remarks = udoRoutings.U_Remarks;
                routings.U_NextRtgOprCode = udoRoutings.U_NextRtgOprCode;
                routings.U_TechInstructions = udoRoutings.U_TechInstructions;
                routings.U_ValidF = udoRoutings.U_ValidF;
                routings.U_ValidT = udoRoutings.U_ValidT;
                routings.U_LineNum = ((IUDOChildBean)udoRoutings).U_LineNum;
                UDFsToModel(udoRoutings, routings);

                // An operation belongs to a routing when both rows have the same U_RtgCode. For
                // example, routings R1 and R2 with filled operation rows coded R1, R1 and R2 give
                // R1 two operations and R2 one. An operation coded R3 that matches no routing
                // appears nowhere in the model. If two filled routing rows share a code, each gets
                // its own separately built copy of the same operations. The whole operation
                // collection is rescanned for every filled routing.
                routings.RoutingOperations = new System.Collections.Generic.List<BillOfMaterialRoutingOperations>();
                udo.RoutingOperations.Where(udoRoutingOperations => udoRoutings.U_RtgCode == udoRoutingOperations.U_RtgCode && ((IAdvancedUDOChildBean)udoRoutingOperations).IsRowFilled()).ToList().ForEach(udoRoutingOperations =>
                {
                    Models.Models.BillOfMaterials.BillOfMaterialRoutingOperations routingOperations = new Models.Models.BillOfMaterials.BillOfMaterialRoutingOperations();
                    routings.RoutingOperations.Add(routingOperations);
                    routingOperations.U_OprCode = udoRoutingOperations.U_OprCode;
                    routingOperations.U_OprSequence = udoRoutingOperations.U_OprSequence;
                    routingOperations.U_OprOverlayCode = udoRoutingOperations.U_OprOverlayCode;
                    routingOperations.U_OprOverlayId = udoRoutingOperations.U_OprOverlayId;
                    routingOperations.U_RtgOprCode = udoRoutingOperations.U_RtgOprCode;
                    routingOperations.U_OprOverlayQty = udoRoutingOperations.U_OprOverlayQty;
                    routingOperations.U_Remarks = udoRoutingOperations.U_Remarks;
                    // Ignore-yield, relations, QC, rounding, forced execution order and phantom
                    // binding all map to YesNoType through the same unchecked nullable cast.
                    routingOperations.U_IgnoreYield = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_IgnoreYield);
                    routingOperations.U_HasRelations = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_HasRelations);
                    routingOperations.U_TestProtocolNo = udoRoutingOperations.U_TestProtocolNo;
                    routingOperations.U_QCActive = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_QCActive);
                    routingOperations.U_Rounding = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_Rounding);
                    routingOperations.U_ForceExecOrder = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_ForceExecOrder);
                    // The relation type crosses into OperationRelationType by underlying value.
                    // Its meaning is not checked here.
                    routingOperations.U_RelationType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.OperationRelationType?)(udoRoutingOperations.U_RelationType);
                    routingOperations.U_PhantomBOMCode = udoRoutingOperations.U_PhantomBOMCode;
                    routingOperations.U_BindPhantom = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperations.U_BindPhantom);
                    routingOperations.U_LineNum = ((IUDOChildBean)udoRoutingOperations).U_LineNum;

                    // User-defined fields for the operation are copied before any of its four
                    // nested lists are created, matching the order used for every other row.
                    UDFsToModel(udoRoutingOperations, routingOperations);


                    // A resource belongs to this operation when its routing code equals the
                    // enclosing routing's and its routing-operation code equals the operation's.
                    // For example, operation (R1, OP10) against filled resource rows (R1, OP10),
                    // (R1, OP20) and (R2, OP10) receives only the first. Both keys are needed:
                    // matching on the operation code alone would also pull in R2's row.
                    routingOperations.RoutingOperationResources = new System.Collections.Generic.List<BillOfMaterialRoutingOperationResources>();
                    udo.RoutingOperationResources.Where(udoRoutingOperationResources => udoRoutings.U_RtgCode == udoRoutingOperationResources.U_RtgCode && udoRoutingOperations.U_RtgOprCode == udoRoutingOperationResources.U_RtgOprCode && ((IAdvancedUDOChildBean)udoRoutingOperationResources).IsRowFilled()).ToList().ForEach(udoRoutingOperationResources =>
                    {
                        Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationResources routingOperationResources = new Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationResources();
                        routingOperations.RoutingOperationResources.Add(routingOperationResources);
                        routingOperationResources.U_OprCode = udoRoutingOperationResources.U_OprCode;
                        routingOperationResources.U_RtgOprRscCode = udoRoutingOperationResources.U_RtgOprRscCode;
                        routingOperationResources.U_RscCode = udoRoutingOperationResources.U_RscCode;
                        routingOperationResources.U_BomCode = udoRoutingOperationResources.U_BomCode;
                        routingOperationResources.U_RevCode = udoRoutingOperationResources.U_RevCode;
                        // Unlike the other enum casts in this method, this one targets the
                        // non-nullable ResourceType, so the model field always holds an enum
                        // value.
                        routingOperationResources.U_RscType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceType)(udoRoutingOperationResources.U_RscType);
                        routingOperationResources.U_IsDefault = udoRoutingOperationResources.U_IsDefault;
                        routingOperationResources.U_MachineCode = udoRoutingOperationResources.U_MachineCode;
                        routingOperationResources.U_QueueTime = udoRoutingOperationResources.U_QueueTime;
                        routingOperationResources.U_SetupTime = udoRoutingOperationResources.U_SetupTime;
                        routingOperationResources.U_RunTime = udoRoutingOperationResources.U_RunTime;
                        routingOperationResources.U_StockTime = udoRoutingOperationResources.U_StockTime;
                        // The run, stock, setup and queue rates each go through their own RateType
                        // cast. They are independent fields and are not derived from one another.
                        routingOperationResources.U_RunRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_RunRate);
                        routingOperationResources.U_StockRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_StockRate);
                        routingOperationResources.U_SetupRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_SetupRate);
                        routingOperationResources.U_QueueRate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RateType?)(udoRoutingOperationResources.U_QueueRate);
                        routingOperationResources.U_Remarks = udoRoutingOperationResources.U_Remarks;
                        routingOperationResources.U_HasCycles = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingOperationResources.U_HasCycles);
                        routingOperationResources.U_CycleCap = udoRoutingOperationResources.U_CycleCap;
                        routingOperationResources.U_NrOfResources = udoRoutingOperationResources.U_NrOfResources;
                        routingOperationResources.U_IssueType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IssueType?)(udoRoutingOperationResources.U_IssueType);
                        routingOperationResources.U_Project = udoRoutingOperationResources.U_Project;
                        routingOperationResources.U_OcrCode = udoRoutingOperationResources.U_OcrCode;
                        routingOperationResources.U_OcrCode2 = udoRoutingOperationResources.U_OcrCode2;
                        routingOperationResources.U_OcrCode3 = udoRoutingOperationResources.U_OcrCode3;
                        routingOperationResources.U_OcrCode4 = udoRoutingOperationResources.U_OcrCode4;
                        routingOperationResources.U_OcrCode5 = udoRoutingOperationResources.U_OcrCode5;
                        // The queue, setup, run and stock totals are copied as stored on the row.
                        // Nothing here recomputes them from the times, rates or number of
                        // resources above.
                        routingOperationResources.U_QueueTotal = udoRoutingOperationResources.U_QueueTotal;
                        routingOperationResources.U_SetupTotal = udoRoutingOperationResources.U_SetupTotal;
                        routingOperationResources.U_RunTotal = udoRoutingOperationResources.U_RunTotal;
                        routingOperationResources.U_StockTotal = udoRoutingOperationResources.U_StockTotal;
                        routingOperationResources.U_LineNum = ((IUDOChildBean)udoRoutingOperationResources).U_LineNum;

                        UDFsToModel(udoRoutingOperationResources, routingOperationResources);

                        // Resource properties match on three keys taken from the resource row
                        // itself. That row was already selected with the routing and operation
                        // codes equal to its parents, so comparing against its own codes gives the
                        // same result as comparing against the parents. On the property side the
                        // resource key is named U_RtOpRscCode, not U_RtgOprRscCode.
                        routingOperationResources.RoutingsOperationResourceProperties = new System.Collections.Generic.List<BillOfMaterialRoutingOperationResourceProperties>();
                        udo.RoutingsOperationResourceProperties.Where(udoRoutingsOperationResourceProperties => udoRoutingOperationResources.U_RtgCode == udoRoutingsOperationResourceProperties.U_RtgCode && udoRoutingOperationResources.U_RtgOprCode == udoRoutingsOperationResourceProperties.U_RtgOprCode && udoRoutingOperationResources.U_RtgOprRscCode == udoRoutingsOperationResourceProperties.U_RtOpRscCode && ((IAdvancedUDOChildBean)udoRoutingsOperationResourceProperties).IsRowFilled())
                        .ToList().ForEach(udoRoutingsOperationResourceProperties =>
                        {
                            Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationResourceProperties i = new Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationResourceProperties();
                            routingOperationResources.RoutingsOperationResourceProperties.Add(i);
                            i.U_PrpCode = udoRoutingsOperationResourceProperties.U_PrpCode;
                            i.U_OprCode = udoRoutingsOperationResourceProperties.U_OprCode;
                            // The property condition type maps to ConditionType through the same
                            // unchecked nullable cast used for operation and input/output
                            // properties.
                            i.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingsOperationResourceProperties.U_PrpConType);
                            i.U_PrpConValue = udoRoutingsOperationResourceProperties.U_PrpConValue;
                            i.U_PrpConValueTo = udoRoutingsOperationResourceProperties.U_PrpConValueTo;
                            i.U_UnitOfMeasure = udoRoutingsOperationResourceProperties.U_UnitOfMeasure;
                            i.U_WordCode = udoRoutingsOperationResourceProperties.U_WordCode;
                            i.U_Remarks = udoRoutingsOperationResourceProperties.U_Remarks;
                            i.U_LineNum = ((IUDOChildBean)udoRoutingsOperationResourceProperties).U_LineNum;
                            UDFsToModel(udoRoutingsOperationResourceProperties, i);
                        });
                    });

                    // Operation properties sit beside the resources, not under them. They use the
                    // same two keys, routing code and routing-operation code, so one operation's
                    // resources and properties are filtered independently from their own
                    // collections.
                    routingOperations.RoutingOperationProperties = new System.Collections.Generic.List<BillOfMaterialRoutingOperationProperties>();
                    udo.RoutingOperationProperties.Where(udoRoutingOperationProperties => udoRoutings.U_RtgCode == udoRoutingOperationProperties.U_RtgCode && udoRoutingOperations.U_RtgOprCode == udoRoutingOperationProperties.U_RtgOprCode && ((IAdvancedUDOChildBean)udoRoutingOperationProperties).IsRowFilled()).ToList().ForEach(udoRoutingOperationProperties =>
                    {
                        Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationProperties i = new Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationProperties();
                        routingOperations.RoutingOperationProperties.Add(i);
                        i.U_OprCode = udoRoutingOperationProperties.U_OprCode;
                        i.U_PrpCode = udoRoutingOperationProperties.U_PrpCode;
                        i.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingOperationProperties.U_PrpConType);
                        i.U_PrpConValue = udoRoutingOperationProperties.U_PrpConValue;
                        i.U_PrpConValueTo = udoRoutingOperationProperties.U_PrpConValueTo;
                        i.U_UnitOfMeasure = udoRoutingOperationProperties.U_UnitOfMeasure;
                        i.U_WordCode = udoRoutingOperationProperties.U_WordCode;
                        i.U_Remarks = udoRoutingOperationProperties.U_Remarks;
                        i.U_LineNum = ((IUDOChildBean)udoRoutingOperationProperties).U_LineNum;
                        UDFsToModel(udoRoutingOperationProperties, i);
                    });

                    // Input/output lines need a third key: besides routing and routing-operation
                    // codes, their U_OprCode must equal the operation's U_OprCode. A row that
                    // matches the first two but names another operation code is left out.
                    routingOperations.RoutingsOperationInputOutput = new System.Collections.Generic.List<BillOfMaterialRoutingOperationInputOutput>();
                    udo.RoutingsOperationInputOutput.Where(udoRoutingsOperationInputOutput => udoRoutings.U_RtgCode == udoRoutingsOperationInputOutput.U_RtgCode && udoRoutingOperations.U_RtgOprCode == udoRoutingsOperationInputOutput.U_RtgOprCode && udoRoutingOperations.U_OprCode == udoRoutingsOperationInputOutput.U_OprCode && ((IAdvancedUDOChildBean)udoRoutingsOperationInputOutput).IsRowFilled())
                    .ToList().ForEach(udoRoutingsOperationInputOutput =>
                    {
                        Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationInputOutput routingsOperationInputOutput = new Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationInputOutput();
                        routingOperations.RoutingsOperationInputOutput.Add(routingsOperationInputOutput);
                        routingsOperationInputOutput.U_IOOprCode = udoRoutingsOperationInputOutput.U_IOOprCode;
                        routingsOperationInputOutput.U_ItemCode = udoRoutingsOperationInputOutput.U_ItemCode;
                        // Item type and direction map to ManufacturingComponentType and
                        // ItemDirection by unchecked cast. The in-time-calculation flag uses
                        // YesNoType.
                        routingsOperationInputOutput.U_ItemType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ManufacturingComponentType?)(udoRoutingsOperationInputOutput.U_ItemType);
                        routingsOperationInputOutput.U_BaseLine = udoRoutingsOperationInputOutput.U_BaseLine;
                        routingsOperationInputOutput.U_Direction = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemDirection?)(udoRoutingsOperationInputOutput.U_Direction);
                        routingsOperationInputOutput.U_InTimeCalc = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRoutingsOperationInputOutput.U_InTimeCalc);
                        routingsOperationInputOutput.U_Quantity = udoRoutingsOperationInputOutput.U_Quantity;
                        routingsOperationInputOutput.U_Ratio = udoRoutingsOperationInputOutput.U_Ratio;
                        routingsOperationInputOutput.U_LineNum = ((IUDOChildBean)udoRoutingsOperationInputOutput).U_LineNum;
                        UDFsToModel(udoRoutingsOperationInputOutput, routingsOperationInputOutput);

                        routingsOperationInputOutput.RoutingsOperationInputOutputProperties = new System.Collections.Generic.List<BillOfMaterialRoutingOperationInputOutputProperties>();
                        // Properties of an input/output line match on its routing code,
                        // routing-operation code and U_IOOprCode. The line's own codes are used as
                        // the parent keys, and they equal the operation's because of the filter
                        // one level up.
                        udo.RoutingsOperationInputOutputProperties.Where(udoRoutingsOperationInputOutputProperties => udoRoutingsOperationInputOutput.U_RtgCode == udoRoutingsOperationInputOutputProperties.U_RtgCode && udoRoutingsOperationInputOutput.U_RtgOprCode == udoRoutingsOperationInputOutputProperties.U_RtgOprCode && udoRoutingsOperationInputOutput.U_IOOprCode == udoRoutingsOperationInputOutputProperties.U_IOOprCode && ((IAdvancedUDOChildBean)udoRoutingsOperationInputOutputProperties).IsRowFilled())
                            .ToList().ForEach(udoRoutingsOperationInputOutputProperties =>
                            {
                                Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationInputOutputProperties i = new Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationInputOutputProperties();
                                routingsOperationInputOutput.RoutingsOperationInputOutputProperties.Add(i);
                                i.U_PrpCode = udoRoutingsOperationInputOutputProperties.U_PrpCode;
                                i.U_OprCode = udoRoutingsOperationInputOutputProperties.U_OprCode;
                                i.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoRoutingsOperationInputOutputProperties.U_PrpConType);
                                i.U_PrpConValue = udoRoutingsOperationInputOutputProperties.U_PrpConValue;
                                i.U_PrpConValueTo = udoRoutingsOperationInputOutputProperties.U_PrpConValueTo;
                                i.U_UnitOfMeasure = udoRoutingsOperationInputOutputProperties.U_UnitOfMeasure;
                                i.U_WordCode = udoRoutingsOperationInputOutputProperties.U_WordCode;
                                i.U_Remarks = udoRoutingsOperationInputOutputProperties.U_Remarks;
                                i.U_LineNum = ((IUDOChildBean)udoRoutingsOperationInputOutputProperties).U_LineNum;
                                // This is the deepest level. Its user-defined fields are copied
                                // last, after every property field, as at every other level.
                                UDFsToModel(udoRoutingsOperationInputOutputProperties, i);
                            });

                    });

                    routingOperations.RoutingsOperationRelation = new System.Collections.Generic.List<BillOfMaterialRoutingOperationRelations>();
                    udo.RoutingsOperationRelation.Where(udoRoutingsOperationRelation => ((CylaLia.ProcessForce.API.Core.IUDOChildBean)udoRoutingOperations).U_LineNum == udoRoutingsOperationRelation.U_BaseLine && ((IAdvancedUDOChildBean)udoRoutingsOperationRelation).IsRowFilled()).ToList().ForEach(udoRoutingsOperationRelation =>
                    {
                        Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationRelations i = new Models.Models.BillOfMaterials.BillOfMaterialRoutingOperationRelations();
                        routingOperations.RoutingsOperationRelation.Add(i);
                        i.U_POprLine = udoRoutingsOperationRelation.U_POprLine;
                        i.U_PhantomOprCode = udoRoutingsOperationRelation.U_PhantomOprCode;
                        i.U_PhantomItemCode = udoRoutingsOperationRelation.U_PhantomItemCode;
                        i.U_LineNum = ((IUDOChildBean)udoRoutingsOperationRelation).U_LineNum;
                        UDFsToModel(udoRoutingsOperationRelation, i);
                    });
                });
            });
            // All lists, including every nested routing level, are complete by this point, because
            // each ForEach runs eagerly on a materialized list.
            return model;
        }
    }
}
