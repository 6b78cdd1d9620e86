/*
 * Copies a bill of material business object, together with every child table it carries, into a
 * tree of plain model objects. The base serializer fills the header first. Then each top-level
 * child collection on the model gets a fresh list holding one model item per source row that
 * passes IsRowFilled. Each item gets its fields copied one by one, followed by a call to
 * UDFsToModel. Routings are the only nested area. Each routing's own operations are walked, and
 * for each operation the flat resource, property, input/output and relation collections on the
 * business object are filtered by key fields to attach the rows that belong to it. Resources and
 * input/output rows repeat that filtering to pick up their own property rows, so the model ends up
 * four levels deep under a routing.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Utils;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialSerializer : ProcessForceUdoBeanSerializer<BillOfMaterial, IBillOfMaterial>
    {
        /// <summary>
        /// Reads only from udo and writes only into model, in a fixed order: header, items,
        /// co-products, scraps, phantoms, attachments, then routings with their operation tree.
        /// Every top-level child list is replaced by a new List rather than appended to, so calling
        /// this twice on the same model leaves one copy of each row, not two. Each child row must
        /// implement IAdvancedUDOChildBean, because the filter casts to it without a type test. A
        /// row that does not implement it throws InvalidCastException partway through, and the
        /// model is left holding whatever areas were already filled.
        /// </summary>
        public override void Serialize(IBillOfMaterial udo, BillOfMaterial model)
        {
            // Header copying is delegated to the base serializer before any child work. The child
            // list properties below are assigned after this call, so any value the base step puts
            // into them is overwritten.
            base.Serialize(udo, model);

            model.BillOfMaterialItems = new List<BillOfMaterialItems>();
            // The filtered rows are materialised with ToList before ForEach runs, and List.ForEach
            // visits them in source order, so the model keeps the source sequence.
            udo.BillOfMaterialItems.Where(udoItems => ((IAdvancedUDOChildBean)udoItems).IsRowFilled()).ToList().ForEach(udoItems =>
            {
                BillOfMaterialItems billOfMaterialItems = new BillOfMaterialItems();
                // The item is added to the list before its fields are set. That works because the
                // list holds the same object reference that the assignments below fill in. If any
                // assignment or UDFsToModel throws, a partly filled item remains in the list.
                model.BillOfMaterialItems.Add(billOfMaterialItems);

                billOfMaterialItems.U_ItemCode = udoItems.U_ItemCode;
                billOfMaterialItems.U_Quantity = udoItems.U_Quantity;
                billOfMaterialItems.U_IsPhantom = udoItems.U_IsPhantom;
                billOfMaterialItems.U_Price = udoItems.U_Price;
                billOfMaterialItems.U_ItemType = udoItems.U_ItemType;
                billOfMaterialItems.U_StockCalc = udoItems.U_StockCalc;
                billOfMaterialItems.U_Qty = udoItems.U_Qty;
                billOfMaterialItems.U_Stock = udoItems.U_Stock;
                billOfMaterialItems.U_WorkCenter = udoItems.U_WorkCenter;
                billOfMaterialItems.U_Wait = udoItems.U_Wait;
                billOfMaterialItems.U_WorkCenter1 = udoItems.U_WorkCenter1;
                billOfMaterialItems.U_Lead = udoItems.U_Lead;
                billOfMaterialItems.U_PieceRate = udoItems.U_PieceRate;
                billOfMaterialItems.U_Direction = udoItems.U_Direction;
                // An explicit cast to a nullable enum does no range check, so an underlying value
                // with no named ProductionIssueType member passes through unchanged instead of
                // failing here.
                billOfMaterialItems.U_IssueMthd = (Enums.ProductionIssueType?)udoItems.U_IssueMthd;
                billOfMaterialItems.U_Backflush = udoItems.U_Backflush;
                billOfMaterialItems.U_Scale = udoItems.U_Scale;
                billOfMaterialItems.U_AltPftq = udoItems.U_AltPftq;
                billOfMaterialItems.U_BaseQty = udoItems.U_BaseQty;
                billOfMaterialItems.U_Stage = udoItems.U_Stage;
                billOfMaterialItems.U_Wip = udoItems.U_Wip;
                billOfMaterialItems.U_NumAtCard = udoItems.U_NumAtCard;
                billOfMaterialItems.U_ItemStatus = udoItems.U_ItemStatus;
                billOfMaterialItems.U_Project = udoItems.U_Project;
                billOfMaterialItems.U_OcrCode = udoItems.U_OcrCode;
                billOfMaterialItems.U_OcrCode2 = udoItems.U_OcrCode2;
                billOfMaterialItems.U_OcrCode3 = udoItems.U_OcrCode3;
                billOfMaterialItems.U_OcrCode4 = udoItems.U_OcrCode4;
                billOfMaterialItems.U_OcrCode5 = udoItems.U_OcrCode5;
                billOfMaterialItems.U_PrdQty = udoItems.U_PrdQty;
                billOfMaterialItems.U_CalcMthd = udoItems.U_CalcMthd;
                billOfMaterialItems.U_Remarks = udoItems.U_Remarks;
                billOfMaterialItems.U_LineNum = udoItems.U_LineNum;
                // UDFsToModel runs after every fixed field has been copied, so if it writes to a
                // property already set above, its value is the one left on the item.
                UDFsToModel(udoItems, billOfMaterialItems);
            });

            // Co-products follow the same filter, add-then-fill and UDFsToModel pattern as items,
            // but with a narrower field set focused on quantity, price, stock calculation, cost
            // dimensions and line data.
            model.BillOfMaterialCoProducts = new List<BillOfMaterialCoProducts>();
            udo.BillOfMaterialCoProducts.Where(udoCoProducts => ((IAdvancedUDOChildBean)udoCoProducts).IsRowFilled()).ToList().ForEach(udoCoProducts =>
            {
                BillOfMaterialCoProducts billOfMaterialCoProducts = new BillOfMaterialCoProducts();
                model.BillOfMaterialCoProducts.Add(billOfMaterialCoProducts);

                billOfMaterialCoProducts.U_ItemCode = udoCoProducts.U_ItemCode;
                billOfMaterialCoProducts.U_Quantity = udoCoProducts.U_Quantity;
                billOfMaterialCoProducts.U_Price = udoCoProducts.U_Price;
                billOfMaterialCoProducts.U_ItemType = udoCoProducts.U_ItemType;
                billOfMaterialCoProducts.U_StockCalc = udoCoProducts.U_StockCalc;
                billOfMaterialCoProducts.U_Project = udoCoProducts.U_Project;
                billOfMaterialCoProducts.U_OcrCode = udoCoProducts.U_OcrCode;
                billOfMaterialCoProducts.U_OcrCode2 = udoCoProducts.U_OcrCode2;
                billOfMaterialCoProducts.U_OcrCode3 = udoCoProducts.U_OcrCode3;
                billOfMaterialCoProducts.U_OcrCode4 = udoCoProducts.U_OcrCode4;
                billOfMaterialCoProducts.U_OcrCode5 = udoCoProducts.U_OcrCode5;
                billOfMaterialCoProducts.U_PrdQty = udoCoProducts.U_PrdQty;
                billOfMaterialCoProducts.U_CalcMthd = udoCoProducts.U_CalcMthd;
                billOfMaterialCoProducts.U_Remarks = udoCoProducts.U_Remarks;
                billOfMaterialCoProducts.U_LineNum = udoCoProducts.U_LineNum;
                // As with items, UDFsToModel is the last write to each co-product.
                UDFsToModel(udoCoProducts, billOfMaterialCoProducts);
            });

            // Scraps copy exactly the same field names as co-products and go through the same
            // filtered, order-preserving copy.
            model.BillOfMaterialScraps = new List<BillOfMaterialScraps>();
            udo.BillOfMaterialScraps.Where(udoScraps => ((IAdvancedUDOChildBean)udoScraps).IsRowFilled()).ToList().ForEach(udoScraps =>
            {
                BillOfMaterialScraps billOfMaterialScraps = new BillOfMaterialScraps();
                model.BillOfMaterialScraps.Add(billOfMaterialScraps);

                billOfMaterialScraps.U_ItemCode = udoScraps.U_ItemCode;
                billOfMaterialScraps.U_Quantity = udoScraps.U_Quantity;
                billOfMaterialScraps.U_Price = udoScraps.U_Price;
                billOfMaterialScraps.U_ItemType = udoScraps.U_ItemType;
                billOfMaterialScraps.U_StockCalc = udoScraps.U_StockCalc;
                billOfMaterialScraps.U_Project = udoScraps.U_Project;
                billOfMaterialScraps.U_OcrCode = udoScraps.U_OcrCode;
                billOfMaterialScraps.U_OcrCode2 = udoScraps.U_OcrCode2;
                billOfMaterialScraps.U_OcrCode3 = udoScraps.U_OcrCode3;
                billOfMaterialScraps.U_OcrCode4 = udoScraps.U_OcrCode4;
                billOfMaterialScraps.U_OcrCode5 = udoScraps.U_OcrCode5;
                billOfMaterialScraps.U_PrdQty = udoScraps.U_PrdQty;
                billOfMaterialScraps.U_CalcMthd = udoScraps.U_CalcMthd;
                billOfMaterialScraps.U_Remarks = udoScraps.U_Remarks;
                billOfMaterialScraps.U_LineNum = udoScraps.U_LineNum;
                UDFsToModel(udoScraps, billOfMaterialScraps);
            });

            // Phantom rows carry only charge, operation, item code, remarks and line number, plus
            // whatever UDFsToModel adds.
            model.BillOfMaterialPhantoms = new List<BillOfMaterialPhantoms>();
            udo.BillOfMaterialPhantoms.Where(udoPhantoms => ((IAdvancedUDOChildBean)udoPhantoms).IsRowFilled()).ToList().ForEach(udoPhantoms =>
            {
                BillOfMaterialPhantoms billOfMaterialPhantoms = new BillOfMaterialPhantoms();
                model.BillOfMaterialPhantoms.Add(billOfMaterialPhantoms);

                billOfMaterialPhantoms.U_Charge = udoPhantoms.U_Charge;
                billOfMaterialPhantoms.U_Operation = udoPhantoms.U_Operation;
                billOfMaterialPhantoms.U_ItemCode = udoPhantoms.U_ItemCode;
                billOfMaterialPhantoms.U_Remarks = udoPhantoms.U_Remarks;
                billOfMaterialPhantoms.U_LineNum = udoPhantoms.U_LineNum;
                UDFsToModel(udoPhantoms, billOfMaterialPhantoms);
            });

            // Attachment rows copy their code, file name, date and remarks as-is. No file content
            // is read or checked here.
            model.BillOfMaterialAttachments = new List<BillOfMaterialAttachments>();
            udo.BillOfMaterialAttachments.Where(udoAttachments => ((IAdvancedUDOChildBean)udoAttachments).IsRowFilled()).ToList().ForEach(udoAttachments =>
            {
                BillOfMaterialAttachments billOfMaterialAttachments = new BillOfMaterialAttachments();
                model.BillOfMaterialAttachments.Add(billOfMaterialAttachments);

                billOfMaterialAttachments.U_AttachCode = udoAttachments.U_AttachCode;
                billOfMaterialAttachments.U_Filename = udoAttachments.U_Filename;
                billOfMaterialAttachments.U_AttachDate = udoAttachments.U_AttachDate;
                billOfMaterialAttachments.U_Remarks = udoAttachments.U_Remarks;
                billOfMaterialAttachments.U_LineNum = udoAttachments.U_LineNum;
                UDFsToModel(udoAttachments, billOfMaterialAttachments);
            });

            // Routings are the one area whose items get children. Each routing item is completed,
            // including UDFsToModel, before its operations are attached, so the nested code can
            // rely on the routing's own fields being set.
            model.BillOfMaterialRouting = new List<BillOfMaterialRouting>();
            udo.BillOfMaterialRouting.Where(udoRoutings => ((IAdvancedUDOChildBean)udoRoutings).IsRowFilled()).ToList().ForEach(udoRoutings =>
            {
                BillOfMaterialRouting billOfMaterialRouting = new BillOfMaterialRouting();
                model.BillOfMaterialRouting.Add(billOfMaterialRouting);

                billOfMaterialRouting.U_RtgCode = udoRoutings.U_RtgCode;
                billOfMaterialRouting.U_RevCode = udoRoutings.U_RevCode;
                // Routing-level U_Valid and U_Obsolete are copied without a cast, whereas the
                // operation level below casts its fields of the same names to YesNoType?.
                billOfMaterialRouting.U_DfRoute = udoRoutings.U_DfRoute;
                billOfMaterialRouting.U_Name = udoRoutings.U_Name;
                billOfMaterialRouting.U_ShortName = udoRoutings.U_ShortName;
                billOfMaterialRouting.U_ItemCode = udoRoutings.U_ItemCode;
                billOfMaterialRouting.U_Qty = udoRoutings.U_Qty;
                billOfMaterialRouting.U_Valid = udoRoutings.U_Valid;
                billOfMaterialRouting.U_ValidFrom = udoRoutings.U_ValidFrom;
                billOfMaterialRouting.U_ValidTo = udoRoutings.U_ValidTo;
                billOfMaterialRouting.U_Obsolete = udoRoutings.U_Obsolete;
                billOfMaterialRouting.U_CreateDate = udoRoutings.U_CreateDate;
                billOfMaterialRouting.U_Remarks = udoRoutings.U_Remarks;
                UDFsToModel(udoRoutings, billOfMaterialRouting);

                // Operations come from the routing row's own RoutingOperations collection, not
                // from a flat collection on udo. No key matching is needed at this level.
                // billOfMaterialRouting.RoutingOperations is not created in this method, so Add
                // depends on the model already holding a non-null list there.
                udoRoutings.RoutingOperations.ToList().Where(udoRoutingOperations => ((IAdvancedUDOChildBean)udoRoutingOperations).IsRowFilled()).ToList().ForEach(udoRoutingOperations =>
                {
                    BillOfMaterialRoutingOperations routingOperations = new BillOfMaterialRoutingOperations();
                    billOfMaterialRouting.RoutingOperations.Add(routingOperations);

                    routingOperations.U_RtgOprCode = udoRoutingOperations.U_RtgOprCode;
                    routingOperations.U_RtgOprSeq = udoRoutingOperations.U_RtgOprSeq;
                    routingOperations.U_OprCode = udoRoutingOperations.U_OprCode;
                    routingOperations.U_OprName = udoRoutingOperations.U_OprName;
                    // Valid and Obsolete are converted by explicit nullable enum casts. A null
                    // source stays null, and any other underlying value is kept even without a
                    // matching named member.
                    routingOperations.U_Valid = (Enums.YesNoType?)udoRoutingOperations.U_Valid;
                    routingOperations.U_ValidFrom = udoRoutingOperations.U_ValidFrom;
                    routingOperations.U_ValidTo = udoRoutingOperations.U_ValidTo;
                    routingOperations.U_Obsolete = (Enums.YesNoType?)udoRoutingOperations.U_Obsolete;
                    routingOperations.U_CreateDate = udoRoutingOperations.U_CreateDate;
                    routingOperations.U_Remarks = udoRoutingOperations.U_Remarks;
                    routingOperations.U_LineNum = udoRoutingOperations.U_LineNum;
                    UDFsToModel(udoRoutingOperations, routingOperations);
                    // Each operation gets its own new resource list, so resources never leak from
                    // one operation into another's list.
                    routingOperations.RoutingOperationResources = new List<BillOfMaterialRoutingOperationResources>();
                    // Resources sit in one flat collection on udo and are tied to an operation by
                    // U_RtgCode and U_RtgOprCode. The whole collection is scanned once per
                    // operation: with 4 operations and 25 resource rows, that is 100 key
                    // comparisons. A resource row whose codes match no operation is never copied.
                    // A row whose codes match two operations is copied into both.
                    udo.RoutingsOperationResource.Where(udoRoutingOperationResources => udoRoutingOperations.U_RtgCode == udoRoutingOperationResources.U_RtgCode && udoRoutingOperations.U_RtgOprCode == udoRoutingOperationResources.U_RtgOprCode && ((IAdvancedUDOChildBean)udoRoutingOperationResources).IsRowFilled()).ToList().ForEach(udoRoutingOperationResources =>
                    {
                        BillOfMaterialRoutingOperationResources routingOperationResources = new BillOfMaterialRoutingOperationResources();
                        routingOperations.RoutingOperationResources.Add(routingOperationResources);

                        routingOperationResources.U_OprCode = udoRoutingOperationResources.U_OprCode;
                        routingOperationResources.U_RtgOprRscCode = udoRoutingOperationResources.U_RtgOprRscCode;
                        routingOperationResources.U_RscCode = udoRoutingOperationResources.U_RscCode;
                        routingOperationResources.U_BomCode = udoRoutingOperationResources.U_BomCode;
                        routingOperationResources.U_RevCode = udoRoutingOperationResources.U_RevCode;
                        routingOperationResources.U_RscType = udoRoutingOperationResources.U_RscType;
                        routingOperationResources.U_IsDefault = udoRoutingOperationResources.U_IsDefault;
                        routingOperationResources.U_MachineCode = udoRoutingOperationResources.U_MachineCode;
                        routingOperationResources.U_QueueTime = udoRoutingOperationResources.U_QueueTime;
                        routingOperationResources.U_SetupTime = udoRoutingOperationResources.U_SetupTime;
                        routingOperationResources.U_RunTime = udoRoutingOperationResources.U_RunTime;
                        routingOperationResources.U_StockTime = udoRoutingOperationResources.U_StockTime;
                        // All four rate fields go through the same nullable RateType cast, so a
                        // null rate stays null rather than becoming the enum's default member.
                        routingOperationResources.U_RunRate = (Enums.RateType?)udoRoutingOperationResources.U_RunRate;
                        routingOperationResources.U_StockRate = (Enums.RateType?)udoRoutingOperationResources.U_StockRate;
                        routingOperationResources.U_SetupRate = (Enums.RateType?)udoRoutingOperationResources.U_SetupRate;
                        routingOperationResources.U_QueueRate = (Enums.RateType?)udoRoutingOperationResources.U_QueueRate;
                        routingOperationResources.U_Remarks = udoRoutingOperationResources.U_Remarks;
                        // HasCycles is turned into YesNoType? by cast, while U_CycleCap and
                        // U_NrOfResources beside it are copied with their source types.
                        routingOperationResources.U_HasCycles = (Enums.YesNoType?)udoRoutingOperationResources.U_HasCycles;
                        routingOperationResources.U_CycleCap = udoRoutingOperationResources.U_CycleCap;
                        routingOperationResources.U_NrOfResources = udoRoutingOperationResources.U_NrOfResources;
                        routingOperationResources.U_IssueType = (Enums.IssueType?)udoRoutingOperationResources.U_IssueType;
                        routingOperationResources.U_Project = udoRoutingOperationResources.U_Project;
                        routingOperationResources.U_OcrCode = udoRoutingOperationResources.U_OcrCode;
                        routingOperationResources.U_OcrCode2 = udoRoutingOperationResources.U_OcrCode2;
                        routingOperationResources.U_OcrCode3 = udoRoutingOperationResources.U_OcrCode3;
                        routingOperationResources.U_OcrCode4 = udoRoutingOperationResources.U_OcrCode4;
                        routingOperationResources.U_OcrCode5 = udoRoutingOperationResources.U_OcrCode5;
                        routingOperationResources.U_QueueTotal = udoRoutingOperationResources.U_QueueTotal;
                        routingOperationResources.U_SetupTotal = udoRoutingOperationResources.U_SetupTotal;
                        routingOperationResources.U_RunTotal = udoRoutingOperationResources.U_RunTotal;
                        routingOperationResources.U_StockTotal = udoRoutingOperationResources.U_StockTotal;
                        // U_LineNum is read through the IUDOChildBean interface. The value
                        // therefore comes from that interface's member, even if the row type
                        // declares its own member with the same name.
                        routingOperationResources.U_LineNum = ((IUDOChildBean)udoRoutingOperationResources).U_LineNum;
                        UDFsToModel(udoRoutingOperationResources, routingOperationResources);
                        // A fresh property list is created for every resource item before its
                        // matching rows are gathered.
                        routingOperationResources.RoutingsOperationResourceProperties = new List<BillOfMaterialRoutingOperationResourceProperties>();
                        // Resource properties must match three keys of the current resource row:
                        // routing code, operation code, and the resource code held in
                        // U_RtgOprRscCode, which the property row stores under the field
                        // U_RtOpRscCode. As with resources, the full flat collection is scanned
                        // once per resource.
                        udo.RoutingsOperationResourceProperties.Where(udoRoutingsOperationResourceProperties => udoRoutingOperationResources.U_RtgCode == udoRoutingsOperationResourceProperties.U_RtgCode && udoRoutingOperationResources.U_RtgOprCode == udoRoutingsOperationResourceProperties.U_RtgOprCode && udoRoutingOperationResources.U_RtgOprRscCode == udoRoutingsOperationResourceProperties.U_RtOpRscCode && ((IAdvancedUDOChildBean)udoRoutingsOperationResourceProperties).IsRowFilled()).ToList().ForEach(udoRoutingsOperationResourceProperties =>
                        {
                            BillOfMaterialRoutingOperationResourceProperties routingOperationResourceProperties = new BillOfMaterialRoutingOperationResourceProperties();
                            routingOperationResources.RoutingsOperationResourceProperties.Add(routingOperationResourceProperties);

                            routingOperationResourceProperties.U_PrpCode = udoRoutingsOperationResourceProperties.U_PrpCode;
                            routingOperationResourceProperties.U_OprCode = udoRoutingsOperationResourceProperties.U_OprCode;
                            // Condition type is cast to ConditionType?. The value and upper value
                            // are copied as-is, with no check that one is below the other.
                            routingOperationResourceProperties.U_PrpConType = (Enums.ConditionType?)udoRoutingsOperationResourceProperties.U_PrpConType;
                            routingOperationResourceProperties.U_PrpConValue = udoRoutingsOperationResourceProperties.U_PrpConValue;
                            routingOperationResourceProperties.U_PrpConValueTo = udoRoutingsOperationResourceProperties.U_PrpConValueTo;
                            routingOperationResourceProperties.U_UnitOfMeasure = udoRoutingsOperationResourceProperties.U_UnitOfMeasure;
                            routingOperationResourceProperties.U_WordCode = udoRoutingsOperationResourceProperties.U_WordCode;
                            routingOperationResourceProperties.U_Remarks = udoRoutingsOperationResourceProperties.U_Remarks;
                            routingOperationResourceProperties.U_LineNum = ((IUDOChildBean)udoRoutingsOperationResourceProperties).U_LineNum;
                            UDFsToModel(udoRoutingsOperationResourceProperties, routingOperationResourceProperties);
                        });
                    });

                    // Operation-level properties use the same two-key match as resources, routing
                    // code and operation code. They are added to
                    // routingOperations.RoutingOperationProperties, which is not created here, so
                    // that list must already exist on the new operation item.
                    udo.RoutingOperationProperties.Where(udoRoutingOperationProperties => udoRoutingOperations.U_RtgCode == udoRoutingOperationProperties.U_RtgCode && udoRoutingOperations.U_RtgOprCode == udoRoutingOperationProperties.U_RtgOprCode && ((IAdvancedUDOChildBean)udoRoutingOperationProperties).IsRowFilled()).ToList().ForEach(udoRoutingOperationProperties =>
                    {
                        BillOfMaterialRoutingOperationProperties routingOperationProperties = new BillOfMaterialRoutingOperationProperties();
                        routingOperations.RoutingOperationProperties.Add(routingOperationProperties);

                        routingOperationProperties.U_OprCode = udoRoutingOperationProperties.U_OprCode;
                        routingOperationProperties.U_PrpCode = udoRoutingOperationProperties.U_PrpCode;
                        // Same nullable ConditionType cast as the resource-level properties. Both
                        // property levels copy an identical set of fields.
                        routingOperationProperties.U_PrpConType = (Enums.ConditionType?)udoRoutingOperationProperties.U_PrpConType;
                        routingOperationProperties.U_PrpConValue = udoRoutingOperationProperties.U_PrpConValue;
                        routingOperationProperties.U_PrpConValueTo = udoRoutingOperationProperties.U_PrpConValueTo;
                        routingOperationProperties.U_UnitOfMeasure = udoRoutingOperationProperties.U_UnitOfMeasure;
                        routingOperationProperties.U_WordCode = udoRoutingOperationProperties.U_WordCode;
                        routingOperationProperties.U_Remarks = udoRoutingOperationProperties.U_Remarks;
                        routingOperationProperties.U_LineNum = ((IUDOChildBean)udoRoutingOperationProperties).U_LineNum;
                        UDFsToModel(udoRoutingOperationProperties, routingOperationProperties);
                    });

                    // Input/output rows need a third key beyond routing and operation codes:
                    // U_OprCode must also equal the operation row's U_OprCode. Their target list,
                    // RoutingsOperationInputOutput, is not created in this method and must already
                    // be non-null.
                    udo.RoutingsOperationInputOutput.Where(udoRoutingsOperationInputOutput => udoRoutingOperations.U_RtgCode == udoRoutingsOperationInputOutput.U_RtgCode && udoRoutingOperations.U_RtgOprCode == udoRoutingsOperationInputOutput.U_RtgOprCode && udoRoutingOperations.U_OprCode == udoRoutingsOperationInputOutput.U_OprCode && ((IAdvancedUDOChildBean)udoRoutingsOperationInputOutput).IsRowFilled()).ToList().ForEach(udoRoutingsOperationInputOutput =>
                    {
                        BillOfMaterialRoutingOperationInputOutput routingsOperationInputOutput = new BillOfMaterialRoutingOperationInputOutput();
                        routingOperations.RoutingsOperationInputOutput.Add(routingsOperationInputOutput);

                        routingsOperationInputOutput.U_IOOprCode = udoRoutingsOperationInputOutput.U_IOOprCode;
                        routingsOperationInputOutput.U_ItemCode = udoRoutingsOperationInputOutput.U_ItemCode;
                        // Item type and direction are cast to their nullable enums. The quantity
                        // and ratio beside them are copied untouched, with no recalculation
                        // against the operation.
                        routingsOperationInputOutput.U_ItemType = (Enums.ManufacturingComponentType?)udoRoutingsOperationInputOutput.U_ItemType;
                        routingsOperationInputOutput.U_BaseLine = udoRoutingsOperationInputOutput.U_BaseLine;
                        routingsOperationInputOutput.U_Direction = (Enums.ItemDirection?)udoRoutingsOperationInputOutput.U_Direction;
                        // InTimeCalc is cast to YesNoType?, matching how other yes/no flags in
                        // this tree are converted.
                        routingsOperationInputOutput.U_InTimeCalc = (Enums.YesNoType?)udoRoutingsOperationInputOutput.U_InTimeCalc;
                        routingsOperationInputOutput.U_Quantity = udoRoutingsOperationInputOutput.U_Quantity;
                        routingsOperationInputOutput.U_Ratio = udoRoutingsOperationInputOutput.U_Ratio;
                        routingsOperationInputOutput.U_LineNum = ((IUDOChildBean)udoRoutingsOperationInputOutput).U_LineNum;
                        UDFsToModel(udoRoutingsOperationInputOutput, routingsOperationInputOutput);
                        // Every input/output item gets its own new property list before its rows
                        // are matched.
                        routingsOperationInputOutput.RoutingsOperationInputOutputProperties = new List<BillOfMaterialRoutingOperationInputOutputProperties>();
                        // Input/output properties are matched on the routing code and operation
                        // code of the input/output row, plus its U_IOOprCode. Properties under
                        // different input/output lines of the same operation therefore stay apart.
                        udo.RoutingsOperationInputOutputProperties.Where(udoRoutingsOperationInputOutputProperties => udoRoutingsOperationInputOutput.U_RtgCode == udoRoutingsOperationInputOutputProperties.U_RtgCode && udoRoutingsOperationInputOutput.U_RtgOprCode == udoRoutingsOperationInputOutputProperties.U_RtgOprCode && udoRoutingsOperationInputOutput.U_IOOprCode == udoRoutingsOperationInputOutputProperties.U_IOOprCode && ((IAdvancedUDOChildBean)udoRoutingsOperationInputOutputProperties).IsRowFilled()).ToList().ForEach(udoRoutingsOperationInputOutputProperties =>
                        {
                            BillOfMaterialRoutingOperationInputOutputProperties routingOperationInputOutputProperties = new BillOfMaterialRoutingOperationInputOutputProperties();
                            routingsOperationInputOutput.RoutingsOperationInputOutputProperties.Add(routingOperationInputOutputProperties);

                            routingOperationInputOutputProperties.U_PrpCode = udoRoutingsOperationInputOutputProperties.U_PrpCode;
                            routingOperationInputOutputProperties.U_OprCode = udoRoutingsOperationInputOutputProperties.U_OprCode;
                            // Same field set and ConditionType cast as the other two property
                            // levels, kept under the input/output item that owns it.
                            routingOperationInputOutputProperties.U_PrpConType = (Enums.ConditionType?)udoRoutingsOperationInputOutputProperties.U_PrpConType;
                            routingOperationInputOutputProperties.U_PrpConValue = udoRoutingsOperationInputOutputProperties.U_PrpConValue;
                            routingOperationInputOutputProperties.U_PrpConValueTo = udoRoutingsOperationInputOutputProperties.U_PrpConValueTo;
                            routingOperationInputOutputProperties.U_UnitOfMeasure = udoRoutingsOperationInputOutputProperties.U_UnitOfMeasure;
                            routingOperationInputOutputProperties.U_WordCode = udoRoutingsOperationInputOutputProperties.U_WordCode;
                            routingOperationInputOutputProperties.U_Remarks = udoRoutingsOperationInputOutputProperties.U_Remarks;
                            routingOperationInputOutputProperties.U_LineNum = ((IUDOChildBean)udoRoutingsOperationInputOutputProperties).U_LineNum;
                            UDFsToModel(udoRoutingsOperationInputOutputProperties, routingOperationInputOutputProperties);
                        });
                    });

                    // Relations are matched by comparing the operation's U_LineNum, read through
                    // IUDOChildBean, with the relation's U_BaseLine, instead of by code fields.
                    // Only filled relation rows are kept. RoutingsOperationRelation is not created
                    // here, so the operation item must already hold a list.
                    udo.RoutingsOperationRelation.Where(udoRoutingsOperationRelation => ((IUDOChildBean)udoRoutingOperations).U_LineNum == udoRoutingsOperationRelation.U_BaseLine && ((IAdvancedUDOChildBean)udoRoutingsOperationRelation).IsRowFilled()).ToList().ForEach(udoRoutingsOperationRelation =>
                    {
                        BillOfMaterialRoutingOperationRelations routingOperationRelations = new BillOfMaterialRoutingOperationRelations();
                        routingOperations.RoutingsOperationRelation.Add(routingOperationRelations);

                        // Each relation stores a phantom operation line, a phantom operation code
                        // and a phantom item code, copied without lookup or validation against the
                        // phantoms area above.
                        routingOperationRelations.U_POprLine = udoRoutingsOperationRelation.U_POprLine;
                        routingOperationRelations.U_PhantomOprCode = udoRoutingsOperationRelation.U_PhantomOprCode;
                        routingOperationRelations.U_PhantomItemCode = udoRoutingsOperationRelation.U_PhantomItemCode;
                        routingOperationRelations.U_LineNum = ((IUDOChildBean)udoRoutingsOperationRelation).U_LineNum;
                        // UDFsToModel is the last step for each relation, as at every other level
                        // of this tree.
                        UDFsToModel(udoRoutingsOperationRelation, routingOperationRelations);
                    });
                });
            });
        }
    }
}
